/*
 * Toolbar button that starts a timer when the add-in creates it, and on each click shows the
 * settings dialog modally, logging any exception instead of letting it propagate.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Desktop.AddIns;
using VelveNix.Utils;

namespace VelveNix
{
    public class Setting : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public Setting()
        {
            Utils.DlgWindowsCmd.initTimer();
        }

        protected override void OnClick()
        {
            try
            {
                Utils.DlgSetting dlg = new Utils.DlgSetting();
                dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                // ex.ToString() keeps the exception type and stack trace in the logged message.
                String strMessage = "AddOmapMap Err:" + ex.ToString();
                MapUtil.LogMessage(strMessage, 2);
            }
        }

        protected override void OnUpdate()
        {
        }
    }
}
