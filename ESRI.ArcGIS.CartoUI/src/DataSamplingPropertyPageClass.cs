/*
 * Wraps a creatable COM property page so managed code can create it with new and drive it through
 * the IPropertyPage, IComPropertyPage, IComPropertyPage2 and IPropertyPageContext contracts. Every
 * member is an extern InternalCall with no managed body. The runtime forwards each call to the
 * underlying COM object, marshals arguments as the attributes state, and turns a failing HRESULT
 * into an exception. A host gives the page its site and the objects to edit, activates and shows
 * it, then applies or cancels it. Any state kept between those calls lives in the COM object.
 */
namespace ESRI.ArcGIS.CartoUI
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// ComImport with this Guid makes new instantiate the registered COM class.
	/// ClassInterfaceType.None exposes no class interface, so callers reach members only through
	/// the listed interfaces or the public members below.
	/// </summary>
	[
		ComImport,
		Guid("5A51E1DF-2DAF-11D3-9F52-00C04F6BC709"),
		ClassInterface(ClassInterfaceType.None), 
		TypeLibType(TypeLibTypeFlags.FCanCreate)
	]
	public class DataSamplingPropertyPageClass : 
		ESRI.ArcGIS.CartoUI.DataSamplingPropertyPage, 
		ESRI.ArcGIS.Framework.IPropertyPage, 
		ESRI.ArcGIS.Framework.IComPropertyPage2, 
		ESRI.ArcGIS.Framework.IPropertyPageContext, 
		ESRI.ArcGIS.Framework.IComPropertyPage
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPageSite(
			[In, MarshalAs(UnmanagedType.Interface)] 
			ESRI.ArcGIS.Framework.IPropertyPageSite pPageSite);
		
		/// <summary>
		/// Both structs go by reference, and bModal is a 32-bit integer flag rather than a bool, so
		/// callers pass 0 or nonzero.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Activate(
			[In, ComAliasName("ESRI.ArcGIS.Framework.wireHWND")] 
			ref ESRI.ArcGIS.Framework._RemotableHandle hWndParent, 
			[In] 
			ref ESRI.ArcGIS.esriSystem.tagRECT pRect, 
			[In] 
			int bModal);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Deactivate();
		
		/// <summary>
		/// The parameter is out, so the caller's struct does not need to be initialized before the
		/// call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPageInfo(
			out ESRI.ArcGIS.Framework.tagPROPPAGEINFO pPageInfo);
		
		/// <summary>
		/// Takes a count plus one object passed by reference and marshaled as IUnknown; the
		/// overload taking an ISet further down is a separate member.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetObjects(
			[In] uint cObjects, 
			[In, MarshalAs(UnmanagedType.IUnknown)] 
			ref object ppUnk);
		
		/// <summary>
		/// Takes a Windows show-command value; the parameterless Show further down is a different
		/// member.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Show(
			[In] uint nCmdShow);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Move(
			[In] 
			ref ESRI.ArcGIS.esriSystem.tagRECT pRect);
		
		/// <summary>
		/// Unlike get_IsPageDirty below, this form returns nothing to the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsPageDirty();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Apply();
		
		/// <summary>
		/// The help directory is marshaled as a null-terminated UTF-16 string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Help(
			[In, MarshalAs(UnmanagedType.LPWStr)] 
			string pszHelpDir);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void TranslateAccelerator(
			[In] 
			ref ESRI.ArcGIS.Framework.tagMSG pMsg);

		/// <summary>
		/// These are plain SpecialName accessor methods, callable on the class itself. The Title
		/// properties of IComPropertyPage and IComPropertyPage2 further down are explicit
		/// implementations that only those interface types reach. Strings cross as BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		public virtual extern void set_Title
		(
			[In, MarshalAs(UnmanagedType.BStr)]
			string Title
		);

		[MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_Title();

		[MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		public virtual extern void set_Priority
		(
			[In]
			int Priority
		);

		[MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		public virtual extern int get_Priority();

		[MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		public virtual extern int get_Width();

		[MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		public virtual extern int get_Height();

		/// <summary>
		/// The site can only be written; the class offers no matching getter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		public virtual extern void set_PageSite
		(
			[In, MarshalAs(UnmanagedType.Interface)]
			ESRI.ArcGIS.Framework.IComPropertyPageSite A_1
		);

		[MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		public virtual extern bool get_IsPageDirty();

		[MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_HelpFile();

		/// <summary>
		/// C# allows no parameterized property other than an indexer, so this parameterized COM
		/// property getter appears as a method taking the control id.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		public virtual extern int get_HelpContextID
		(
			[In]
			int controlID
		);

		/// <summary>
		/// This parameterless overload returns an OLE_HANDLE-aliased int and differs from the
		/// three-argument Activate above only by signature. IComPropertyPage's Activate near the
		/// end is a separate explicit member.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
		public virtual extern int Activate();

		/// <summary>
		/// This member is explicit, so calling Deactivate on a variable of the class type reaches
		/// the public Deactivate above; only an IComPropertyPage2 reference reaches this one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage2.Deactivate();
		
		/// <summary>
		/// Takes the candidate objects as an ISet and returns a bool; the overload taking a
		/// VARIANT-marshaled object further down is a separate member.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Applies(
			[In, MarshalAs(UnmanagedType.Interface)]
			ESRI.ArcGIS.esriSystem.ISet objects);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetObjects(
			[In, MarshalAs(UnmanagedType.Interface)] 
			ESRI.ArcGIS.esriSystem.ISet objects);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Show();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Hide();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage2.Apply();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Cancel();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool QueryCancel();

		/// <summary>
		/// Read-only here; setters exist only on the IComPropertyPage and IComPropertyPage2
		/// Priority properties and on the public set_Priority method.
		/// </summary>
		extern int ESRI.ArcGIS.Framework.IPropertyPageContext.Priority
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// UnmanagedType.Struct marshals the argument as a VARIANT, so any variant-compatible
		/// value, an array included, can be passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Applies(
			[In, MarshalAs(UnmanagedType.Struct)]
			System.Object unkArray
		);

		/// <summary>
		/// Both kind and the returned object cross as VARIANTs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object CreateCompatibleObject(
			[In, MarshalAs(UnmanagedType.Struct)]
			System.Object kind
		);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void QueryObject(
			[In, MarshalAs(UnmanagedType.Struct)]
			System.Object theObject
		);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetHelpFile(
			[In]
			int controlID
		);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetHelpId(
			[In]
			int controlID
		);

		/// <summary>
		/// Only an IPropertyPageContext reference reaches this member; it is separate from the
		/// public Cancel.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IPropertyPageContext.Cancel();

		extern string ESRI.ArcGIS.Framework.IComPropertyPage.Title
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		extern int ESRI.ArcGIS.Framework.IComPropertyPage.Priority
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		extern int ESRI.ArcGIS.Framework.IComPropertyPage.Width
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		extern int ESRI.ArcGIS.Framework.IComPropertyPage.Height
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// There is no getter, so the site set here cannot be read back through this interface.
		/// </summary>
		extern ESRI.ArcGIS.Framework.IComPropertyPageSite ESRI.ArcGIS.Framework.IComPropertyPage.PageSite
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		extern bool ESRI.ArcGIS.Framework.IComPropertyPage.IsPageDirty
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		extern string ESRI.ArcGIS.Framework.IComPropertyPage.HelpFile
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// This is the same parameterized getter as get_HelpContextID above, but explicit, so only
		/// an IComPropertyPage reference reaches it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		extern int ESRI.ArcGIS.Framework.IComPropertyPage.get_HelpContextID(
			[In]
			int controlID);
		/// <summary>
		/// The IComPropertyPage2 properties mirror the IComPropertyPage ones but are separate
		/// explicit members, so the one that runs depends on the interface type the caller holds.
		/// </summary>
		extern string ESRI.ArcGIS.Framework.IComPropertyPage2.Title {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
		extern int ESRI.ArcGIS.Framework.IComPropertyPage2.Priority {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
		extern int ESRI.ArcGIS.Framework.IComPropertyPage2.Width {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		extern int ESRI.ArcGIS.Framework.IComPropertyPage2.Height {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		extern ESRI.ArcGIS.Framework.IComPropertyPageSite ESRI.ArcGIS.Framework.IComPropertyPage2.PageSite {[MethodImpl(MethodImplOptions.InternalCall)] set;}
		extern bool ESRI.ArcGIS.Framework.IComPropertyPage2.IsPageDirty {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		extern string ESRI.ArcGIS.Framework.IComPropertyPage2.HelpFile {[MethodImpl(MethodImplOptions.InternalCall)] get;}

		/// <summary>
		/// IComPropertyPage's own Activate through Cancel are all explicit, so calls through that
		/// interface use these members rather than the public ones above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
		extern int ESRI.ArcGIS.Framework.IComPropertyPage.Activate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage.Deactivate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern bool ESRI.ArcGIS.Framework.IComPropertyPage.Applies(
			[In, MarshalAs(UnmanagedType.Interface)]
			ESRI.ArcGIS.esriSystem.ISet objects);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage.SetObjects(
			[In, MarshalAs(UnmanagedType.Interface)]
			ESRI.ArcGIS.esriSystem.ISet objects);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage.Show();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage.Hide();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage.Apply();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage.Cancel();
	}
}
