/*
 * Toolbar button whose constructor calls DlgWindowsCmd.initTimer once; its update handler does
 * nothing.
 */
using ESRI.ArcGIS.Desktop.AddIns;
using VelveNix.Utils;

namespace VelveNix.Toolbar
{
    public class Details : Button
    {
        public Details()
        {
            DlgWindowsCmd.initTimer();
        }
        protected override void OnUpdate()
        {
        }


    }

}
