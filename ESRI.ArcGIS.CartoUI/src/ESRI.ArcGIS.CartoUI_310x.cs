/*
 * Declares runtime-callable wrappers for five creatable COM classes: two renderer dialogs, two map
 * grid factories and one grid property page. No member has a managed body. Each extern member is
 * marked as implemented by the runtime, which forwards the call to the matching interface on the
 * underlying COM object. Constructing one of these classes with new creates the COM object named
 * by its Guid attribute. Where two interfaces declare a member with the same signature, one copy
 * is public and the other is an explicit implementation, so which one runs depends on the type of
 * the reference used for the call.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.esriSystem;
    using ESRI.ArcGIS.Framework;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Wraps a renderer dialog whose only operation is DoModal. ClassInterfaceType.None means no
    /// class interface is generated, so clients reach it through IRendererUIDialog or
    /// IRendererUIDialog2, and FCanCreate marks it as creatable.
    /// </summary>
    [ComImport, Guid("463DDE70-A9ED-11D2-AAE6-000000000000"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class MarkerRotationDialogClass : MarkerRotationDialog, IRendererUIDialog, IRendererUIDialog2
    {
        /// <summary>
        /// Runs when called through the class or through IRendererUIDialog. parentHWnd carries the
        /// owning window handle as a 32-bit int, and a failing HRESULT from the COM side surfaces
        /// as an exception rather than as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DoModal([In] int parentHWnd);
        /// <summary>
        /// Has the same signature as the public DoModal but is reached only through an
        /// IRendererUIDialog2 reference, since an explicit implementation cannot be called through
        /// the class type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IRendererUIDialog2.DoModal([In] int parentHWnd);
    }

    /// <summary>
    /// Has the same shape as MarkerRotationDialogClass and differs only in the COM class it
    /// creates, so either can be used through the shared dialog interfaces.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("22790C09-6229-4387-819A-818DC4EB51C4"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class MarkerSizeDialogClass : MarkerSizeDialog, IRendererUIDialog, IRendererUIDialog2
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DoModal([In] int parentHWnd);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IRendererUIDialog2.DoModal([In] int parentHWnd);
    }

    /// <summary>
    /// Creatable wrapper whose single job is producing map grids through IMapGridFactory.
    /// </summary>
    [ComImport, Guid("D7A07C92-F9A1-11D1-ADEC-080009EC732A"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class MeasuredGridFactoryClass : MeasuredGridFactory, IMapGridFactory
    {
        /// <summary>
        /// Hands the map frame to the COM factory and returns the grid it builds as an IMapGrid.
        /// The wrapper adds no checks of its own, so any handling of a null frame is left to the
        /// COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IMapGrid Create([In] IMapFrame MapFrame);
    }

    /// <summary>
    /// Identical in shape to MeasuredGridFactoryClass, so code written against IMapGridFactory can
    /// take either factory and only the grid it gets back differs.
    /// </summary>
    [ComImport, Guid("205733E3-0C63-4DC9-A3C5-A44397FA881F"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class MgrsGridFactoryClass : MgrsGridFactory, IMapGridFactory
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IMapGrid Create([In] IMapFrame MapFrame);
    }

    /// <summary>
    /// Exposes one COM property page through several page contracts at once. IPropertyPage works
    /// with window handles and rectangles, IPropertyPageContext adds Applies and
    /// CreateCompatibleObject, and the IComPropertyPage and IComPropertyPage2 pair take ISet
    /// collections. Members shared by these contracts appear both as public members and as explicit
    /// implementations, each forwarding to the same COM object.
    /// </summary>
    [ComImport, Guid("B6021439-7B2E-4CDF-906A-DD0AF5E6C6D8"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class MgrsGridPropertyPageClass : MgrsGridPropertyPage, ESRI.ArcGIS.Framework.IPropertyPage, IPropertyPageContext, IComPropertyPage2, IComPropertyPage
    {
        /// <summary>
        /// Under the COM property page protocol the site is set before Activate creates the page
        /// window, so this call comes first when the page is hosted through IPropertyPage.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetPageSite([In] IPropertyPageSite pPageSite);
        /// <summary>
        /// The handle and rectangle are passed by reference as the marshalled native structures,
        /// and bModal is an int to match the integer BOOL of the native signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Activate([In] ref _RemotableHandle hWndParent, [In] ref tagRECT pRect, [In] int bModal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Deactivate();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetPageInfo(out tagPROPPAGEINFO pPageInfo);
        /// <summary>
        /// cObjects gives the count the COM side reads, while ppUnk is marshalled as a single
        /// IUnknown reference passed by ref. The ISet overload further down is the form used by
        /// IComPropertyPage2 callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetObjects([In] uint cObjects, [In, MarshalAs(UnmanagedType.IUnknown)] ref object ppUnk);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Show([In] uint nCmdShow);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Move([In] ref tagRECT pRect);
        /// <summary>
        /// Returns nothing here, unlike the IsPageDirty properties of IComPropertyPage2 and
        /// IComPropertyPage below, which return a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void IsPageDirty();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Apply();
        /// <summary>
        /// The help directory is marshalled as a pointer to a null-terminated UTF-16 string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Help([In, MarshalAs(UnmanagedType.LPWStr)] string pszHelpDir);
        /// <summary>
        /// Passes the message structure by reference so the page can see a keystroke before the
        /// host handles it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void TranslateAccelerator([In] ref tagMSG pMsg);
        /// <summary>
        /// The public Priority, Title, Width, Height, PageSite and HelpFile serve the interfaces
        /// that have no explicit version of them here. IComPropertyPage gets its own explicit set
        /// further down.
        /// </summary>
        public virtual extern int Priority { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Two Applies overloads coexist: this one takes an untyped array object, and the later one
        /// takes an ISet.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Applies(object unkArray);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object CreateCompatibleObject(object kind);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void QueryObject(object theObject);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetHelpFile(int controlID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetHelpId(int controlID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Cancel();
        public virtual extern string Title { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        public virtual extern int Width { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern int Height { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern IComPropertyPageSite PageSite { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// For IComPropertyPage2 the dirty state is a read-only bool property, kept explicit so it
        /// does not clash with the public void IsPageDirty method of the same name.
        /// </summary>
        extern bool IComPropertyPage2.IsPageDirty { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern string HelpFile { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_HelpContextID(int controlID);
        /// <summary>
        /// Parameterless overload returning an int, distinct from the IPropertyPage Activate that
        /// takes a parent handle and a rectangle. Since IComPropertyPage has its own explicit
        /// Activate, this is the form left for IComPropertyPage2 callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int Activate();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IComPropertyPage2.Deactivate();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Applies(ISet objects);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetObjects(ISet objects);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Show();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Hide();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IComPropertyPage2.Apply();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IComPropertyPage2.Cancel();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool QueryCancel();
        /// <summary>
        /// From here on, every member is an explicit IComPropertyPage implementation, reachable
        /// only through an IComPropertyPage reference. Each one forwards to the same COM object as
        /// its public or IComPropertyPage2 counterpart.
        /// </summary>
        extern string IComPropertyPage.Title { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        extern int IComPropertyPage.Priority { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        extern int IComPropertyPage.Width { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        extern int IComPropertyPage.Height { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        extern IComPropertyPageSite IComPropertyPage.PageSite { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        extern bool IComPropertyPage.IsPageDirty { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        extern string IComPropertyPage.HelpFile { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern int IComPropertyPage.get_HelpContextID(int controlID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern int IComPropertyPage.Activate();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IComPropertyPage.Deactivate();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IComPropertyPage.Applies(ISet objects);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IComPropertyPage.SetObjects(ISet objects);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IComPropertyPage.Show();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IComPropertyPage.Hide();
        /// <summary>
        /// Apply exists three times: as the public method and explicitly for IComPropertyPage2 and
        /// IComPropertyPage. Which one runs depends on the reference type, but all of them reach
        /// the same COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IComPropertyPage.Apply();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IComPropertyPage.Cancel();
    }
}
