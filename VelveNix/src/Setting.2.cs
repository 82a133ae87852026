/*
 * Adds a toolbar button to an ArcGIS Desktop add-in that opens the settings dialog when clicked.
 * Its constructor calls DlgWindowsCmd.initTimer when the add-in creates the button. Any exception
 * raised while showing the dialog is logged through MapUtil rather than passed on to ArcMap.
 */
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ADF;
using System;

using System.Windows.Forms;
using ESRI.ArcGIS.esriSystem;

using stdole;
using Newtonsoft.Json.Linq;
using ESRI.ArcGIS.DataSourcesFile;
using OmapCLI;
using VelveNix.Utils;
using VelveNix.Map;
using NurbsCLI;
using NurbsCLI.NURBS;
using ESRI.ArcGIS.DataSourcesRaster;

namespace VelveNix
{
    public class Setting : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public Setting()
        {
            DlgWindowsCmd.initTimer();
 
        }


        protected override void OnClick()
        {
            try
            {
                DlgSetting settingDlg = new DlgSetting();
                // ShowDialog is modal, so OnClick returns only after the user closes the dialog.
                settingDlg.ShowDialog();
            }
            catch (Exception e)
            {
                MapUtil.LogMessage("AddOmapMap Err:"+e.ToString(), 2);
            }
        }


        protected override void OnUpdate()
        {
        }
    }

}
