/*
 * Provides the add-in's identity strings and command ids, lazy access to the host ArcMap
 * application, document and editor, typed access to four embedded bitmaps, and an extension that
 * reacts to map events. The ArcMap helper obtains the application from the add-in hook on first
 * use and derives the document, event source and editor from it on every read. At startup the
 * extension uses that helper to subscribe to the document's context-menu event and to the focus
 * map's item added and deleted events. Context-menu requests and added items re-run
 * DlgWindowsCmd.initTimer, while a deleted feature layer has its id removed from the IdManager
 * instance.
 */
using System;
using System.IO;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using System.Drawing;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Editor;
using VelveNix.Utils;
using System.Windows.Forms;
using ESRI.ArcGIS.Desktop.AddIns;

namespace VelveNix
{
    internal static class ThisAddIn
    {
        internal static String Name { get => "VelveNix"; }
        internal static String AddInID { get => "{8c22471d-9bf8-4477-bb0e-6f1eaf9a2f20}"; }
        internal static String Company { get => "北京元生华网软件有限公司"; }
        internal static String Version { get => "1.1.2"; }
        internal static String Description { get => "用于ArcMap和Omap之间协同设计的插件"; }
        internal static String Author { get => "Welbebex"; }
        internal static String Date { get => "2021/07/22"; }

        /// <summary>
        /// Extension method that wraps any id string in a new UID object; it does no format check
        /// on the string.
        /// </summary>
        internal static UID ToUID(this String id)
        {
            var uid = new UIDClass();
            uid.Value = id;
            return uid;
        }

        /// <summary>
        /// String ids for the add-in's send, details, color, online map menu, setting and dem items
        /// and for the extension.
        /// </summary>
        internal class IDs
        {
            internal static String Send { get => "Welbebex_VelveNix_Send"; }
            internal static String VelveNix_Toolbar_Details { get => "Welbebex_VelveNix_Details"; }
            internal static String VelveNix_Toolbar_Color { get => "Welbebex_VelveNix_Color"; }
            internal static String VelveNix_Toolbar_OnLineMapMenu { get => "Welbebex_OnlineMap_MultiItem"; }
            internal static String Setting { get => "Welbebex_VelveNix_Setting"; }
            internal static String VelveNix_Toolbar_Dem { get => "Welbebex_VelveNix_Dem"; }
            internal static String extension { get => "Welbebex_VelveNix_extension"; }
        }
    }
    /// <summary>
    /// ArcMap application helper is used singleton class to access current ArcMap application information.                
    /// </summary>
    internal static class ArcMap
    {
        /// <summary>
        /// Filled on the first Application read that finds a hook; while the hook yields null it
        /// stays null and the lookup is retried on the next read.
        /// </summary>
        private static IApplication s_app;
        /// <summary>
        /// Overwritten on every Events read, so it only holds the most recent cast result and is
        /// never used as a cache.
        /// </summary>
        private static IDocumentEvents_Event s_docEvent;

        /// <summary>
        /// Gets the IApplication object that is initialized with Internal.AddInStartupObject.Current.Hook.
        /// </summary> 
        public static IApplication Application
        {
            get
            {
                if (s_app == null)
                    s_app = Internal.AddInStartupObject.GetHook<IMxApplication>() as IApplication;
                return s_app;
            }
        }

        /// <summary>
        /// Gets the IMxDocument object of the current ArcMap application.
        /// </summary>
        public static IMxDocument Document
        {

            get
            {
                // Gives null when no application is available or its document is not an
                // IMxDocument.
                return Application != null ? Application.Document as IMxDocument : null;
            }
        }

        /// <summary>
        /// Get the IMxApplication object.
        /// </summary>
        public static IMxApplication ThisApplication
        {
            get
            {
                return Application as IMxApplication;
            }
        }

        /// <summary>
        /// Get the IDockableWindowManager. This can be used to find or show dockable windows.
        /// </summary>
        public static IDockableWindowManager DockableWindowManager
        {
            get
            {
                return Application as IDockableWindowManager;
            }
        }

        /// <summary>
        /// Gets the IDocumentEvents_Event object that provides access to only ArcMap document initialize and shutdown events.
        /// </summary>
        public static IDocumentEvents_Event Events
        {
            // Recasts the current document on each call, so callers see events of whichever
            // document is open at that moment.
            get { s_docEvent = Document as IDocumentEvents_Event; return s_docEvent; }
        }

        /// <summary>
        /// Gets the application's editor extension.
        /// </summary>
        public static IEditor Editor
        {
            // Looks the editor up by its registered extension name; the result is null if the
            // application is missing or no such extension is found.
            get { return Application != null ? Application.FindExtensionByName("ESRI Object Editor") as IEditor : null; }
        }
    }
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource
    { 
        /// <summary>
        /// Created on first use of ResourceManager and reused afterwards for every bitmap lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan_906a263172e745b18a45e771138f588b;
    
        /// <summary>
        /// Stays null until Culture is set, in which case ResourceManager lookups use the current
        /// UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
    
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource()
        {
        }
    
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((object.ReferenceEquals(resourceMan_906a263172e745b18a45e771138f588b, null)))
                {
                    global::System.Resources.ResourceManager temp_906a263172e745b18a45e771138f588b = new global::System.Resources.ResourceManager("VelveNix.Resource", typeof(Resource).Assembly);
                    resourceMan_906a263172e745b18a45e771138f588b = temp_906a263172e745b18a45e771138f588b;
                }
                return resourceMan_906a263172e745b18a45e771138f588b;
            }
        }
    
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// GetObject returns null for a missing name, which passes through the cast; a resource of
        /// another type throws InvalidCastException here.
        /// </summary>
        public static System.Drawing.Bitmap _0001_32 {
            get {
                object obj = ResourceManager.GetObject("_0001_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    
        public static System.Drawing.Bitmap _0002_32 {
            get {
                object obj = ResourceManager.GetObject("_0002_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    
        public static System.Drawing.Bitmap _0003_32 {
            get {
                object obj = ResourceManager.GetObject("_0003_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _0004_32 {
            get {
                object obj = ResourceManager.GetObject("_0004_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }

    /// <summary>
    /// ArcMap extension whose startup hooks the document and focus-map events that drive the timer
    /// and id cleanup.
    /// </summary>
    public class extension : Extension
    {
        /// <summary>
        /// Public shared slot for a command item; nothing in this class reads or writes it.
        /// </summary>
        public static ESRI.ArcGIS.Framework.ICommandItem currentTool;
        /// <summary>
        /// Runs the timer setup as soon as the object is built, before OnStartup wires any events.
        /// </summary>
        private extension()
        {
            DlgWindowsCmd.initTimer();
        }

        /// <summary>
        /// Requires Document and its FocusMap to be non-null at startup; only the map that has
        /// focus at this moment is hooked, so maps focused later raise no item events here.
        /// </summary>
        protected override void OnStartup()
        {
            ArcMap.Events.OnContextMenu += Events_OnContext;
            IActiveViewEvents_Event layerEvents = ArcMap.Document.FocusMap as IActiveViewEvents_Event;
            layerEvents.ItemAdded += LayerEvents_ItemAdded;
            layerEvents.ItemDeleted += LayerEvents_ItemDeleted;
        }

        /// <summary>
        /// Re-runs the timer setup on every context-menu request, then returns true to the document
        /// event.
        /// </summary>
        private bool Events_OnContext(int x, int y)
        {
            DlgWindowsCmd.initTimer();
            return true;
        }

        /// <summary>
        /// Fires for any item added to the hooked map, whatever its type, and only re-runs the
        /// timer setup.
        /// </summary>
        private void LayerEvents_ItemAdded(object Item)
        {
            DlgWindowsCmd.initTimer();
        }

        /// <summary>
        /// Only feature layers are handled; other deleted items are ignored. The layer's id is read
        /// through LayerUtil and then removed from the IdManager instance obtained with false.
        /// </summary>
        private void LayerEvents_ItemDeleted(object Item)
        {
            if (Item is IFeatureLayer)
            {
                ILayer layer = Item as ILayer;
                IdManager.GetIdManagerInstance(false).DeleteLayer(LayerUtil.GetLayerId(layer));
            }
        }

        /// <summary>
        /// Nothing is written to the document stream, so the extension keeps no state across saves.
        /// </summary>
        protected override void OnSave(Stream outStrm)
        {
        }
        
        /// <summary>
        /// Nothing is read back, matching the empty OnSave.
        /// </summary>
        protected override void OnLoad(Stream inStrm)
        {            
        }
    }
}
