using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.CartoUI
{
    /// <summary>
    /// FCanCreate marks the coclass as creatable. With ComImport and the Guid, `new` therefore
    /// builds the COM object from that CLSID.
    /// </summary>
    [Guid("539C9EE7-CA85-498E-840B-C22D9FD8C454")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    public class CFAssociationsPageClass : CFAssociationsPage, ESRI.ArcGIS.Framework.IPropertyPage, ESRI.ArcGIS.Framework.IComPropertyPage, ESRI.ArcGIS.Framework.IComPropertyPage2, ESRI.ArcGIS.Framework.IPropertyPageContext
    {
        #region IPropertyPage

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPageSite([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Framework.IPropertyPageSite pPageSite);
        /// <summary>
        /// The parent window comes as a _RemotableHandle passed by reference. bModal is an int
        /// standing in for a Win32 BOOL, where any nonzero value means true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Activate([In, ComAliasName("ESRI.ArcGIS.Framework.wireHWND")] ref ESRI.ArcGIS.Framework._RemotableHandle hWndParent, [In] ref ESRI.ArcGIS.esriSystem.tagRECT pRect, [In] int bModal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Deactivate();
        /// <summary>
        /// The COM object fills the out struct. The caller supplies no initial value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPageInfo(out ESRI.ArcGIS.Framework.tagPROPPAGEINFO pPageInfo);
        /// <summary>
        /// This older overload takes a count plus a reference to the first object. The ISet
        /// overload further down is the one used through IComPropertyPage.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetObjects([In] uint cObjects, [In, MarshalAs(UnmanagedType.IUnknown)] ref Object ppUnk);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Show([In] uint nCmdShow);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Move([In] ref ESRI.ArcGIS.esriSystem.tagRECT pRect);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsPageDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Apply();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Help([In, MarshalAs(UnmanagedType.LPWStr)] string pszHelpDir);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TranslateAccelerator([In] ref ESRI.ArcGIS.Framework.tagMSG pMsg);

        #endregion

        #region IComPropertyPage
        /// <summary>
        /// The setter is declared before the getter, but order in C# has no effect; both go to the
        /// COM object.
        /// </summary>
        public virtual extern string Title
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        public virtual extern int Priority
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        public virtual extern int Width { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int Height { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern ESRI.ArcGIS.Framework.IComPropertyPageSite PageSite
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// This is an explicit implementation because the class already has a public method named
        /// IsPageDirty. The bool property is reachable only after a cast to IComPropertyPage.
        /// </summary>
        extern bool ESRI.ArcGIS.Framework.IComPropertyPage.IsPageDirty { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string HelpFile
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_HelpContextID([In] int controlID);
        /// <summary>
        /// This parameterless Activate returns a window handle as a 32-bit int (OLE_HANDLE). It is
        /// separate from the IPropertyPage Activate above, which takes a parent window and
        /// rectangle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        public virtual extern int Activate();
        /// <summary>
        /// The public Deactivate has the same signature, and would otherwise serve this interface
        /// too. The explicit version takes precedence, so IComPropertyPage callers reach this slot
        /// instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.Framework.IComPropertyPage.Deactivate();
        /// <summary>
        /// Applies receives the same ISet that SetObjects later takes, so the page can decline an
        /// object set before any objects are assigned.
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
        extern void ESRI.ArcGIS.Framework.IComPropertyPage.Apply();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Cancel();
        #endregion

        #region IComPropertyPage2

        /// <summary>
        /// All IComPropertyPage2 members except QueryCancel are explicit. The public Title,
        /// Priority and the rest therefore serve only IComPropertyPage, and calls through
        /// IComPropertyPage2 land here.
        /// </summary>
        extern string ESRI.ArcGIS.Framework.IComPropertyPage2.Title
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        extern int ESRI.ArcGIS.Framework.IComPropertyPage2.Priority
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        extern int ESRI.ArcGIS.Framework.IComPropertyPage2.Width { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern int ESRI.ArcGIS.Framework.IComPropertyPage2.Height { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern ESRI.ArcGIS.Framework.IComPropertyPageSite ESRI.ArcGIS.Framework.IComPropertyPage2.PageSite
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }
        extern bool ESRI.ArcGIS.Framework.IComPropertyPage2.IsPageDirty { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern string ESRI.ArcGIS.Framework.IComPropertyPage2.HelpFile
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern int ESRI.ArcGIS.Framework.IComPropertyPage2.get_HelpContextID([In] int controlID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        extern int ESRI.ArcGIS.Framework.IComPropertyPage2.Activate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.Framework.IComPropertyPage2.Deactivate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ESRI.ArcGIS.Framework.IComPropertyPage2.Applies([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.Framework.IComPropertyPage2.SetObjects([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.Framework.IComPropertyPage2.Show();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.Framework.IComPropertyPage2.Hide();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.Framework.IComPropertyPage2.Apply();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.Framework.IComPropertyPage2.Cancel();
        /// <summary>
        /// QueryCancel is the one IComPropertyPage2 member left public, since no other interface
        /// here declares it. It returns a bool from the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool QueryCancel();

        #endregion

        #region IPropertyPageContext
        /// <summary>
        /// This read-only Priority is explicit because the public Priority has a setter and belongs
        /// to IComPropertyPage.
        /// </summary>
        extern int ESRI.ArcGIS.Framework.IPropertyPageContext.Priority { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// This Applies overload differs from the ISet one only by taking a VARIANT, which is why
        /// both can be public.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Applies([In, MarshalAs(UnmanagedType.Struct)] Object unkArray);
        /// <summary>
        /// Both the kind and the result cross as VARIANTs, so either may hold any COM-compatible
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern Object CreateCompatibleObject([In, MarshalAs(UnmanagedType.Struct)] Object kind);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void QueryObject([In, MarshalAs(UnmanagedType.Struct)] Object theObject);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetHelpFile([In] int controlID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetHelpId([In] int controlID);
        /// <summary>
        /// This is explicit for the same reason as the other Cancel members: the public Cancel
        /// already belongs to IComPropertyPage.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.Framework.IPropertyPageContext.Cancel();
        #endregion
    }
}
