/*
 * Fills the base map menu and switches the online base map under the GIS map. OnPopup lists a
 * no-map entry, then the default maps, then the custom maps, and tags each item with a map id.
 * Default maps are fetched once and cached; custom maps are fetched on every popup. OnClick loads
 * the tagged map through LyrUtil and keeps the view extent. The static enumOmapMapType is shared
 * by both, so the checked item follows the last load.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using VelveNix.Utils;
using OmapCLI;

namespace VelveNix.Toolbar
{
    public class OnLineMapMenu : MultiItem
    {
        /// <summary>
        /// 999 is the id of the no-map entry and the starting value.
        /// </summary>
        public static int enumOmapMapType = 999;
        
        public static ILayer pOmapLayer = null;
        public OnLineMapMenu()
		{ 
		}
	
        Dictionary<int, string> mapMenuTitle;
        List<int> listMenuTile;
        List<string> listMenuTips;
        protected override void OnClick(ESRI.ArcGIS.Desktop.AddIns.MultiItem.Item item)
        {
            OmapOperation.SetOmapInternalApi(true);
            int nIndex = enumOmapMapType;
            enumOmapMapType = (int)item.Tag;
            if (nIndex == enumOmapMapType)
            {
                return;
            }

            EOmapMapType eMapType = (EOmapMapType)(int)item.Tag;

            // The extent is captured before the update and restored after it, so switching base
            // maps keeps the same view area.
            var exet = ArcMap.Document.ActivatedView.Extent;
            MapUtil.GetActiveView();
            
            // The stored id is what UpdateOmapmap returns, not the clicked tag.
            enumOmapMapType = LyrUtil.UpdateOmapmap(((int)item.Tag));
            
            if (exet != null)
            {
                MapUtil.SetViewExtent(exet);
            }

        }

        protected override void OnPopup(ESRI.ArcGIS.Desktop.AddIns.MultiItem.ItemCollection items)
        {
            int nCount = 0;
            bool bFirst;
            if (GlobalValue.CheckOmapVer() == false)
            {
                return;
            }

            // The three collections are built together on the first successful popup; a failed
            // config fetch returns before mapMenuTitle is set, so the next popup retries.
            if (mapMenuTitle == null)
            {
                if (OmapOperation.GetDefMapCfgList() < 0)   //获取配置初始化项
                {
                    return;
                }

                listMenuTile = new List<int>();
                mapMenuTitle = new Dictionary<int, string>();
                listMenuTips = new List<string>();
                mapMenuTitle[999] = "不加载地图";
                listMenuTile.Add(999);
                listMenuTips.Add("不加载底图");
                foreach (OmapCLI.tagDefMap ds in GlobalValue.pDefMaps)
                {
                    int idTmp = ds.idMap;
                    // Non-XY maps are offset by 10000, so idMap 5 in UTM becomes 10005 while an XY
                    // map keeps 5; OnClick receives this encoded id.
                    if (ds.iCoordType != (int)OmapCLI.enumPrjType.PROJECTION_TYPE_XY)
                    {
                        idTmp = ds.idMap + 10000;
                    }
                    mapMenuTitle[idTmp] = ds.strName;
                    listMenuTile.Add(idTmp);
                    listMenuTips.Add(ds.strName);
                }
            }

            Item item;
            bFirst = true;
            foreach (int t in listMenuTile)
            {
                item = new Item();
                item.Caption = mapMenuTitle[t];
                item.Enabled = true;
                // listMenuTips runs parallel to listMenuTile, so nCount walks both by position.
                item.Message = listMenuTips[nCount++];
                item.Tag = t;
                if (t == enumOmapMapType)
                {
                    item.Checked = true;
                }
                items.Add(item);
            }

            //自定义地图
            if (OmapOperation.GetCusMapCfgList() < 0)   //获取配置初始化项
            {
                return;
            }

            Item item1;
            if (GlobalValue.pCusMaps != null)
            {
                bFirst = true;
                foreach (OmapCLI.tagCustomMap ds in GlobalValue.pCusMaps)
                {
                    item1 = new Item();
                    item1.Caption = ds.strName;
                    item1.Enabled = true;
                    item1.Message = ds.strName + "(自定义)";

                    // Only the first custom map begins a group, separating custom maps from the
                    // defaults.
                    item1.BeginGroup = bFirst;
                    bFirst = false;

                    if (ds.iCoordType != (int)OmapCLI.enumPrjType.PROJECTION_TYPE_XY)
                    {
                        // Same offset as for default maps, applied to the element itself; the
                        // adjusted id is both the tag and the value checked against the current
                        // map.
                        ds.idMap = ds.idMap + 10000;
                    }


                    if (ds.idMap == enumOmapMapType)
                    {
                        item1.Checked = true;
                    }

                    item1.Tag = ((int)ds.idMap);
                    items.Add(item1);
                }
            }
        }
    }
}
