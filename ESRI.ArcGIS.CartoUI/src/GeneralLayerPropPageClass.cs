/*
 * Wraps a COM property page for layers so managed hosts can drive it through several page
 * contracts: OLE IPropertyPage, IPropertyPageContext, IComPropertyPage and IComPropertyPage2.
 * Every member is an extern marked InternalCall, so the runtime forwards each call to the COM
 * object created from the class GUID and no logic runs here. Where two interfaces share a member
 * name, one version is public and the others are explicit. A call on a class reference therefore
 * reaches only the public one, and the others need a cast to their interface. Window handles,
 * rectangles and messages cross as Win32 structures, and strings cross as BSTRs or wide strings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.CartoUI
{

    /// <summary>
    /// The general property page for layers.
    /// </summary>
    [
        Guid("49C65517-D260-11D2-9F48-00C04F8ED21A"),
        ClassInterface(ClassInterfaceType.None)
    ]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class GeneralLayerPropPageClass : GeneralLayerPropPage, IPropertyPage,
        IPropertyPageContext, IComPropertyPage2, IComPropertyPage
    {
        #region IPropertyPage

        /// <summary>
        /// Under the standard OLE property-page contract, the frame hands over its site here before
        /// it activates the page. The page can then report state changes back to the frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPageSite([MarshalAs(UnmanagedType.Interface), In] IPropertyPageSite pPageSite);

		/// <summary>
		/// This Activate overload belongs to IPropertyPage and creates the page in the parent
		/// window inside pRect. bModal is a BOOL passed as an int, where any nonzero value means
		/// modal. The parameterless Activate further down is the IComPropertyPage2 version.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Activate([ComAliasName("ESRI.ArcGIS.Framework.wireHWND"), In] ref _RemotableHandle hWndParent, [In] ref tagRECT pRect, [In] int bModal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Deactivate();

		/// <summary>
		/// GetPageInfo fills a tagPROPPAGEINFO through an out parameter, so the caller passes no
		/// initialized value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPageInfo(out tagPROPPAGEINFO pPageInfo);

		/// <summary>
		/// cObjects tells the page how many objects come through ppUnk, marshalled as IUnknown. The
		/// ISet overload further down is the IComPropertyPage2 way of handing over objects.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetObjects([In] uint cObjects, [MarshalAs(UnmanagedType.IUnknown), In] ref object ppUnk);

		/// <summary>
		/// Show takes a Win32 show command and Move takes a new rectangle. Both act on a page that
		/// Activate has already created.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Show([In] uint nCmdShow);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Move([In] ref tagRECT pRect);


		/// <summary>
		/// This IsPageDirty returns void, unlike the bool IsPageDirty properties of the
		/// IComPropertyPage interfaces. It is the one a call on a class reference reaches.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsPageDirty();

		/// <summary>
		/// The public Apply is the IPropertyPage one. The IComPropertyPage and IComPropertyPage2
		/// versions are explicit and need a cast to their interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Apply();

		/// <summary>
		/// pszHelpDir crosses as a null-terminated wide string (LPWStr), not as a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Help([MarshalAs(UnmanagedType.LPWStr), In] string pszHelpDir);

		/// <summary>
		/// TranslateAccelerator takes a Win32 message structure by reference, so the page sees
		/// keyboard messages from the frame's message loop.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void TranslateAccelerator([In] ref tagMSG pMsg);
        #endregion

        #region "IPropertyPageContext"
        /// <summary>
        /// This Applies takes a VARIANT, and the IComPropertyPage2 overload takes an ISet. Both are
        /// public and differ only by parameter type, so an argument typed as ISet selects the ISet
        /// version at compile time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Applies([MarshalAs(UnmanagedType.Struct), In]object unkArray);

        /// <summary>
        /// CreateCompatibleObject and QueryObject both exchange VARIANTs, so the wrapper puts no
        /// type rule on kind or theObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object CreateCompatibleObject([MarshalAs(UnmanagedType.Struct), In]object kind);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void QueryObject([MarshalAs(UnmanagedType.Struct), In]object theObject);

        /// <summary>
        /// GetHelpFile and GetHelpId look up help per control ID. The IComPropertyPage interfaces
        /// offer the same lookup through HelpFile and get_HelpContextID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetHelpFile([In]int controlID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetHelpId([In]int controlID);

        /// <summary>
        /// This public Cancel is the IPropertyPageContext one. The Cancel members of
        /// IComPropertyPage and IComPropertyPage2 are explicit.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Cancel();

        #endregion

        #region "IComPropertyPage2"

        /// <summary>
        /// Sets title.
        /// </summary>
        /// <value></value>
        public virtual extern string Title { [MethodImpl(MethodImplOptions.InternalCall)]
        [param: MarshalAs(UnmanagedType.BStr), In]
        set; [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; }
        /// <summary>
        /// Sets priority.
        /// </summary>
        /// <value></value>
        public virtual extern int Priority { 
			// This public Priority, with its setter and getter, is the IComPropertyPage2 version.
			// The IComPropertyPage Priority further down is explicit, so only an interface
			// reference reaches it.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
			[MethodImpl(MethodImplOptions.InternalCall)]
			get; }
        /// <summary>
        /// Gets width.
        /// </summary>
        /// <value></value>
        public virtual extern int Width { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Gets height.
        /// </summary>
        /// <value></value>
        public virtual extern int Height { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Sets page site.
        /// </summary>
        /// <value></value>
        public virtual extern IComPropertyPageSite PageSite { [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In, MarshalAs(UnmanagedType.Interface)]
        set; }
        /// <summary>
        /// Determines whether page is dirty.
        /// </summary>
        /// <value><c>true</c> if page is dirty; otherwise, <c>false</c>.</value>
        extern bool IComPropertyPage2.IsPageDirty { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Gets help file.
        /// </summary>
        /// <value></value>
        public virtual extern string HelpFile { [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; }
        /// <summary>
        /// Gets the help context ID.
        /// </summary>
        /// <param name="controlID">The control ID.</param>
        /// <value></value>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_HelpContextID([In]int controlID);
        /// <summary>
        /// Activates this instance.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        public virtual extern int Activate();
        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IComPropertyPage2.Deactivate();
        /// <summary>
        /// Determines whether the specified objects applies.
        /// </summary>
        /// <param name="objects">The objects.</param>
        /// <returns>
        /// 	<c>true</c> if the specified objects applies; otherwise, <c>false</c>.
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Applies([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);
        /// <summary>
        /// Sets the objects.
        /// </summary>
        /// <param name="objects">The objects.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetObjects([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);
        /// <summary>
        /// Shows this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Show();
        /// <summary>
        /// Hides this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Hide();
        /// <summary>
        /// Applies this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IComPropertyPage2.Apply();
        /// <summary>
        /// Cancels this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IComPropertyPage2.Cancel();
        /// <summary>
        /// Handles the query cancel.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool QueryCancel();
        #endregion

        #region "IComPropertyPage"

        /// <summary>
        /// Every IComPropertyPage member from here on is an explicit implementation, reachable only
        /// through an IComPropertyPage reference. The public members above with the same names
        /// serve IComPropertyPage2.
        /// </summary>
        extern string IComPropertyPage.Title
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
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

        /// <summary>
        /// Width and Height are read-only on both IComPropertyPage interfaces, so the page reports
        /// its own size and callers cannot set it.
        /// </summary>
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

        /// <summary>
        /// PageSite has only a setter, so a site handed in cannot be read back through this
        /// wrapper.
        /// </summary>
        extern IComPropertyPageSite IComPropertyPage.PageSite
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Unlike the void IsPageDirty of IPropertyPage, this one returns a bool.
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
        /// Returns a handle as an int under the OLE_HANDLE alias. The alias records the type only,
        /// and the value stays a raw number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        extern int IComPropertyPage.Activate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IComPropertyPage.Deactivate();

        /// <summary>
        /// Applies and SetObjects take the objects as an ISet, the same signature as the public
        /// IComPropertyPage2 members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IComPropertyPage.Applies([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IComPropertyPage.SetObjects([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IComPropertyPage.Show();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IComPropertyPage.Hide();

        /// <summary>
        /// A caller must cast to IComPropertyPage to reach this Apply; a plain Apply call on the
        /// class runs the IPropertyPage version.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IComPropertyPage.Apply();

        /// <summary>
        /// Likewise, a plain Cancel call on the class runs the IPropertyPageContext version, not
        /// this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IComPropertyPage.Cancel();

        #endregion
    }
}
