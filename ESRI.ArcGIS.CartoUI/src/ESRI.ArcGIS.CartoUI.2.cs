namespace ESRI.ArcGIS.CartoUI
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System;
	using ESRI.ArcGIS.esriSystem;
	using ESRI.ArcGIS.Carto;
	using ESRI.ArcGIS.Framework;
	using ESRI.ArcGIS.Display;
	using ESRI.ArcGIS.Geodatabase;
	using ESRI.ArcGIS.Geometry;
	using ESRI.ArcGIS.SystemUI;
	using stdole;
	
	
	/// <summary>
	/// The CovAnnoLevelPropertyPage object.
	/// </summary>
	[TypeLibType(((short)(2)))]
	[Guid("891F081A-DD5D-11D2-9F49-00C04F6BC78E")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport()]
	public class CovAnnoLevelPropertyPageClass : CovAnnoLevelPropertyPage, ESRI.ArcGIS.Framework.IPropertyPage, ESRI.ArcGIS.Framework.IPropertyPageContext, ESRI.ArcGIS.Framework.IComPropertyPage2, ESRI.ArcGIS.Framework.IComPropertyPage
	{
        /// <summary>
        ///Specifies the IPropertyPageSite interface of the property page frame.
        /// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPageSite([In()] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Framework.IPropertyPageSite pPageSite);

        /// <summary>
        ///Activates the property page.
        /// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Activate([In()] [ComAliasName("ESRI.ArcGIS.Framework.wireHWND")] ref ESRI.ArcGIS.Framework._RemotableHandle hWndParent, [In()] ref ESRI.ArcGIS.esriSystem.tagRECT pRect, [In()] int bModal);

        /// <summary>
        ///Deactivates the property page.
        /// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Deactivate();

        /// <summary>
        ///Provides parameters of the property page to the object calling this interface.
        /// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPageInfo(out ESRI.ArcGIS.Framework.tagPROPPAGEINFO pPageInfo);

        /// <summary>
        ///Passes the objects to the property page.
        /// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetObjects([In()] uint cObjects, [In()] [MarshalAs(UnmanagedType.IUnknown)] ref object ppUnk);

        /// <summary>
        ///Displays the property page.
        /// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Show([In()] uint nCmdShow);

        /// <summary>
        ///Changes the size of the property page.
        /// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Move([In()] ref ESRI.ArcGIS.esriSystem.tagRECT pRect);

        /// <summary>
        ///Checks if the property page has been modified.
        /// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsPageDirty();

        /// <summary>
        ///Tells the property page to apply the changes.
        /// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Apply();

        /// <summary>
        ///Shows the help of the property page.
        /// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Help([In()] [MarshalAs(UnmanagedType.LPWStr)] string pszHelpDir);

        /// <summary>
        ///Allows the property page to translate keyboard accelerator characters.
        /// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void TranslateAccelerator([In()] ref ESRI.ArcGIS.Framework.tagMSG pMsg);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual int get_Priority();
		
        /// <summary>
        ///Checks whether the objects can be passed to the property page.
        /// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Applies([In()] [MarshalAs(UnmanagedType.Struct)] object unkArray);
		
        /// <summary>
         ///Creates an object compatible with the property page.
        /// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object CreateCompatibleObject([In()] [MarshalAs(UnmanagedType.Struct)] object kind);
		
        /// <summary>
        ///Specifies a pointer to the object for the property page.
        /// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void QueryObject([In()] [MarshalAs(UnmanagedType.Struct)] object theObject);

        /// <summary>
        ///Specifies the file name of the Help File.
        /// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetHelpFile([In()] int controlID);

        /// <summary>
        ///Retrieves Help file ID of a control.
        /// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetHelpId([In()] int controlID);

        /// <summary>
        ///Called before deactivating the page.
        /// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Cancel();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Title([In()] [MarshalAs(UnmanagedType.BStr)] string Title);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_Title();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Priority([In()] int Priority);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_Width();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_Height();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_PageSite([In()] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Framework.IComPropertyPageSite pageSite);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_IsPageDirty();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_HelpFile();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual int get_HelpContextID([In()] int controlID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
		public virtual extern int Activate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage2.Deactivate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Applies([In()] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetObjects([In()] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Show();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Hide();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage2.Apply();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage2.Cancel();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool QueryCancel();

		extern string ESRI.ArcGIS.Framework.IComPropertyPage.Title
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		extern int ESRI.ArcGIS.Framework.IComPropertyPage.Priority
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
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

		extern ESRI.ArcGIS.Framework.IComPropertyPageSite ESRI.ArcGIS.Framework.IComPropertyPage.PageSite
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.Interface)]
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

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern int ESRI.ArcGIS.Framework.IComPropertyPage.get_HelpContextID([In()] int controlID);
		extern string ESRI.ArcGIS.Framework.IComPropertyPage2.Title {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
		extern int ESRI.ArcGIS.Framework.IComPropertyPage2.Priority {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
		extern int ESRI.ArcGIS.Framework.IComPropertyPage2.Width {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		extern int ESRI.ArcGIS.Framework.IComPropertyPage2.Height {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		extern ESRI.ArcGIS.Framework.IComPropertyPageSite ESRI.ArcGIS.Framework.IComPropertyPage2.PageSite {[MethodImpl(MethodImplOptions.InternalCall)] set;}
		extern bool ESRI.ArcGIS.Framework.IComPropertyPage2.IsPageDirty {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		extern string ESRI.ArcGIS.Framework.IComPropertyPage2.HelpFile {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		extern int ESRI.ArcGIS.Framework.IPropertyPageContext.Priority {[MethodImpl(MethodImplOptions.InternalCall)] get;}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
		extern int ESRI.ArcGIS.Framework.IComPropertyPage.Activate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage.Deactivate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern bool ESRI.ArcGIS.Framework.IComPropertyPage.Applies([In()] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage.SetObjects([In()] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage.Show();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage.Hide();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage.Apply();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage.Cancel();
	}

	/// <summary>
	/// A factory class for CoverageAnnotationLayer.
	/// </summary>
	[TypeLibType(((short)(2)))]
	[Guid("0C22A4C8-DAFD-11D2-9F46-00C04F6BC78E")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport()]
	public class CoverageAnnotationLayerFactoryClass : CoverageAnnotationLayerFactory, ESRI.ArcGIS.Carto.ILayerFactory, ESRI.ArcGIS.Carto.ICoverageAnnotationLayerFactory
	{
        /// <summary>
        ///Specifies the visible user name that describes the CoverageAnnotationLayerFactory.
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_PublicName();

        /// <summary>
        ///Specifies a user-defined string that specifies the category of the layer.
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_LayerCategory();
		
		/// <summary>
		/// Returns an enumeration of supported annotation coverage layers.
		/// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ESRI.ArcGIS.Carto.IEnumLayer LoadLayers();
		
        /// <summary>
        ///This method indicates if the factory can create annotation layers from coverage annotation.
        /// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_CanCreate([In()] [MarshalAs(UnmanagedType.IUnknown)] object inputObject);
		
        /// <summary>
        ///Creates annotation layers from coverage annotation.
        /// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ESRI.ArcGIS.Carto.IEnumLayer Create([In()] [MarshalAs(UnmanagedType.IUnknown)] object inputObject);
		
		/// <summary>
		/// Creates an annotation layer with the name supplied.
		/// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ESRI.ArcGIS.Carto.ILayer CreateAnnotationLayer([In()] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureWorkspace pAnnotationWorkspace, [In()] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureDataset pFeatureDataset, [In()] [MarshalAs(UnmanagedType.BStr)] string annotationLayerName);
		
		/// <summary>
		/// Opens an annotation layer with the name supplied.
		/// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ESRI.ArcGIS.Carto.ILayer OpenAnnotationLayer([In()] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureWorkspace pAnnotationWorkspace, [In()] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureDataset pFeatureDataset, [In()] [MarshalAs(UnmanagedType.BStr)] string annotationLayerName);
		
		/// <summary>
		/// Returns an enumeration of annotation layer names in the workspace.
		/// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ESRI.ArcGIS.esriSystem.IEnumBSTR FindAnnotationLayerNames([In()] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureWorkspace pAnnotationWorkspace);
	}
	
	/// <summary>
	/// The CreateHyperlinkMacroDialog object.
	/// </summary>
	[TypeLibType(((short)(2)))]
	[Guid("6E32E2F3-C6DA-4B90-B34C-613953001B62")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport()]
	public class CreateHyperlinkMacroDialogClass : CreateHyperlinkMacroDialog, ICreateHyperlinkMacroDialog
	{
        /// <summary>
        ///Modally shows the Create Hyperlink dialog box.
        /// </summary>
        /// <param name="pApp">The application that supplies context for the macro</param>
        /// <param name="hwnd">Handle to the parent window.</param>
        /// <returns>TRUE if the user clicks OK, FALSE if the user clicks Cancel.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool DoModal([In()] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Framework.AppRef pApp, [In()] [ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hwnd);
	}

	/// <summary>
	/// A CustomOverlayGridFactory object.
	/// </summary>
	[TypeLibType(((short)(2)))]
	[Guid("FBECFD5F-D7D7-11D2-9F44-00C04F6BC78E")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport()]
	public class CustomOverlayGridFactoryClass : CustomOverlayGridFactory, IMapGridFactory
	{
        /// <summary>
        ///Creates a new custom grid with an optional data frame to attach to.
        /// </summary>

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ESRI.ArcGIS.Carto.IMapGrid Create([In()] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IMapFrame MapFrame);
	}
}
