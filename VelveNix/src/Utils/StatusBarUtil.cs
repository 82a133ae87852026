/*
 * Wraps the ArcMap status bar: SetMessage writes text to a pane, and a progress bar is driven by
 * calling InitProgressor, then StepProgressor per unit of work, then HideProgressor.
 */
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Desktop.AddIns;

namespace VelveNix.Utils
{
    internal class StatusBarUtil
    {
        static StatusBarUtil() { }
        /// <summary>
        /// Shared flag that makes StepProgressor and HideProgressor do nothing until InitProgressor
        /// has run, so calling them out of order is harmless.
        /// </summary>
        static bool isProgressing = false;
        /// <summary>
        /// 设置状态栏消息
        /// </summary>
        /// <param name="strMsg"></param>
        /// <param name="iPane"></param>
        public static void SetMessage(string strMsg, int iPane = 0)
        {
            ArcMap.Application.StatusBar.set_Message(iPane, strMsg);
        }

        public static void InitProgressor(string strMsg, int min, int max)
        {
            isProgressing = true;
            ArcMap.Application.StatusBar.ShowProgressBar(strMsg, min, max, min, true);
            // The position is also set explicitly to min, so the bar starts empty.
            ArcMap.Application.StatusBar.ProgressBar.Position = min;
        }
        public static void StepProgressor()
        {
            if (!isProgressing)
            {
                return;
            }
            ArcMap.Application.StatusBar.StepProgressBar();
        }
        public static void HideProgressor()
        {
            if (!isProgressing)
            {
                return;
            }
            ArcMap.Application.StatusBar.HideProgressBar();
            // The flag is cleared only after hiding, so a second HideProgressor call returns
            // early.
            isProgressing = false;
        }

    }
}
