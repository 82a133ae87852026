/*
 * Gives static access to the hosting ArcMap application, looked up among the hooks that
 * AddInStartupObject collected. The application is cached after the first non-null lookup, while
 * the document, interface casts and document events are recomputed on every read.
 */
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Framework;

namespace VelveNix
{
    static class ArcMap
    {
        private static IApplication s_app = null;
        public static IApplication Application
        {
            get
            {
                // Stays null, and is retried on the next read, until a hook implementing
                // IMxApplication has been recorded.
                if (s_app == null)
                    s_app = Internal.AddInStartupObject.GetHook<IMxApplication>() as IApplication;
                return s_app;
            }
        }

        public static IMxDocument Document
        {
            get
            {
                if (Application != null)
                    return (Application.Document) as IMxDocument;
                return null;
            }
        }

        public static IMxApplication ThisApplication
        {
            get
            {
                return Application as IMxApplication;
            }
        }

        public static IDockableWindowManager DockableWindowManager
        {
            get
            {
                return Application as IDockableWindowManager;
            }
        }

        private static IDocumentEvents_Event s_docEvent;
        public static IDocumentEvents_Event Events
        {
            get { s_docEvent = Document as IDocumentEvents_Event; return s_docEvent; }
        }

    }
}
