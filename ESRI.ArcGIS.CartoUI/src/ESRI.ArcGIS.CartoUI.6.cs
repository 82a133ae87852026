/*
 * Exposes three creatable COM classes to .NET: a scale-text property page, a scale-text style
 * selector and a scale tracker. Each class is a ComImport shell, and its Guid attribute gives the
 * class identifier. Constructing one with new asks COM to create that object. Every member is
 * extern with no .NET body: the runtime forwards each call through the matching interface of the
 * live COM object. No state is kept on the .NET side, so titles, selected objects, styles and
 * tracker geometry stay inside the COM object between calls. A failing HRESULT from any forwarded
 * call reaches the caller as an exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.CartoUI
{
	/// <summary>
	/// ClassInterfaceType.None means no class interface is generated, so callers see only the
	/// listed interfaces. Several of those interfaces declare members with the same names, which is
	/// why some members below are written as explicit interface implementations.
	/// </summary>
	[Guid("59eeff10-fbec-11d1-878a-0000f8751720")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class ScaleTextPropertyPageClass : ScaleTextPropertyPage, ESRI.ArcGIS.Framework.IPropertyPage, ESRI.ArcGIS.Framework.IComPropertyPage2, ESRI.ArcGIS.Framework.IPropertyPageContext, ESRI.ArcGIS.Framework.IComPropertyPage
	{
		/// <summary>
		/// The site comes in as an IPropertyPageSite interface pointer and is passed unchanged to
		/// the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetPageSite([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Framework.IPropertyPageSite pPageSite);

		/// <summary>
		/// The parent window arrives as a remotable handle passed by reference. bModal is an int
		/// used as a COM boolean, so callers pass 0 or nonzero rather than a .NET bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Activate([In] [ComAliasName("ESRI.ArcGIS.Framework.wireHWND")] ref ESRI.ArcGIS.Framework._RemotableHandle hWndParent, [In] ref ESRI.ArcGIS.esriSystem.tagRECT pRect, [In] int bModal);

		/// <summary>
		/// Both parameterless Deactivate members for IComPropertyPage2 and IComPropertyPage are
		/// explicit, so this public one is the IPropertyPage member.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Deactivate();

		/// <summary>
		/// The COM object fills the page info struct, so the out parameter needs no initial value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetPageInfo(out ESRI.ArcGIS.Framework.tagPROPPAGEINFO pPageInfo);

		/// <summary>
		/// The count travels with an objects argument that is marshaled as a single IUnknown
		/// reference. This overload is separate from SetObjects(ISet) further down, which takes a
		/// set instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetObjects([In] uint cObjects, [In] [MarshalAs(UnmanagedType.IUnknown)] ref object ppUnk);

		/// <summary>
		/// nCmdShow is passed straight through as the window show command.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Show([In] uint nCmdShow);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Move([In] ref ESRI.ArcGIS.esriSystem.tagRECT pRect);

		/// <summary>
		/// Returns no value, so no dirty flag comes back from this call. A bool dirty state is read
		/// through get_IsPageDirty or the IsPageDirty properties below.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void IsPageDirty();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Apply();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Help([In] [MarshalAs(UnmanagedType.LPWStr)] string pszHelpDir);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void TranslateAccelerator([In] ref ESRI.ArcGIS.Framework.tagMSG pMsg);

		/// <summary>
		/// Title, Priority, Width, Height, PageSite, IsPageDirty, HelpFile and HelpContextID appear
		/// here as accessor methods marked SpecialName, and again below as explicit interface
		/// properties. Title strings are marshaled as BSTRs for each call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern void set_Title([In] [MarshalAs(UnmanagedType.BStr)] string Title);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[SpecialName]
		public virtual extern string get_Title();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern void set_Priority([In] int Priority);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern int get_Priority();

		/// <summary>
		/// Width and Height have only getters, so the page size is read from the COM object and
		/// can't be set from here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern int get_Width();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern int get_Height();

		/// <summary>
		/// The page site is write-only. A_1 is the parameter name as it stands.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern void set_PageSite([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Framework.IComPropertyPageSite A_1);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern bool get_IsPageDirty();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[SpecialName]
		public virtual extern string get_HelpFile();

		/// <summary>
		/// This getter takes the control ID as an argument, so the help context can differ per
		/// control; that is why it is a method and not a plain C# property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern int get_HelpContextID([In] int controlID);

		/// <summary>
		/// Differs from the three-argument Activate in both parameters and return type. The int
		/// result is an OLE_HANDLE.
		/// </summary>
		[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern int Activate();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage2.Deactivate();

		/// <summary>
		/// Applies has two overloads: this one takes an ISet, and the one further down takes a
		/// VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool Applies([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetObjects([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Show();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Hide();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage2.Apply();

		/// <summary>
		/// Cancel, Apply and Deactivate are declared for several interfaces. The public and
		/// explicit versions each forward through their own interface, so the call a caller makes
		/// depends on the reference type it holds.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Cancel();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool QueryCancel();

		/// <summary>
		/// IPropertyPageContext exposes Priority read-only, while IComPropertyPage and
		/// IComPropertyPage2 also allow setting it. The explicit forms keep these from clashing
		/// with the public get_Priority and set_Priority.
		/// </summary>
		extern int ESRI.ArcGIS.Framework.IPropertyPageContext.Priority
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		/// <summary>
		/// UnmanagedType.Struct marshals the argument as a VARIANT, so a .NET array or boxed value
		/// becomes the matching VARIANT type on the way in.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool Applies([In] [MarshalAs(UnmanagedType.Struct)] object unkArray);

		/// <summary>
		/// Both kind and the result are VARIANTs. The returned object is whatever .NET type the
		/// runtime maps the VARIANT to, so check its type before casting.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern object CreateCompatibleObject([In] [MarshalAs(UnmanagedType.Struct)] object kind);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void QueryObject([In] [MarshalAs(UnmanagedType.Struct)] object theObject);

		/// <summary>
		/// GetHelpFile and GetHelpId take a control ID, like get_HelpContextID, so each control can
		/// have its own help.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern string GetHelpFile([In] int controlID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern int GetHelpId([In] int controlID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		extern void ESRI.ArcGIS.Framework.IPropertyPageContext.Cancel();

		/// <summary>
		/// These explicit IComPropertyPage properties mirror the accessor methods above. They are
		/// reachable only after casting to IComPropertyPage.
		/// </summary>
		extern string ESRI.ArcGIS.Framework.IComPropertyPage.Title
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}

		extern int ESRI.ArcGIS.Framework.IComPropertyPage.Priority
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}

		extern int ESRI.ArcGIS.Framework.IComPropertyPage.Width
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		extern int ESRI.ArcGIS.Framework.IComPropertyPage.Height
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		/// <summary>
		/// PageSite has only a setter, so the site can't be read back through this interface.
		/// </summary>
		extern ESRI.ArcGIS.Framework.IComPropertyPageSite ESRI.ArcGIS.Framework.IComPropertyPage.PageSite
		{
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}

		extern bool ESRI.ArcGIS.Framework.IComPropertyPage.IsPageDirty
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		extern string ESRI.ArcGIS.Framework.IComPropertyPage.HelpFile
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		/// <summary>
		/// This is the parameterized help context getter for IComPropertyPage. It is declared as a
		/// method because a C# property can't take this argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		extern int ESRI.ArcGIS.Framework.IComPropertyPage.get_HelpContextID([In] int controlID);
		/// <summary>
		/// These IComPropertyPage2 properties use InternalCall without the Runtime code type, but
		/// like every other member here they are extern and have no .NET body.
		/// </summary>
		extern string ESRI.ArcGIS.Framework.IComPropertyPage2.Title {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
		extern int ESRI.ArcGIS.Framework.IComPropertyPage2.Priority {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
		extern int ESRI.ArcGIS.Framework.IComPropertyPage2.Width {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		extern int ESRI.ArcGIS.Framework.IComPropertyPage2.Height {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		extern ESRI.ArcGIS.Framework.IComPropertyPageSite ESRI.ArcGIS.Framework.IComPropertyPage2.PageSite {[MethodImpl(MethodImplOptions.InternalCall)] set;}
		extern bool ESRI.ArcGIS.Framework.IComPropertyPage2.IsPageDirty {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		extern string ESRI.ArcGIS.Framework.IComPropertyPage2.HelpFile {[MethodImpl(MethodImplOptions.InternalCall)] get;}

		/// <summary>
		/// The IComPropertyPage lifecycle members below can be called only through an
		/// IComPropertyPage reference. A call made through the class type binds to the public
		/// members instead.
		/// </summary>
		[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		extern int ESRI.ArcGIS.Framework.IComPropertyPage.Activate();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage.Deactivate();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		extern bool ESRI.ArcGIS.Framework.IComPropertyPage.Applies([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage.SetObjects([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage.Show();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage.Hide();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage.Apply();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage.Cancel();
	}
	/// <summary>
	/// ClassInterfaceType.None again, so the selector is used only through IStyleSelector and
	/// IComPropertySheetEvents.
	/// </summary>
	[Guid("a3408410-797f-11d2-87d4-0000f8751720")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class ScaleTextSelectorClass : ScaleTextSelector, ESRI.ArcGIS.Framework.IStyleSelector, ESRI.ArcGIS.SystemUI.IComPropertySheetEvents
	{
		/// <summary>
		/// The style can be any COM object, passed as IUnknown. The bool result is returned exactly
		/// as the COM object gives it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool AddStyle([In] [MarshalAs(UnmanagedType.IUnknown)] object Style);

		/// <summary>
		/// Index is passed unchanged. The style comes back as a plain object, so cast it to the
		/// interface you expect.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern object GetStyle([In] int Index);

		/// <summary>
		/// The parent window is passed as an OLE_HANDLE held in an int. The call returns a bool
		/// from the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool DoModal([In] [ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);

		/// <summary>
		/// OnApply is the IComPropertySheetEvents member. It takes no arguments and returns
		/// nothing, so any effect it has stays inside the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void OnApply();
	}
	/// <summary>
	/// Only IScaleTracker calls are forwarded here. The display, origin and geometries handed to
	/// the tracker are held by the COM object, not by this class.
	/// </summary>
	[Guid("2dc98f3a-38aa-11d3-9f3c-00c04f6bc979")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class ScaleTrackerClass : ScaleTracker, ESRI.ArcGIS.Display.IScaleTracker
	{
		/// <summary>
		/// The display is write-only here. A_1 is the parameter name as it stands.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern void set_Display([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IScreenDisplay A_1);

		/// <summary>
		/// The cursor comes back as an OLE_HANDLE held in an int.
		/// </summary>
		[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern int get_Cursor();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Refresh();

		/// <summary>
		/// OnMouseDown takes no arguments. During mouse handling, the only point passed in is the
		/// map point given to OnMouseMove.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void OnMouseDown();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void OnMouseMove([MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint mapPoint);

		/// <summary>
		/// OnMouseUp, OnKeyDown and Deactivate each return a bool from the COM object unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool OnMouseUp();

		/// <summary>
		/// keyCode is passed through as an int with no conversion.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool OnKeyDown([In] int keyCode);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool Deactivate();

		/// <summary>
		/// Origin is set and read through separate accessor methods. Anchor is the setter's
		/// parameter name as it stands.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern void set_Origin([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint Anchor);

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern ESRI.ArcGIS.Geometry.IPoint get_Origin();

		/// <summary>
		/// Geometries are handed over one at a time through AddGeometry. ClearGeometry takes no
		/// arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AddGeometry([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry Geometry);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void ClearGeometry();

		/// <summary>
		/// ScaleFactor has only a getter and returns a double from the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern double get_ScaleFactor();
	}
}
