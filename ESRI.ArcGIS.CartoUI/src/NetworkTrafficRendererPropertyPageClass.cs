/*
 * Wraps a native COM property page for network renderers and exposes it through IPropertyPage,
 * IPropertyPageContext and INetworkRendererPropertyPage. Every member is an extern runtime call
 * with no managed body, forwarded to the native object named by the class Guid, which holds all
 * page state. Besides the usual page calls, get_AppliesTo reports for an esriNetworkRendererType
 * whether the page serves it, and CanEdit checks one INetworkRenderer.
 */
namespace ESRI.ArcGIS.CartoUI
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using ESRI.ArcGIS.Framework;

  /// <summary>
  /// The runtime uses the Guid as the class identifier when creating the native object.
  /// ClassInterfaceType.None means the page is reached only through the listed interfaces.
  /// </summary>
  [Guid("2B4BF9F2-391A-4ACA-AD6D-40132953CAF9"), ClassInterface(ClassInterfaceType.None), ComImport]
  public class NetworkTrafficRendererPropertyPageClass : NetworkTrafficRendererPropertyPage, IPropertyPage, IPropertyPageContext, INetworkRendererPropertyPage
  {
    //
    // IPropertyPage Implementation
    //

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetPageSite([In][MarshalAs(UnmanagedType.Interface)] IPropertyPageSite pPageSite);

    /// <summary>
    /// The parent window handle and rectangle go by reference, and the modal flag is an int, not a
    /// bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Activate([In][ComAliasName("ESRI.ArcGIS.Framework.wireHWND")] ref _RemotableHandle hWndParent, [In] ref ESRI.ArcGIS.esriSystem.tagRECT pRect, [In] int bModal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Deactivate();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetPageInfo(out tagPROPPAGEINFO pPageInfo);

    /// <summary>
    /// cObjects is the number of objects the native side reads through ppUnk.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetObjects([In] uint cObjects, [In][MarshalAs(UnmanagedType.IUnknown)] ref object ppUnk);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Show([In] uint nCmdShow);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Move([In] ref ESRI.ArcGIS.esriSystem.tagRECT pRect);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void IsPageDirty();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Apply();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Help([In][MarshalAs(UnmanagedType.LPWStr)] string pszHelpDir);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void TranslateAccelerator([In] ref tagMSG pMsg);

    //
    // IPropertyPageContext Implementation
    //

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int get_Priority();
    /// <summary>
    /// This explicit getter implements IPropertyPageContext.Priority. The public get_Priority just
    /// above is a separate ordinary method.
    /// </summary>
    extern int IPropertyPageContext.Priority {[MethodImpl(MethodImplOptions.InternalCall)] get;}

    /// <summary>
    /// unkArray is marshaled as a VARIANT holding the candidate objects. The returned bool says
    /// whether the page applies to them.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool Applies([In][MarshalAs(UnmanagedType.Struct)] object unkArray);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object CreateCompatibleObject([In][MarshalAs(UnmanagedType.Struct)] object kind);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void QueryObject([In][MarshalAs(UnmanagedType.Struct)] object theObject);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetHelpFile([In] int controlID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetHelpId([In] int controlID);

    /// <summary>
    /// With a single Cancel across these interfaces, no explicit declaration is needed to keep them
    /// apart.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Cancel();

    //
    // INetworkRendererPropertyPage Implementation
    //

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool get_AppliesTo([In] ESRI.ArcGIS.Carto.esriNetworkRendererType rendererType);

    /// <summary>
    /// result is an in/out reference: the native page receives the caller's value and writes its
    /// answer back. The caller therefore inspects result after the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void CanEdit([In][MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.INetworkRenderer obj, [In][Out] ref bool result);
  }
}
