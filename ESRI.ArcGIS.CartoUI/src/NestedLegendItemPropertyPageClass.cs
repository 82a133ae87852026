/*
 * Wraps a native COM property page so managed code can create it and call it through four
 * interfaces: IPropertyPage, IComPropertyPage, IComPropertyPage2 and IPropertyPageContext. Every
 * member is an extern runtime call with no managed body, so each call goes to the native object
 * named by the class Guid. State such as the page site, the chosen objects and the dirty flag
 * lives in that native object. Several names repeat across the interfaces, including Activate,
 * Deactivate, Apply, Cancel, Show, SetObjects and Applies. The class keeps each interface's
 * version apart with overloads and explicit implementations. The marshaling attributes fix how
 * strings, handles and interface pointers cross the boundary.
 */
namespace ESRI.ArcGIS.CartoUI
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using ESRI.ArcGIS.Framework;

  /// <summary>
  /// The Guid is the class identifier the runtime uses when it creates the native object.
  /// FCanCreate marks the class as creatable. ClassInterfaceType.None means no class interface is
  /// generated, so callers reach the page only through the interfaces listed on the declaration.
  /// </summary>
  [Guid("130D219E-CAC3-11D3-92FB-00600802E603")]
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComImport]
  public class NestedLegendItemPropertyPageClass : NestedLegendItemPropertyPage, IPropertyPage, IComPropertyPage2, IPropertyPageContext, IComPropertyPage
  {
    //
    // IPropertyPage Implementation
    //

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetPageSite([In][MarshalAs(UnmanagedType.Interface)] IPropertyPageSite pPageSite);

    /// <summary>
    /// This Activate serves IPropertyPage. It receives the parent window handle and the rectangle
    /// by reference, and bModal is an int flag, not a bool. The parameterless Activate further down
    /// serves IComPropertyPage2 and returns a handle instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Activate([In][ComAliasName("ESRI.ArcGIS.Framework.wireHWND")] ref _RemotableHandle hWndParent, [In] ref ESRI.ArcGIS.esriSystem.tagRECT pRect, [In] int bModal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Deactivate();

    /// <summary>
    /// pPageInfo is an out parameter, so the native page fills it and the caller supplies nothing
    /// in it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetPageInfo(out tagPROPPAGEINFO pPageInfo);

    /// <summary>
    /// This overload serves IPropertyPage: cObjects is the count the native side reads, and ppUnk
    /// is passed by reference as an IUnknown. The ISet overload below is the one IComPropertyPage2
    /// uses.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetObjects([In] uint cObjects, [In][MarshalAs(UnmanagedType.IUnknown)] ref object ppUnk);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Show([In] uint nCmdShow);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Move([In] ref ESRI.ArcGIS.esriSystem.tagRECT pRect);

    /// <summary>
    /// This IPropertyPage version returns nothing to managed code. To read the dirty state as a
    /// bool, use get_IsPageDirty.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void IsPageDirty();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Apply();

    /// <summary>
    /// pszHelpDir is marshaled as a null-terminated UTF-16 string (LPWStr). The other string
    /// members here use BSTRs.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Help([In][MarshalAs(UnmanagedType.LPWStr)] string pszHelpDir);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void TranslateAccelerator([In] ref tagMSG pMsg);

    //
    // IComPropertyPage2 Implementation
    //

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void set_Title([In][MarshalAs(UnmanagedType.BStr)] string Title);

    /// <summary>
    /// Title crosses as a BSTR in both directions. The public get_/set_ methods are ordinary
    /// methods on the class. The IComPropertyPage2.Title property itself is satisfied by the
    /// explicit declaration near the end.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string get_Title();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void set_Priority([In] int Priority);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int get_Priority();

    /// <summary>
    /// Width and Height have getters only; no page interface here declares a setter for them.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int get_Width();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int get_Height();

    /// <summary>
    /// The site can only be set, since no getter is declared, so managed code cannot read the site
    /// back from the page.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void set_PageSite([In][MarshalAs(UnmanagedType.Interface)] IComPropertyPageSite A_1);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool get_IsPageDirty();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string get_HelpFile();

    /// <summary>
    /// controlID selects the control whose help context number is returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int get_HelpContextID([In] int controlID);

    /// <summary>
    /// Returns the page's window as an OLE_HANDLE carried in an int. The IPropertyPage Activate
    /// above returns nothing and instead receives a parent window.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
    public virtual extern int Activate();

    /// <summary>
    /// Declared explicitly so it does not clash with the public Deactivate that serves
    /// IPropertyPage; it is reachable only through an IComPropertyPage2 reference.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IComPropertyPage2.Deactivate();

    /// <summary>
    /// Applies is overloaded by parameter type. This ISet form serves IComPropertyPage2, and the
    /// object form below serves IPropertyPageContext.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool Applies([In][MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetObjects([In][MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Show();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Hide();

    /// <summary>
    /// Declared explicitly because the public Apply already serves IPropertyPage.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IComPropertyPage2.Apply();

    /// <summary>
    /// This public Cancel serves IComPropertyPage2, while IPropertyPageContext.Cancel is declared
    /// explicitly further down.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Cancel();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool QueryCancel();

    //
    // IPropertyPageContext Implementation
    //

    extern int IPropertyPageContext.Priority
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// UnmanagedType.Struct marshals unkArray as a VARIANT, so the candidate objects arrive boxed
    /// in one object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool Applies([In][MarshalAs(UnmanagedType.Struct)] object unkArray);

    /// <summary>
    /// Both kind and the returned object cross as VARIANTs.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object CreateCompatibleObject([In][MarshalAs(UnmanagedType.Struct)] object kind);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void QueryObject([In][MarshalAs(UnmanagedType.Struct)] object theObject);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetHelpFile([In] int controlID);

    /// <summary>
    /// Takes the same controlID as GetHelpFile, so a caller can get both the file and the id for
    /// one control.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetHelpId([In] int controlID);

    /// <summary>
    /// Declared explicitly so it stays separate from the public Cancel used by IComPropertyPage2.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IPropertyPageContext.Cancel();

    //
    // IComPropertyPage Implementation
    //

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

    /// <summary>
    /// Every IComPropertyPage member is implemented explicitly. This interface is reachable only
    /// through an IComPropertyPage reference, even where a public member of the same name exists.
    /// </summary>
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

    extern IComPropertyPageSite IComPropertyPage.PageSite
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      [param: MarshalAs(UnmanagedType.Interface)]
      set;
    }

    /// <summary>
    /// Unlike the void IsPageDirty of IPropertyPage, this getter returns the dirty state as a bool.
    /// </summary>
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
    /// <summary>
    /// These explicit properties implement IComPropertyPage2's properties. The public get_/set_
    /// methods declared earlier are separate methods on the class.
    /// </summary>
    extern string IComPropertyPage2.Title {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
    extern int IComPropertyPage2.Priority {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
    extern int IComPropertyPage2.Width {[MethodImpl(MethodImplOptions.InternalCall)] get;}
    extern int IComPropertyPage2.Height {[MethodImpl(MethodImplOptions.InternalCall)] get;}
    extern IComPropertyPageSite IComPropertyPage2.PageSite {[MethodImpl(MethodImplOptions.InternalCall)] set;}
    extern bool IComPropertyPage2.IsPageDirty {[MethodImpl(MethodImplOptions.InternalCall)] get;}
    extern string IComPropertyPage2.HelpFile {[MethodImpl(MethodImplOptions.InternalCall)] get;}

    /// <summary>
    /// Returns the page window as an OLE_HANDLE in an int, the same shape as the IComPropertyPage2
    /// Activate.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
    extern int IComPropertyPage.Activate();

    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IComPropertyPage.Deactivate();

    [MethodImpl(MethodImplOptions.InternalCall)]
    extern bool IComPropertyPage.Applies([In][MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IComPropertyPage.SetObjects([In][MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IComPropertyPage.Show();

    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IComPropertyPage.Hide();

    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IComPropertyPage.Apply();

    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IComPropertyPage.Cancel();
  }
}
