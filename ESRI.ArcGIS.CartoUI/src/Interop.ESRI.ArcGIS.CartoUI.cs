/*
 * Declares the managed .NET faces of COM components: one creatable class for a legend-item
 * property page, and interfaces for reading objects from a file and turning them into map, layout,
 * symbol, geometry and layer objects. Every member is an extern stub, so the runtime forwards each
 * call to the COM object and turns failed HRESULTs into exceptions. On the converter, ReadObjects
 * takes a file path, NextObject and Reset walk the objects it holds, and the Query and Convert
 * methods take IAVObject values it returns. The two importers and the dialog interface take an
 * IAVObject and the converter, or a window handle.
 */
namespace ESRI.ArcGIS.CartoUI {
	using ESRI.ArcGIS.Framework;
	using ESRI.ArcGIS.esriSystem;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Windows.Forms;
	using ESRI.ArcGIS.Carto;
	using ESRI.ArcGIS.Display;
	using ESRI.ArcGIS.Geodatabase;
	using ESRI.ArcGIS.Geometry;
	using ESRI.ArcGIS.SystemUI;
	/// <summary>
	/// HorizontalLegendItemPropertyPage Class
	/// </summary>
	[Guid("c734d618-7a46-11d2-87d5-0000f8751720")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport()]
	public class HorizontalLegendItemPropertyPageClass : HorizontalLegendItemPropertyPage, IPropertyPage, IComPropertyPage2, 
		IPropertyPageContext, IComPropertyPage {
		/// <summary>
		/// No member of this class has a managed body; each InternalCall stub is routed by the
		/// runtime to the COM object behind the class. Public virtual members implicitly fill the
		/// slots of every listed interface with a matching signature. Where two interfaces need the
		/// same name with different shapes, explicit implementations further down take that
		/// interface's slot. This overload returns a window handle as a 32-bit int under the
		/// OLE_HANDLE alias.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
		public virtual extern int Activate ();
		/// <summary>
		/// The objects arrive as an ISet COM interface. The page itself decides whether it can edit
		/// them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Applies ([In][MarshalAs(UnmanagedType.Interface)] ISet objects);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetObjects ([In][MarshalAs(UnmanagedType.Interface)] ISet objects);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Show ();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Hide ();
		/// <summary>
		/// The void Cancel here fills IComPropertyPage2's slot. IPropertyPageContext and
		/// IComPropertyPage get their own explicit Cancel below, so a call through those interfaces
		/// does not reach this member.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Cancel ();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool QueryCancel ();
		/// <summary>
		/// This overload differs from the ISet version only in taking a VARIANT, marshaled from
		/// whatever object the caller passes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Applies ([In][MarshalAs(UnmanagedType.Struct)] object unkArray);
		/// <summary>
		/// Both the kind argument and the result cross as VARIANTs, so the caller must cast the
		/// returned object to the type it expects.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object CreateCompatibleObject ([In][MarshalAs(UnmanagedType.Struct)] object kind);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void QueryObject ([In][MarshalAs(UnmanagedType.Struct)] object theObject);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetHelpFile ([In]int controlID);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetHelpId ([In]int controlID);
		/// <summary>
		/// IPropertyPageContext exposes Priority read-only. IComPropertyPage below gives it a
		/// setter through set_Priority.
		/// </summary>
		extern int IPropertyPageContext.Priority {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IPropertyPageContext.Cancel ();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPageSite ([In][MarshalAs(UnmanagedType.Interface)] IPropertyPageSite pPageSite);
		/// <summary>
		/// This Activate overload takes a parent window, a rectangle and an int used as a flag,
		/// which is the shape the OLE property-page interface expects. The rectangle and handle are
		/// passed by reference because the native signature takes pointers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Activate ([In][ComAliasName("ESRI.ArcGIS.Framework.wireHWND")]ref _RemotableHandle hWndParent, [In]ref tagRECT pRect, 
			[In]int bModal);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Deactivate ();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPageInfo (out tagPROPPAGEINFO pPageInfo);
		/// <summary>
		/// cObjects gives the count the native side reads. ppUnk is marshaled as a reference to one
		/// IUnknown pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetObjects ([In]uint cObjects, [In][MarshalAs(UnmanagedType.IUnknown)]ref object ppUnk);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Show ([In]uint nCmdShow);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Move ([In]ref tagRECT pRect);
		/// <summary>
		/// The native result comes back only as an HRESULT, so a failure status surfaces as an
		/// exception rather than a return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsPageDirty ();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Apply ();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Help ([In][MarshalAs(UnmanagedType.LPWStr)]string pszHelpDir);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void TranslateAccelerator ([In]ref tagMSG pMsg);
		/// <summary>
		/// These get_/set_ methods can be called directly. The explicit Title, Priority, Width,
		/// Height, PageSite, IsPageDirty and HelpFile properties below map the same COM slots to
		/// property syntax when the object is used through an interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Title ([In][MarshalAs(UnmanagedType.BStr)]string Title);
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern string get_Title ();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Priority ([In]int Priority);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_Priority ();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_Width ();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_Height ();
		/// <summary>
		/// PageSite is write-only on both IComPropertyPage interfaces, so the site can be set but
		/// never read back through them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_PageSite ([In][MarshalAs(UnmanagedType.Interface)] IComPropertyPageSite A_1);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_IsPageDirty ();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_HelpFile ();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_HelpContextID ([In]int controlID);
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IComPropertyPage2.Deactivate ();
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IComPropertyPage2.Apply ();
		/// <summary>
		/// This explicit property hides Title from code holding the class type. Only a reference
		/// typed as IComPropertyPage sees it, and both accessors marshal the value as a BSTR.
		/// </summary>
		extern string IComPropertyPage.Title {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		extern int IComPropertyPage.Priority {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		extern int IComPropertyPage.Width {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		extern int IComPropertyPage.Height {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		extern IComPropertyPageSite IComPropertyPage.PageSite {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}
		extern bool IComPropertyPage.IsPageDirty {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		extern string IComPropertyPage.HelpFile {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern int IComPropertyPage.get_HelpContextID ([In]int controlID);
		/// <summary>
		/// IComPropertyPage2 repeats the IComPropertyPage members, so each one needs its own
		/// explicit declaration even where the shape matches.
		/// </summary>
		extern string IComPropertyPage2.Title {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
		extern int IComPropertyPage2.Priority {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
		extern int IComPropertyPage2.Width {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		extern int IComPropertyPage2.Height {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		extern IComPropertyPageSite IComPropertyPage2.PageSite {[MethodImpl(MethodImplOptions.InternalCall)] set;}
		extern bool IComPropertyPage2.IsPageDirty {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		extern string IComPropertyPage2.HelpFile {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		/// <summary>
		/// This explicit Activate and the lifecycle methods after it cover IComPropertyPage.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
		extern int IComPropertyPage.Activate ();
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IComPropertyPage.Deactivate ();
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern bool IComPropertyPage.Applies ([In][MarshalAs(UnmanagedType.Interface)] ISet objects);
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IComPropertyPage.SetObjects ([In][MarshalAs(UnmanagedType.Interface)] ISet objects);
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IComPropertyPage.Show ();
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IComPropertyPage.Hide ();
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IComPropertyPage.Apply ();
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IComPropertyPage.Cancel ();
	}
}
namespace ESRI.ArcGIS.CartoUI {
	using ESRI.ArcGIS.Framework;
	using ESRI.ArcGIS.esriSystem;
	using System;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Windows.Forms;
	using ESRI.ArcGIS.Carto;
	using ESRI.ArcGIS.Display;
	using ESRI.ArcGIS.Geodatabase;
	using ESRI.ArcGIS.Geometry;
	using ESRI.ArcGIS.SystemUI;
	/// <summary>
	/// Because the interface derives only from IUnknown, calls are bound by vtable position.
	/// Adding, removing or reordering members shifts every later slot and sends calls to the wrong
	/// native method.
	/// </summary>
	[Guid("049eadd1-dd95-11d3-9fd4-00c04f6bc78e")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport()]
	public interface IAVObject {
		/// <summary>
		/// Properties are added as IProperty objects but read back as strings by name, so callers
		/// get text whatever the stored value is.
		/// </summary>
		void AddProperty ([In][MarshalAs(UnmanagedType.Interface)]IProperty prop);
		[return: MarshalAs(UnmanagedType.BStr)]
		string QueryPropertyValue ([In][MarshalAs(UnmanagedType.BStr)]string propertyName);
		void ClearProperties ();
	}
}
namespace ESRI.ArcGIS.CartoUI {
	using ESRI.ArcGIS.Framework;
	using ESRI.ArcGIS.esriSystem;
	using System;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Windows.Forms;
	using ESRI.ArcGIS.Carto;
	using ESRI.ArcGIS.Display;
	using ESRI.ArcGIS.Geodatabase;
	using ESRI.ArcGIS.Geometry;
	using ESRI.ArcGIS.SystemUI;
	[Guid("049eadd3-dd95-11d3-9fd4-00c04f6bc78e")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport()]
	public interface IAVObjectConverter {
		/// <summary>
		/// The path crosses as a BSTR. The objects loaded from it become what NextObject and Reset
		/// walk.
		/// </summary>
		void ReadObjects ([In][MarshalAs(UnmanagedType.BStr)]string filePath);
		[return: MarshalAs(UnmanagedType.Interface)]
		IAVObject NextObject ();
		void Reset ();
		/// <summary>
		/// The named view or layout is written into the IMap or IPageLayout the caller supplies,
		/// not into a new object.
		/// </summary>
		void ImportView ([In][MarshalAs(UnmanagedType.BStr)]string viewName, [In][MarshalAs(UnmanagedType.Interface)]IMap pMap);
		void ImportLayout ([In][MarshalAs(UnmanagedType.BStr)]string layoutName, [In][MarshalAs(UnmanagedType.Interface)]IPageLayout pLayout);
		/// <summary>
		/// This looks up a property of an object as another IAVObject. QueryPropertyValue on
		/// IAVObject instead yields plain text.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IAVObject QueryObjectProperty ([In][MarshalAs(UnmanagedType.Interface)]IAVObject obj, [In][MarshalAs(UnmanagedType.BStr)]string propertyName);
		[return: MarshalAs(UnmanagedType.Interface)]
		IAVObject QueryObjectByID ([In]int objID);
		/// <summary>
		/// These theme-level calls pair an IAVObject with ArcGIS layer types: one yields a feature
		/// class, one applies symbology to an existing feature layer, and one builds a feature
		/// renderer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IFeatureClass QueryFeatureClass ([In][MarshalAs(UnmanagedType.Interface)]IAVObject fThemeObject);
		void SetFeatureSymbology ([In][MarshalAs(UnmanagedType.Interface)]IAVObject themeObject, [In][MarshalAs(UnmanagedType.Interface)]IFeatureLayer flayer);
		[return: MarshalAs(UnmanagedType.Interface)]
		IFeatureRenderer ConvertLegend ([In][MarshalAs(UnmanagedType.Interface)]IAVObject legendObject);
		[return: MarshalAs(UnmanagedType.Interface)]
		ISymbol ConvertSymbol ([In][MarshalAs(UnmanagedType.Interface)]IAVObject symbolObj);
		[return: MarshalAs(UnmanagedType.Interface)]
		IColor ConvertColor ([In][MarshalAs(UnmanagedType.Interface)]IAVObject colorObject);
		[return: MarshalAs(UnmanagedType.Interface)]
		[return: ComAliasName("stdole.IFontDisp")]
		stdole.IFontDisp ConvertFont ([In][MarshalAs(UnmanagedType.Interface)]IAVObject fontObject);
		/// <summary>
		/// xOrigin and yOrigin are doubles handed through unchanged with each element, bounds and
		/// geometry call. pass is a 16-bit short, so callers must keep it within short range. New
		/// elements are given an IGraphicsContainer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IElement ConvertElement ([In][MarshalAs(UnmanagedType.Interface)]IAVObject graphicObject, [In]double xOrigin, [In]double yOrigin,
			[In]short pass, [In][MarshalAs(UnmanagedType.Interface)]IGraphicsContainer gContainer);
		[return: MarshalAs(UnmanagedType.Interface)]
		IEnvelope ConvertBounds ([In][MarshalAs(UnmanagedType.Interface)]IAVObject rectObject, [In]double xOrigin, [In]double yOrigin);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGeometry ConvertGeometry ([In][MarshalAs(UnmanagedType.Interface)]IAVObject shapeObject, [In]double xOrigin, [In]double yOrigin);
		/// <summary>
		/// Spatial reference, view connection and geometry calls all return ArcGIS interfaces,
		/// which callers must cast to concrete types themselves.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ISpatialReference ConvertProjection ([In][MarshalAs(UnmanagedType.Interface)]IAVObject projectionObj);
		[return: MarshalAs(UnmanagedType.Interface)]
		IMap ConnectToView ([In][MarshalAs(UnmanagedType.Interface)]IAVObject viewObject);
	}
}
namespace ESRI.ArcGIS.CartoUI {
	using ESRI.ArcGIS.Framework;
	using ESRI.ArcGIS.esriSystem;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Windows.Forms;
	using ESRI.ArcGIS.Carto;
	using ESRI.ArcGIS.Display;
	using ESRI.ArcGIS.Geodatabase;
	using ESRI.ArcGIS.Geometry;
	using ESRI.ArcGIS.SystemUI;
	[Guid("56bbc8a3-e583-11d3-9fd8-00c04f6bc78e")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport()]
	public interface IAVFSrcImporter {
		/// <summary>
		/// IndexerName makes this read-only C# indexer appear to other languages as a property
		/// named CanImport. C# callers write importer[obj, converter] to ask whether Import should
		/// be tried.
		/// </summary>
		[IndexerName("CanImport")]
		[DispId(1610678272)]
		bool this [[In][MarshalAs(UnmanagedType.Interface)]IAVObject fsrcObj, [In][MarshalAs(UnmanagedType.Interface)]IAVObjectConverter pConverter] {get;}
		/// <summary>
		/// The converter is passed along with the object, so the importer can use its Convert and
		/// Query methods while building the feature class.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IFeatureClass Import ([In][MarshalAs(UnmanagedType.Interface)]IAVObject fsrcObj, [In][MarshalAs(UnmanagedType.Interface)]IAVObjectConverter pConverter);
	}
}
namespace ESRI.ArcGIS.CartoUI {
	using ESRI.ArcGIS.Framework;
	using ESRI.ArcGIS.esriSystem;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Windows.Forms;
	using ESRI.ArcGIS.Carto;
	using ESRI.ArcGIS.Display;
	using ESRI.ArcGIS.Geodatabase;
	using ESRI.ArcGIS.Geometry;
	using ESRI.ArcGIS.SystemUI;
	[Guid("56bbc8a2-e583-11d3-9fd8-00c04f6bc78e")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport()]
	public interface IAVThemeImporter {
		/// <summary>
		/// The indexer works as on the feature-source importer but receives a theme object, and
		/// Import returns an ILayer rather than a feature class.
		/// </summary>
		[IndexerName("CanImport")]
		[DispId(1610678272)]
		bool this [[In][MarshalAs(UnmanagedType.Interface)]IAVObject themeObject, [In][MarshalAs(UnmanagedType.Interface)]IAVObjectConverter pConverter] {get;}
		[return: MarshalAs(UnmanagedType.Interface)]
		ILayer Import ([In][MarshalAs(UnmanagedType.Interface)]IAVObject themeObject, [In][MarshalAs(UnmanagedType.Interface)]IAVObjectConverter pConverter);
	}
}
namespace ESRI.ArcGIS.CartoUI {
	using ESRI.ArcGIS.Framework;
	using ESRI.ArcGIS.esriSystem;
	using System;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Windows.Forms;
	using ESRI.ArcGIS.Carto;
	using ESRI.ArcGIS.Display;
	using ESRI.ArcGIS.Geodatabase;
	using ESRI.ArcGIS.Geometry;
	using ESRI.ArcGIS.SystemUI;
	using ESRI.ArcGIS.CatalogUI;
	[Guid("66a13af5-8396-49c7-ae45-255738059b42")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport()]
	public interface IAdvancedDrawingDialog {
		/// <summary>
		/// The parent window handle is passed as a 32-bit int under the OLE_HANDLE alias. The bool
		/// result is the dialog's outcome as the COM object reports it.
		/// </summary>
		bool DoModal ([In][ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]int parentHWnd);
	}
}
