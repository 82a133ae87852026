/*
 * Maps the host's native mouse-button and shift codes to Windows Forms enums for Tool's event
 * arguments. Both codes are treated as small bit sets with values 1 to 7, one case for each
 * combination. Any value outside the listed cases maps to None.
 */
namespace ESRI.ArcGIS.Desktop.AddIns
{
    internal static class WinFormUtil
    {
        /// <summary>
        /// The listed codes read as bits, with 1 for left, 2 for right and 4 for middle. Example: 5
        /// gives Left|Middle, while 0 or 8 falls through to None.
        /// </summary>
        internal static System.Windows.Forms.MouseButtons TranslateMouseEvent(int nativeButtonFlag)
        {
            switch (nativeButtonFlag)
            {
                case 1: //esriMouseLeft
                    return System.Windows.Forms.MouseButtons.Left;
                case 2: //esriMouseRight
                    return System.Windows.Forms.MouseButtons.Right;
                case 3: //esriMouseBoth
                    return System.Windows.Forms.MouseButtons.Left | System.Windows.Forms.MouseButtons.Right;
                case 4: //esriMouseMiddle
                    return System.Windows.Forms.MouseButtons.Middle;
                case 5: //esriMouseLeftMiddle
                    return System.Windows.Forms.MouseButtons.Left | System.Windows.Forms.MouseButtons.Middle;
                case 6: //esriMouseRightMiddle
                    return System.Windows.Forms.MouseButtons.Right | System.Windows.Forms.MouseButtons.Middle;
                case 7: //esriMouseLeftRightMiddle
                    return System.Windows.Forms.MouseButtons.Left | System.Windows.Forms.MouseButtons.Right | System.Windows.Forms.MouseButtons.Middle;
            }
            return System.Windows.Forms.MouseButtons.None;
        }
        /// <summary>
        /// The listed codes read as bits, with 1 for Shift, 2 for Control and 4 for Alt. Example: 6
        /// gives Control|Alt. Case 0 and any unlisted value such as 8 both give None.
        /// </summary>
        internal static System.Windows.Forms.Keys TranslateShiftKey(int shift)
        {
            switch (shift)
            {
                case 0:
                    return System.Windows.Forms.Keys.None;
                case 1: //esriShiftKeyMask
                    return System.Windows.Forms.Keys.Shift;
                case 2: //esriCtrlKeyMask
                    return System.Windows.Forms.Keys.Control;
                case 3: //esriShiftKeyMask|esriCtrlKeyMask
                    return System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control;
                case 4: //esriAltKeyMask
                    return System.Windows.Forms.Keys.Alt;
                case 5: //esriShiftKeyMask|AltKeyMask
                    return System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Alt;
                case 6: //esriCtrlKeyMask|esriAltKeyMask
                    return System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt;
                case 7: //esriShiftKeyMask|esriCtrlKeyMask|esriAltKeyMask
                    return System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt;
            }
            return System.Windows.Forms.Keys.None;
        }
    }
}
