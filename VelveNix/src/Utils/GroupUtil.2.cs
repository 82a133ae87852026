/*
 * Builds Omap search requests and group tree nodes, keeps a static id-to-name cache of groups, and
 * finds or creates the ArcGIS group layer for an object type. InitGroupMap fills the cache and
 * GetGroupName reads it, so names resolve only after InitGroupMap has run. GetGroupLayer works on
 * the layers of the current map.
 */
using ESRI.ArcGIS.Carto;
using System.Collections.Generic;
using System.Windows.Forms;
using OmapCLI;

namespace VelveNix.Utils
{
    class GroupUtil
    {
        static Dictionary<uint, string> mapGroup;
        /// <summary>
        /// Searches for a group named strName under idParent, sets bNoChild to 1, and returns
        /// whatever OmapOperation.SrhOmapObject returns.
        /// </summary>
        public static int SrhOmapGroupId(string strName, uint idParent = 0)
        {
            tagOApiObjectSrhReqCli pSrhReq = new tagOApiObjectSrhReqCli();

            pSrhReq.bNoChild = 1;
            pSrhReq.idParent = idParent;
            pSrhReq.iObjType = (int)eObjType2.oApiObjGroup;
            pSrhReq.strSrhTxt = strName;

            return OmapOperation.SrhOmapObject(pSrhReq);
        }

        /// <summary>
        /// Wraps a new group in a tree node whose type is group, so callers can pass it wherever
        /// tree objects are expected.
        /// </summary>
        public static tagOApiObjTree CreateGroup(string strName, int nChild, uint idObj = 0, uint idParent = 0)
        {
            tagOApiObjTree pObj = new tagOApiObjTree();
            tagOApiObjGroup pGroup = new tagOApiObjGroup();

            pGroup.nChild = nChild;
            pGroup.strName = strName;
            pGroup.idObj = idObj;
            pGroup.idParent = idParent;

            pObj.pGroup = pGroup;
            pObj.iObjType = (int)eObjType2.oApiObjGroup;
            return pObj;
        }

        /// <summary>
        /// Rebuilds the cache from scratch; Dictionary.Add throws if two entries share an idObj.
        /// </summary>
        public static void InitGroupMap(tagOApiObjGroup[] pGroups)
        {
            if (mapGroup != null)
            {
                mapGroup.Clear();
            }
            mapGroup = new Dictionary<uint, string>();

            for (int i = 0; i < pGroups.Length; ++i)
            {
                mapGroup.Add(pGroups[i].idObj, pGroups[i].strName);
            }
        }

        /// <summary>
        /// Returns an empty string both before InitGroupMap and for an unknown id.
        /// </summary>
        public static string GetGroupName(uint id)
        {
            if (mapGroup != null)
            {
                if (mapGroup.ContainsKey(id))
                {
                    return mapGroup[id];
                }
            }
            return "";
        }

        /// <summary>
        /// The name is the map title plus "_Omap" and a type suffix. For title "Map1", a trace with
        /// bDem gives "Map1_Omap_Dem", and other types get "Map1_Omap".
        /// </summary>
        public static IGroupLayer GetGroupLayer(int iType, ref bool bCreate, bool bDem = false)
        {
            bCreate = false;

            string strLayerTitle = MapUtil.GetMapTitle();
            strLayerTitle += "_Omap";

            if (iType == (int)eObjType2.oApiObjSign)
            {
                strLayerTitle += "_Sign";
            }
            else if (iType == (int)eObjType2.oApiObjTrace)
            {
                if (bDem)
                {
                    strLayerTitle += "_Dem";
                }
                else
                {
                    strLayerTitle += "_Track";
                }
            }
            else if (iType == (int)eObjType2.oApiObjShape)
            {
                strLayerTitle += "_Shape";
            }

            // If a layer that is not a group already holds the name, "_Group" is appended and the
            // search repeats, e.g. "Map1_Omap_Sign_Group".
            while (true)
            {
                ILayer pLayer = LayerUtil.GetLayerByName(strLayerTitle, false);
                if (pLayer == null)
                {
                    pLayer = new GroupLayerClass();
                    pLayer.Name = strLayerTitle;

                    MapUtil.GetIMap().AddLayer(pLayer);

                    bCreate = true;

                    // Looks the layer up again by name after adding it; bCreate tells the caller
                    // the layer is new.
                    pLayer = LayerUtil.GetLayerByName(strLayerTitle, false);
                    return pLayer as IGroupLayer;
                }

                if (pLayer is IGroupLayer)
                {
                    return pLayer as IGroupLayer;
                }

                strLayerTitle += "_Group";
            }
        }
    }
}
