/*
 * Declares four COM-creatable classes whose members have no managed bodies. Each member is extern
 * with MethodImplOptions.InternalCall inside a ComImport class, so creating the class makes the
 * runtime create the COM object registered under its Guid, and every call goes to the matching
 * interface slot on that object. No state is held in managed code; all of it lives in the COM
 * objects. Marshaling attributes fix how values cross the boundary: strings as BSTR, objects as
 * IUnknown, interface pointers or VARIANT, and window and device-context handles as 32-bit ints.
 */
using ESRI.ArcGIS;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.GeoDatabaseExtensions;
using System;
using stdole;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace ESRI.ArcGIS.CartoUI
{
  /// <summary>
  /// ComImport with the Guid makes new MapGridSelectorClass() create the registered COM class.
  /// ClassInterfaceType.None stops a class interface being generated, so only the listed interfaces
  /// are exposed. TypeLibTypeFlags.FCanCreate marks the coclass as creatable.
  /// </summary>
  [ComImport, Guid("17DFF3D4-E26D-11D2-AB07-000000000000"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)] 
  public class MapGridSelectorClass : MapGridSelector, IStyleSelector, IMapGridSelector, IComPropertySheetEvents
  { 
    #region ESRI.ArcGIS.Framework.IStyleSelector implementation
    /// <summary>
    /// The style is passed as a raw IUnknown pointer, so any COM object type-checks here. Which
    /// objects are accepted, and what the returned bool means, is decided inside the COM object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool AddStyle([In, MarshalAs(UnmanagedType.IUnknown)] object Style);
    /// <summary>
    /// The index goes over as a 32-bit int and the result comes back as IUnknown. Callers cast it
    /// to the interface they need, and that cast fails at run time if the object does not implement
    /// it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    public virtual extern object GetStyle([In] int Index);
    #endregion
    #region ESRI.ArcGIS.CartoUI.IMapGridSelector implementation
    /// <summary>
    /// parentHWnd is a window handle carried as an int through the OLE_HANDLE alias. A caller
    /// holding an IntPtr must convert it, for example with ToInt32, before the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool DoModal([In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
    /// <summary>
    /// OnApply takes no arguments and returns nothing, so any effect it has shows only in the COM
    /// object's own state.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void OnApply();
    #endregion
  }
  /// <summary>
  /// Implements both IStyleGalleryClass and IStyleGalleryClass2, so the shared members appear
  /// twice: once public for the first interface and once as explicit implementations for the
  /// second. Which copy runs depends on the static type of the reference used for the call.
  /// </summary>
  [ComImport, Guid("17DFF3D3-E26D-11D2-AB07-000000000000"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)] 
  public class MapGridStyleGalleryClassClass : MapGridStyleGalleryClass, IStyleGalleryClass, IStyleGalleryClass2
  {
    #region ESRI.ArcGIS.Display.IStyleGalleryClass implementation
    /// <summary>
    /// Read-only because no setter is declared, so assigning Name does not compile. The BSTR return
    /// is converted to a managed string.
    /// </summary>
    public virtual extern string Name
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }

    public virtual extern string Description
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }

    /// <summary>
    /// Guid is a value type, so callers receive a copy, and changing it does not touch the COM
    /// object.
    /// </summary>
    public virtual extern Guid ItemClass
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// Returns an IEnumBSTR interface pointer rather than an array, so the strings are read by
    /// stepping the enumerator, not by indexing.
    /// </summary>
    public virtual extern ESRI.ArcGIS.esriSystem.IEnumBSTR NewObjectTypes
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    /// <summary>
    /// Written as a method because the underlying COM property takes a parameter, which C# can only
    /// express as an indexer. newType goes over as a BSTR and the object comes back as IUnknown.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    public virtual extern object get_NewObject([In, MarshalAs(UnmanagedType.BStr)] string newType);

    public virtual extern double PreviewRatio
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// galleryItem goes as IUnknown, hDC is a device-context handle carried as an int, and
    /// rectangle is a tagRECT passed by reference and marked In as an input.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Preview([In, MarshalAs(UnmanagedType.IUnknown)] object galleryItem, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hDC, [In]ref ESRI.ArcGIS.esriSystem.tagRECT rectangle);

    /// <summary>
    /// galleryItem is a ref IUnknown, so the variable may hold a different object after the call.
    /// listener goes as an IComPropertySheetEvents interface pointer. ok is an out bool, so C#
    /// treats it as assigned once the call returns normally.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void EditProperties([In, MarshalAs(UnmanagedType.IUnknown)] ref object galleryItem, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.SystemUI.IComPropertySheetEvents listener, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hWnd, out bool ok);
    #endregion
    #region ESRI.ArcGIS.Display.IStyleGalleryClass2 implementation

    /// <summary>
    /// Explicit implementation, reachable only through an IStyleGalleryClass2 reference. It
    /// dispatches to that interface's own slot, not to the public Name above.
    /// </summary>
    extern string IStyleGalleryClass2.Name
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }

    extern string IStyleGalleryClass2.Description
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }

    extern Guid IStyleGalleryClass2.ItemClass
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    extern ESRI.ArcGIS.esriSystem.IEnumBSTR IStyleGalleryClass2.NewObjectTypes
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    /// <summary>
    /// Same parameterized-property shape as the public get_NewObject, but dispatched through
    /// IStyleGalleryClass2.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    extern object IStyleGalleryClass2.get_NewObject([In, MarshalAs(UnmanagedType.BStr)] string newType);

    extern double IStyleGalleryClass2.PreviewRatio
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IStyleGalleryClass2.Preview([In, MarshalAs(UnmanagedType.IUnknown)] object galleryItem, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hDC, [In]ref ESRI.ArcGIS.esriSystem.tagRECT rectangle);

    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IStyleGalleryClass2.EditProperties([In, MarshalAs(UnmanagedType.IUnknown)] ref object galleryItem, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.SystemUI.IComPropertySheetEvents listener, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hWnd, out bool ok);

    /// <summary>
    /// Unlike the rest of this region, DisplayName has no counterpart in the IStyleGalleryClass
    /// region. It is declared public, so it can be called directly on the class.
    /// </summary>
    public virtual extern string DisplayName
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }
    #endregion
  }
  /// <summary>
  /// Combines four page contracts. IPropertyPage and IPropertyPageContext members are public, and
  /// IComPropertyPage2 members are mostly public too. Where a name collides, the IComPropertyPage2
  /// member is explicit, and every IComPropertyPage member is explicit. Code holding an
  /// IComPropertyPage reference therefore reaches separate slots.
  /// </summary>
  [ComImport, Guid("520D8051-DA49-11D2-AB02-000000000000"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)] 
  public class MapGridSystemPropertyPageClass : MapGridSystemPropertyPage, IPropertyPage, IPropertyPageContext, IComPropertyPage2, IComPropertyPage
  {
    #region ESRI.ArcGIS.Framework.IPropertyPage implementation
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetPageSite([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Framework.IPropertyPageSite pPageSite);
    /// <summary>
    /// This Activate takes a parent handle and a rectangle by reference plus an int flag, and
    /// returns nothing. The parameterless Activate further down belongs to IComPropertyPage2 and
    /// returns a handle; C# tells the two apart by signature.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Activate([In, ComAliasName("ESRI.ArcGIS.Framework.wireHWND")] ref ESRI.ArcGIS.Framework._RemotableHandle hWndParent, [In]ref ESRI.ArcGIS.esriSystem.tagRECT pRect, [In] int bModal);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Deactivate();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetPageInfo(out ESRI.ArcGIS.Framework.tagPROPPAGEINFO pPageInfo);
    /// <summary>
    /// The count is a uint and the objects go through a single IUnknown parameter passed by
    /// reference. The ISet overload of SetObjects further down belongs to IComPropertyPage2.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetObjects([In] uint cObjects, [In, MarshalAs(UnmanagedType.IUnknown)] ref object ppUnk);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Show([In] uint nCmdShow);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Move([In]ref ESRI.ArcGIS.esriSystem.tagRECT pRect);
    /// <summary>
    /// Declared void, so no value comes back through this IPropertyPage member. The bool-returning
    /// forms are get_IsPageDirty and the explicit IsPageDirty properties below.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void IsPageDirty();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Apply();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Help([In, MarshalAs(UnmanagedType.LPWStr)] string pszHelpDir);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void TranslateAccelerator([In]ref ESRI.ArcGIS.Framework.tagMSG pMsg);
    #endregion
    #region ESRI.ArcGIS.Framework.IPropertyPageContext implementation
    /// <summary>
    /// Read-write and public for IPropertyPageContext. IComPropertyPage has its own explicit
    /// Priority further down, which goes to a different slot.
    /// </summary>
    public virtual extern int Priority
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }
    /// <summary>
    /// unkArray is marshaled as a VARIANT (UnmanagedType.Struct), so the managed object must be
    /// something the marshaler can wrap in a VARIANT, such as an array or a COM object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool Applies([In, MarshalAs(UnmanagedType.Struct)] object unkArray);
    /// <summary>
    /// Both kind and the result travel as VARIANTs, so the managed type of the returned object
    /// depends on what the COM object places in the VARIANT.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object CreateCompatibleObject([In, MarshalAs(UnmanagedType.Struct)] object kind);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void QueryObject([In, MarshalAs(UnmanagedType.Struct)] object theObject);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetHelpFile([In] int controlID);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetHelpId([In] int controlID);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Cancel();
    #endregion
    #region ESRI.ArcGIS.Framework.IComPropertyPage2 implementation

    /// <summary>
    /// Title is a read-write BSTR. The explicit IComPropertyPage.Title below is a separate member
    /// with its own getter and setter.
    /// </summary>
    public virtual extern string Title
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    public virtual extern int Width
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    public virtual extern int Height
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    public virtual extern ESRI.ArcGIS.Framework.IComPropertyPageSite PageSite
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      [param: MarshalAs(UnmanagedType.Interface)]
      set;
    }

    /// <summary>
    /// Public method form returning a bool. The explicit IsPageDirty property that follows is a
    /// separate member, reached only through an IComPropertyPage2 reference.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool get_IsPageDirty();

    extern bool IComPropertyPage2.IsPageDirty
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    public virtual extern string HelpFile
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int get_HelpContextID([In] int controlID);

    /// <summary>
    /// Returns an OLE_HANDLE as an int. Callers who need an IntPtr wrap it, for example with new
    /// IntPtr(value).
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
    public virtual extern int Activate();
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IComPropertyPage2.Deactivate();
    /// <summary>
    /// This ISet overload of Applies differs from the VARIANT overload above only by parameter
    /// type, and overload resolution picks between them at compile time.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool Applies([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetObjects([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Show();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Hide();
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IComPropertyPage2.Apply();
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IComPropertyPage2.Cancel();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool QueryCancel();
    #endregion
    #region ESRI.ArcGIS.Framework.IComPropertyPage implementation

    /// <summary>
    /// Every member in this region is an explicit implementation. None of them can be called on a
    /// MapGridSystemPropertyPageClass variable until it is cast to IComPropertyPage.
    /// </summary>
    extern string IComPropertyPage.Title
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    extern int IComPropertyPage.Priority
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    extern int IComPropertyPage.Width
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    extern int IComPropertyPage.Height
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    extern ESRI.ArcGIS.Framework.IComPropertyPageSite IComPropertyPage.PageSite
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      [param: MarshalAs(UnmanagedType.Interface)]
      set;
    }

    extern bool IComPropertyPage.IsPageDirty
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    extern string IComPropertyPage.HelpFile
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern int IComPropertyPage.get_HelpContextID([In] int controlID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
    extern int IComPropertyPage.Activate();
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IComPropertyPage.Deactivate();
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern bool IComPropertyPage.Applies([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IComPropertyPage.SetObjects([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IComPropertyPage.Show();
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IComPropertyPage.Hide();
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IComPropertyPage.Apply();
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IComPropertyPage.Cancel();
    #endregion
  }
  /// <summary>
  /// Exposes only IMapGridWizard. Its DoModal takes the same int window handle as
  /// MapGridSelectorClass.DoModal but is a separate member on a separate COM class.
  /// </summary>
  [ComImport, Guid("DE76FAD8-EE01-11D3-9FDB-00C04F6BC78E"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)] 
  public class MapGridWizardClass : MapGridWizard, IMapGridWizard
  {
    #region ESRI.ArcGIS.CartoUI.IMapGridWizard implementation
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool DoModal([In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
    #endregion
  }
}
