/*
 * Drop-down menu for choosing the online base map. The first time it opens, it builds a cached
 * list from the default map configuration: a fixed 999 entry, then each default map except ids 41
 * and 44. Custom maps are read again and added as a separate group each time the menu opens. Each
 * item's Tag holds the map id. When the item is clicked, that id is stored in
 * LyrUtil.enumOmapMapType and the layer is reloaded if the id changed. The item that matches the
 * current type is shown checked.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Desktop.AddIns;
using VelveNix.Utils;
using OmapCLI;

namespace VelveNix.Toolbar
{
    public class OnLineMapMenu : MultiItem
    {
        /// <summary>
        /// These three collections are filled together on the first successful popup and kept; the
        /// menu ids, captions and tips stay in the same order.
        /// </summary>
        private Dictionary<int, string> mapMenuTitle;
        private List<int> listMenuTile;
        private List<string> listMenuTips;
        public OnLineMapMenu()
        {

        }

        /// <summary>
        /// 菜单处理
        /// </summary>
        /// <param name="item"></param>
        protected override void OnClick(Item item)
        {
            // Switched on before every selection, including one that re-selects the current map.
            OmapOperation.SetOmapInternalApi(true);
            int preType = LyrUtil.enumOmapMapType;
            LyrUtil.enumOmapMapType = (int)item.Tag;
            // The new type is stored before this comparison, so clicking the item that is already
            // checked leaves the state as it is and skips the layer reload.
            if (preType == LyrUtil.enumOmapMapType)
            {
                return;
            }
            LyrUtil.SetOmapLayer((int)item.Tag);
        }
        /// <summary>
        /// 具体菜单媒体
        /// </summary>
        protected override void OnPopup(ItemCollection items)
        {
            int i = 0;
            if (!GlobalValue.CheckOmapVer())
            {
                return;
            }
            tagCustomMap[] pCusMaps;
            // If reading the default list fails, mapMenuTitle stays null and the whole list is
            // tried again on the next popup.
            if (mapMenuTitle == null)
            {
                if (OmapOperation.GetDefMapCfgList() < 0)
                    return;
                listMenuTile = new List<int>();
                mapMenuTitle = new Dictionary<int, string>();
                listMenuTips = new List<string>();
                mapMenuTitle[999] = "不加载地图";
                listMenuTile.Add(999);
                listMenuTips.Add("不加载底图");

                foreach (tagDefMap item in GlobalValue.pDefMaps)
                {
                    int itemId = item.idMap;
                    /************************当高程模型(地势体)突然开始变成高程模型(只是颜色有区别)，关闭OMAP，重启OMAP**************/
                    if (itemId == 41 || itemId==44)
                        continue;
                    // Maps with a non-zero iCoordType get 10000 added to the id, so idMap 5
                    // becomes 10005; this keeps the same idMap under two coordinate types as
                    // separate keys and Tags.
                    if (item.iCoordType != 0)
                    {
                        itemId = itemId + 10000;
                    }
                    mapMenuTitle[itemId] = item.strName;
                    listMenuTile.Add(itemId);
                    listMenuTips.Add(item.strName);
                }

            }
            // i steps through listMenuTips in parallel with listMenuTile, which works because both
            // lists got one entry per map in the same order.
            foreach (int id in listMenuTile)
            {
                Item mitem = new Item();
                mitem.Caption = mapMenuTitle[id];
                mitem.Enabled = true;
                mitem.Message = listMenuTips[i++];
                mitem.Tag = id;
                if (id == LyrUtil.enumOmapMapType)
                {
                    mitem.Checked = true;
                }
                items.Add(mitem);
            }


            if (OmapOperation.GetCusMapCfgList() < 0)
                return;
            pCusMaps = GlobalValue.pCusMaps;
            if (pCusMaps != null)
            {
                Boolean bBegin = true;
                foreach (var item in pCusMaps)
                {
                    Item mitem = new Item();
                    mitem.Caption = item.strName;
                    mitem.Enabled = true;
                    mitem.Message = item.strName + "(自定义)";
                    // Only the first custom map starts a group, which puts a separator between the
                    // default and custom entries.
                    mitem.BeginGroup = bBegin;
                    bBegin = false;
                    if (item.iCoordType != 0)
                        item.idMap = item.idMap + 10000;

                    if (item.idMap == LyrUtil.enumOmapMapType)
                    {
                        mitem.Checked = true;
                    }
                    // The Tag is what OnClick casts back to int and stores as the selected map
                    // type.
                    mitem.Tag = item.idMap;
                    items.Add(mitem);
                }
            }
        }
    }
}
