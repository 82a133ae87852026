namespace VelveNix
{
    static class ThisAddIn
    {
        internal static string Name
        {
            get { return "VelveNix"; }
        }
        internal static string AddInID
        {
            get { return "{8c22471d-9bf8-4477-bb0e-6f1eaf9a2f20}"; }
        }
        internal static string Company
        {
            get { return "示范科技集团"; }
        }
        internal static string Version
        {
            get { return "1.1.2"; }
        }
        internal static string Description
        {
            get { return "用于ArcMap和Omap之间协同设计的插件"; }
        }
        internal static string Author
        {
            get { return "Welbebex"; }
        }
        internal static string Date
        {
            get { return "2021/07/22"; }
        }

        internal static ESRI.ArcGIS.esriSystem.UID ToUID(this string id)
        {
            ESRI.ArcGIS.esriSystem.UID uid = new ESRI.ArcGIS.esriSystem.UIDClass();
            uid.Value = id;
            return uid;
        }

        internal class IDs
        {
            internal static string Send
            {
                get { return "Welbebex_VelveNix_Send"; }
            }
            internal static string VelveNix_Toolbar_Details
            {
                get { return "Welbebex_VelveNix_Details"; }
            }
            internal static string VelveNix_Toolbar_Color
            {
                get { return "Welbebex_VelveNix_Color"; }
            }
            internal static string VelveNix_Toolbar_OnLineMapMenu
            {
                get { return "Welbebex_OnlineMap_MultiItem"; }
            }
            internal static string Setting
            {
                get { return "Welbebex_VelveNix_Setting"; }
            }
            internal static string VelveNix_Toolbar_Dem
            {
                get { return "Welbebex_VelveNix_Dem"; }
            }
            internal static string extension
            {
                get { return "Welbebex_VelveNix_extension"; }
            }
        }
    }
}
