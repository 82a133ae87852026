/*
 * Builds group search requests and group tree nodes for the OmapCLI object API, keeps a shared
 * static id-to-name lookup of groups, and finds or creates an ArcGIS group layer named from the
 * map title and object type. InitGroupMap must run before GetGroupName can return anything but an
 * empty string.
 */
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.Carto;
using System.Collections.Generic;

namespace VelveNix.Utils{
    class GroupUtil{
        /// <summary>
        /// Null until InitGroupMap runs; each call to it replaces the whole lookup.
        /// </summary>
        static Dictionary<uint,string> mapGroup;
        public static int SrhOmapGroupId(string strName, uint idParent = 0) {
            OmapCLI.tagOApiObjectSrhReqCli objSrh = new OmapCLI.tagOApiObjectSrhReqCli();
            objSrh.bNoChild = 1;
            objSrh.idParent = idParent;
            objSrh.iObjType = (int)OmapCLI.OAPI_OBJ_TYPE.OAPI_OBJ_GROUP;
            objSrh.strSrhTxt = strName;
            // The search is limited to group objects under idParent, and the result is whatever
            // OmapOperation.SrhOmapObject returns for this request.
            return OmapOperation.SrhOmapObject(objSrh);
        }
        public static OmapCLI.tagOApiObjTree CreateGroup(string strName,int nChild,uint idObj = 0,uint idParent = 0) {
            OmapCLI.tagOApiObjTree objTree = new OmapCLI.tagOApiObjTree();
            OmapCLI.tagOApiObjGroup objGroup = new OmapCLI.tagOApiObjGroup();
            objGroup.nChild = nChild;
            objGroup.strName = strName;
            objGroup.idObj = idObj;
            objGroup.idParent = idParent;
            objTree.pGroup = objGroup;
            objTree.iObjType = (int)OmapCLI.OAPI_OBJ_TYPE.OAPI_OBJ_GROUP;
            return objTree;
        }
        public static void InitGroupMap(OmapCLI.tagOApiObjGroup[] pGroups) {
            if (mapGroup != null)
                mapGroup.Clear();
            // A new dictionary is built, so groups from an earlier call do not carry over; a
            // duplicate idObj in pGroups makes Add throw.
            mapGroup = new Dictionary<uint, string>();
            for (int i = 0; i < pGroups.Length; i++)
                mapGroup.Add(pGroups[i].idObj,pGroups[i].strName);
        }
        public static string GetGroupName(uint id) {
            if (mapGroup != null && mapGroup.ContainsKey(id))
                return mapGroup[id];
            // An unknown id or an uninitialized map gives an empty string, not null.
            return "";
        }
        public static IGroupLayer GetGroupLayer(int iType,ref bool bCreate,bool bDem = false) {
            bCreate = false;
            string strGroupName = MapUtil.GetMapTitle();
            // For example, map title "Base" with a track type and bDem set gives "Base_Omap_Dem";
            // an unlisted type gets no suffix and stays "Base_Omap".
            strGroupName += "_Omap";
            if (iType == (int)OmapCLI.OAPI_MAP_OBJ_TYPE.OAPI_MAP_OBJ_PLACE)
                strGroupName += "_Sign";
            else if (iType == (int)OmapCLI.OAPI_MAP_OBJ_TYPE.OAPI_MAP_OBJ_TRACK) {
                if (bDem)
                    strGroupName += "_Dem";
                else
                    strGroupName += "_Track";
            }
            else if (iType == (int)OmapCLI.OAPI_MAP_OBJ_TYPE.OAPI_MAP_OBJ_SHP)
                strGroupName += "_Shape";
            ILayer pLayer = LayerUtil.GetLayerByName(strGroupName);
            // If a non-group layer already has the name, "_Group" is appended and the lookup is
            // repeated until an existing group layer or a free name turns up, e.g.
            // "Base_Omap_Sign_Group".
            while (true) {
                if (pLayer == null) {
                    pLayer = new GroupLayerClass();
                    pLayer.Name = strGroupName;
                    MapUtil.GetIMap().AddLayer(pLayer);
                    // bCreate tells the caller that a new, empty group layer was added to the map.
                    bCreate = true;
                    pLayer = LayerUtil.GetLayerByName(strGroupName);
                    return (pLayer as IGroupLayer);
                }
                else if (pLayer is IGroupLayer)
                    return (pLayer as IGroupLayer);
                else {
                    strGroupName += "_Group";
                    pLayer = LayerUtil.GetLayerByName(strGroupName);
                }
            }
        }
    }
}
