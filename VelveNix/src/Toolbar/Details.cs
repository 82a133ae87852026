/*
 * Handles the toolbar click that edits or sets up a long-text attribute on a selected feature. The
 * first feature in the map selection is checked for an O_Blob field through FieldUtil. If the
 * field is found, a modal DlgEditBlob edits it; otherwise the user is asked whether to create the
 * fields on all layers, unless the table's ObjectID field is FID. Every failure is caught and
 * logged through MapUtil.LogMessage instead of reaching ArcMap.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;

using VelveNix.Utils;

namespace VelveNix.Toolbar
{
    /// <summary>
    /// Button implementation for VelveNix
    /// </summary>
    public class Details : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public Details()
        {
            // Called from the constructor, so the timer is set up before any click is handled.
            VelveNix.Utils.DlgWindowsCmd.initTimer();
        }

        /// <summary>
        /// Occurs when this button is clicked
        /// </summary>
        protected override void OnClick()
        {
            try
            {
                bool RunFirst = false;
                IMap map = MapUtil.GetIMap();
                ISelection selection = map.FeatureSelection;
                // Only the first selected feature is used; any further selected features are
                // ignored.
                IEnumFeature ssf = selection as IEnumFeature;                
                IFeature feature0 = ssf.Next();
                if (feature0 == null)
                {
                    // RunFirst is still false at this point, so the message is logged every time
                    // nothing is selected.
                    if (!RunFirst)
                    {
                        MapUtil.LogMessage("请开启编辑模式,并选择要素后再进行操作!", MsgLevel.Info);
                    }
                    return;
                }
                RunFirst = true;

                // GetFieldIndex returns -1 when the feature has no O_Blob field, and that -1
                // selects the create branch below.
                int index=FieldUtil.GetFieldIndex(feature0, "O_Blob", true);
                bool bExist = false;
                if (index != -1)
                {
                    bExist = true;
                } 
                
                if (bExist)
                {
                    DlgEditBlob dlg = new DlgEditBlob(feature0);
                    dlg.ShowDialog();
                    // The selection enumerator is released only on this branch, after the modal
                    // dialog has closed.
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(selection);
                }
                else
                {
                    if (feature0.Table.OIDFieldName == "FID")
                    {
                        // If FID field exists, then it is a shp file, 
                        // If OID field exists, then it is a geodatabase file
                        // not allowed to create a blob field in shp file type
                        MapUtil.LogMessage("SHP文件不支持创建Blob数据。",MsgLevel.Info);
                        return;
                    }

                    // The selection is cleared before the prompt, so after the fields are created
                    // the user has to select a feature again, as the success message asks.
                    map.ClearSelection();
                    DialogResult result=MessageBox.Show("该要素不存在 Blob数据！\n是否现在创建？", "", MessageBoxButtons.YesNo);
                    if (result==DialogResult.Yes)
                    {
                        try
                        {
                            // A failure while creating the fields is logged as an error here and
                            // not rethrown, so the outer handler does not log it a second time.
                            FieldUtil.InitAllLayersOmapFields();
                            MapUtil.LogMessage("初始化成功！请重新开始操作！");
                        }
                        catch (Exception ex)
                        {
                            string msg = "初始化Blob Err：" + ex.ToString();
                            MapUtil.LogMessage(msg,MsgLevel.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = "Show Details Err:" + ex.ToString();
                MapUtil.LogMessage(msg,MsgLevel.Error);
            }
        }

        /// <summary>
        /// Occurs when this button is updated
        /// </summary>
        protected override void OnUpdate()
        {
        }
    }
}
