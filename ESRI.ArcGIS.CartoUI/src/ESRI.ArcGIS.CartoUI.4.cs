using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.CartoUI
{

	#region COM Interface IMapGridWizard

	/// <summary>
	/// <para><c>IMapGridWizard</c> is the major interface to display the dialogue where users can setup the creation of a MapGrid object.</para>
	/// </summary>
	[ComImport()]
	[Guid("DE76FAD7-EE01-11D3-9FDB-00C04F6BC78E")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IMapGridWizard
	{

		// <summary>
		/// <para><c>DoModal</c> method is called to display the dialogue to carry out grid creation.</para>
		/// </summary>
		/// <param name="parentHWnd">The parentHWnd that is used to parent the dialog.</param>
		/// <remarks>
		/// <para>If the parentHWnd is 0 the dialog will not be parented.</para>
		/// </remarks>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool DoModal(
		    [In][ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] System.Int32 parentHWnd);
	}

	#endregion

	#region COM Interface IMaplexDictionaryDialog

	/// <summary>
	/// <para>IMaplexDictionaryDialog</para>
	/// </summary>
	[ComImport()]
	[Guid("E09F2EDA-B2C6-4367-95EC-F46B49FEF7EE")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IMaplexDictionaryDialog
	{

		// <summary>
		/// <para>DoModal</para>
		/// </summary>
		/// <param name="pDictionaries">A pDictionaries</param>
		/// <param name="hwnd">The hwnd</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool DoModal(
		    [In][MarshalAs(UnmanagedType.Interface)]IMaplexDictionaries pDictionaries,
		    [In][ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] System.Int32 hwnd);
	}

	#endregion

	#region COM Interface IMaplexDictionaryDialog2

	/// <summary>
	/// <para>IMaplexDictionaryDialog2</para>
	/// </summary>
	[ComImport()]
	[Guid("FE327AEA-66EA-87CB-BDD1-85D3F1AB2010")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IMaplexDictionaryDialog2
	{
		// <summary>
		/// <para>DoModal</para>
		/// </summary>
		/// <param name="readOnly">A readOnly</param>
		/// <param name="pDictionaries">A pDictionaries</param>
		/// <param name="hwnd">The hwnd</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool DoModal(
			[In] bool readOnly,
		    [In][MarshalAs(UnmanagedType.Interface)]IMaplexDictionaries pDictionaries,
		    [In][ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] System.Int32 hwnd);
	}

	#endregion

	#region COM Interface IMaplexKeyNumberGroupDialog

	/// <summary>
	/// <para>The interface for the dialog that is used to edit or view a key number grouped list within an Interval labeling option.</para>
	/// </summary>
	[ComImport()]
	[Guid("6F4D3BE1-8F20-08F1-4D3D-86C4FCE448B3")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IMaplexKeyNumberGroupDialog
	{

		// <summary>
		/// <para>DoModal</para>
		/// </summary>
		/// <param name="readOnly">A readOnly</param>
		/// <param name="pGroups">A pGroups</param>
		/// <param name="hwnd">The hwnd</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool DoModal(
			[In] bool readOnly,
		    [In][MarshalAs(UnmanagedType.Interface)]IMaplexKeyNumberGroups pGroups,
		    [In][ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] System.Int32 hwnd);
	}

	#endregion

	#region COM Interface IMaplexWeightRankingDialog

	/// <summary>
	/// <para>IMaplexWeightRankingDialog</para>
	/// </summary>
	[ComImport()]
	[Guid("F1D4F6EE-2AD0-42FE-BA7C-D4D4906962AF")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IMaplexWeightRankingDialog
	{
		// <summary>
		/// <para>DoModal</para>
		/// </summary>
		/// <param name="pMap">A pMap</param>
		/// <param name="hwnd">The hwnd</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool DoModal(
		    [In][MarshalAs(UnmanagedType.Interface)]IMap pMap,
		    [In][ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] System.Int32 hwnd);

	}

	#endregion

	#region COM Interface INetworkLayerUINames

	/// <summary>
	/// <para><c>INetworkLayerUINames</c> interface</para>
	/// </summary>
	[ComImport()]
	[Guid("C675E8FD-1F2E-41F3-A35E-8D6A08653037")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface INetworkLayerUINames
	{

		// <summary>
		/// <para><c>AttributeValue</c></para>
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AttributeValue();
	}

	#endregion

	#region COM Interface INetworkRendererPropertyPage

	/// <summary>
	/// <para>When implemented, the interface allows you to provide UI for a custom network renderer</para>
	/// </summary>
	[ComImport()]
	[Guid("B5857613-2B30-4070-86D3-6785AF49A04C")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface INetworkRendererPropertyPage
	{
		// <summary>
		/// <para>Describes the renderer type that the custom UI supports</para>
		/// </summary>
		/// <param name="rendererType">The rendererType</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		bool get_AppliesTo(
		    [In] esriNetworkRendererType rendererType);

		// <summary>
		/// <para>ESRI Internal use</para>
		/// </summary>
		/// <param name="obj">A obj</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CanEdit(
		    [In][MarshalAs(UnmanagedType.Interface)]INetworkRenderer obj,
		    [In, Out] ref System.Boolean result);
	}

	#endregion

	#region COM Interface INewGeoTransformationDialog

	/// <summary>
	/// <para>INewGeoTransformationDialog.</para>
	/// </summary>
	[ComImport()]
	[Guid("3A964D76-2AB1-11D4-A632-0008C711C8C1")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface INewGeoTransformationDialog
	{
		// <summary>
		/// <para>DoModal</para>
		/// </summary>
		/// <param name="pSourceGCS">A pSourceGCS</param>
		/// <param name="pTargetGCS">A pTargetGCS</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IGeoTransformation DoModal(
		    [In][MarshalAs(UnmanagedType.Interface)]IGeographicCoordinateSystem pSourceGCS,
		    [In][MarshalAs(UnmanagedType.Interface)]IGeographicCoordinateSystem pTargetGCS);

	}

	#endregion

	#region COM Interface INewGeoTransformationDialog2

	/// <summary>
	/// <para>INewGeoTransformationDialog2</para>
	/// </summary>
	[ComImport()]
	[Guid("B0BD3480-60A4-425A-A264-557BAD0CCD34")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface INewGeoTransformationDialog2
	{
		// <summary>
		/// <para>SetDefault</para>
		/// </summary>
		/// <param name="pGT">A pGT</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetDefault(
		    [In][MarshalAs(UnmanagedType.Interface)]IGeoTransformation pGT);
	}

	#endregion

	#region COM Interface IProtectNameCartoUI

	/// <summary>
	/// <para>The IProtectNameCartoUI interface is used to protect OLE_HANDLE,OLE_COLOR and const char* names from being obfuscated by a development tool</para>
	/// </summary>
	[ComImport()]
	[Guid("AD403ACA-007E-4B02-BC21-933F083EBFF3")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IProtectNameCartoUI
	{
		#region Methods

		// <summary>
		/// <para><c>ProtectOLE_HANDLE</c> allows you to protect the OLE_HANDLE</para>
		/// </summary>
		/// <param name="aHandle">A aHandle</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ProtectOLE_HANDLE(
		    [ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] System.Int32 aHandle);

		// <summary>
		/// <para><c>ProtectOLE_COLOR</c> allows you to protect the OLE_COLOR</para>
		/// </summary>
		/// <param name="aColor">A aColor</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ProtectOLE_COLOR(
		    [ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")] System.Int32 aColor);

		#endregion
	}

	#endregion

	#region COM Interface IQueryWizard

	/// <summary>
	/// <para>The major interface to display the modeless dialog where users can setup the queries on one or many existing feature class tables.</para>
	/// </summary>
	[ComImport()]
	[Guid("3686D1FB-FE89-11D3-9FE6-00C04F6BC78E")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IQueryWizard
	{

		// <summary>
		/// <para>DoModal method is called to display the dialog to support users' query on one or many existing feature class tables.</para>
		/// </summary>
		/// <param name="parentHWnd">The parent window's handle, which is used to parent dialog. The default value is zero, which means this dialog is an independent window.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool DoModal(
		    [In][ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] System.Int32 parentHWnd);
	}

	#endregion

	#region COM Interface IRendererPropertyPage

	/// <summary>
	/// <para>IRendererPropertyPage</para>
	/// </summary>
	[ComImport()]
	[Guid("44BD4D21-5F47-11D0-92DA-00805F7C28B0")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IRendererPropertyPage
	{
		// <summary>
		/// <para>CanEdit</para>
		/// </summary>
		/// <param name="obj">A obj</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool CanEdit(
		    [In][MarshalAs(UnmanagedType.Interface)]IFeatureRenderer obj);
	}

	#endregion

	#region COM Interface IRendererUIDialog

	/// <summary>
	/// <para>IRendererUIDialog</para>
	/// </summary>
	[ComImport()]
	[Guid("463DDE6F-A9ED-11D2-AAE6-000000000000")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IRendererUIDialog
	{

		// <summary>
		/// <para>DoModal</para>
		/// </summary>
		/// <param name="parentHWnd">The parentHWnd</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool DoModal(
		    [In][ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] System.Int32 parentHWnd);
	}

	#endregion

	#region COM Interface IRendererUIDialog2

	/// <summary>
	/// <para>IRendererUIDialog2</para>
	/// </summary>
	[ComImport()]
	[Guid("98DD7039-FEB4-11D3-9F7C-00C04F6BC709")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IRendererUIDialog2
	{

		// <summary>
		/// <para>DoModal</para>
		/// </summary>
		/// <param name="parentHWnd">The parentHWnd</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool DoModal(
		    [In][ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] System.Int32 parentHWnd);
	}

	#endregion

	#region COM Interface ISQLQueryDialog

	/// <summary>
	/// <para>The interface used to popup the modal dialog where users can setup the queries on the existing feature class table.</para>
	/// </summary>
	[ComImport()]
	[Guid("6C609945-CAC4-454C-87B1-9A27A40AEDD0")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface ISQLQueryDialog
	{

		// <summary>
		/// <para>DoModal method is called to display the modal dialog to support users' query on an existing feature class table.</para>
		/// </summary>
		/// <param name="initialSqlQuery">The initialized query with SQL format, used by dialog when initializing.</param>
		/// <param name="pFeatureClass">The feature class that is used to get or pick fields. Generally it is the related layer's feature class.</param>
		/// <param name="hwnd">The parent window's handle, which is used to parented dialog. The default value is zero, which means the dialog is an independent window.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool DoModal(
		    [In][MarshalAs(UnmanagedType.BStr)] System.String initialSqlQuery,
		    [In][MarshalAs(UnmanagedType.Interface)]IFeatureClass pFeatureClass,
		    [In][ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] System.Int32 hwnd);
	}

	#endregion

	#region COM Interface ISQLQueryDialog2

	/// <summary>
	/// <para>The interface used to popup the modal dialog where users can setup the queries on the existing feature class table.</para>
	/// </summary>
	[ComImport()]
	[Guid("D21925A7-1B01-4143-85CE-4700D643F6FA")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface ISQLQueryDialog2
	{
		#region Properties

		// <summary>
		/// <para>The SQLQuery property is used to get the where clause of query that users have setup on the existing feature class table.</para>
		/// </summary>
		[DispId(1610678272)]
		string SQLQuery
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;

		}

		#endregion

		#region Methods

		// <summary>
		/// <para>DoModal method is called to display the modal dialog to support users' query on an existing feature class table.</para>
		/// </summary>
		/// <param name="initialSqlQuery">The initialized query with SQL format, used by dialog when initializing.</param>
		/// <param name="pFeatureClass">The feature class that is used to get or pick fields. Generally it is the related layer's feature class.</param>
		/// <param name="hwnd">The parent window's handle, which is used to parented dialog. The default value is zero, which means the dialog is an independent window.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool DoModal(
		    [In][MarshalAs(UnmanagedType.BStr)] System.String initialSqlQuery,
		    [In][MarshalAs(UnmanagedType.Interface)]IFeatureClass pFeatureClass,
		    [In][ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] System.Int32 hwnd);

		// <summary>
		/// <para>DoModalEx is called to display the modal dialog to query the existing feature class table.</para>
		/// </summary>
		/// <param name="initialSqlQuery">The initialized SQL query.</param>
		/// <param name="pLayer">A pLayer is pointer to IFeatureLayer where pLayer must be not NULL.</param>
		/// <param name="hwnd">A parent's hwnd using parent the dialog to parented, and 0 to indepent dialog.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool DoModalEx(
		    [In][MarshalAs(UnmanagedType.BStr)] System.String initialSqlQuery,
		    [In][MarshalAs(UnmanagedType.Interface)]IFeatureLayer pLayer,
		    [In][ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] System.Int32 hwnd);

		#endregion
	}

	#endregion

	#region COM Interface ISymbolLevelDialog

	/// <summary>
	/// <para>ISymbolLevelDialog</para>
	/// </summary>
	[ComImport()]
	[Guid("51CF4CF0-C37F-11D2-9F22-00C04F6BC709")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface ISymbolLevelDialog
	{

		// <summary>
		/// <para>DoModal</para>
		/// </summary>
		/// <param name="parentHWnd">The parentHWnd</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool DoModal(
		    [In][ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] System.Int32 parentHWnd);
	}

	#endregion

	#region COM Interface ISymbolLevelsDialog

	/// <summary>
	/// <para>ISymbolLevelsDialog</para>
	/// </summary>
	[ComImport()]
	[Guid("0F7205E2-7F9E-402E-9E2E-E8265D83FBF5")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface ISymbolLevelsDialog
	{
		// <summary>
		/// <para>EnableApplyButton</para>
		/// </summary>
		/// <param name="bEnable">A bEnable</param>
		/// <param name="pMap">A pMap</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void EnableApplyButton(
		    [In] bool bEnable,
		    [In][MarshalAs(UnmanagedType.Interface)]IMap pMap);

		// <summary>
		/// <para>DoModal</para>
		/// </summary>
		/// <param name="parentHWnd">The parentHWnd</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool DoModal(
		    [In][ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] System.Int32 parentHWnd);

	}

	#endregion

	#region  The COM class IdentifyDialogClass

	/// <summary>
	/// <para>Dialog utilized for identifying features in layers.</para>
	/// </summary>
	[ComImport()]
	[Guid("F8AAB776-8B1E-11D3-9F7A-00C04F6BC886")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class IdentifyDialogClass : IdentifyDialog, IIdentifyDialog, IIdentifyDialog2, IIdentifyDialogProps
	{

		#region Overridden Class Methods

		// <summary>
		/// <para>ClearLayers</para>
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ClearLayers();

		// Adds a layer to be identified at the point at (x,y).
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddLayerIdentifyPoint(
		    [In][MarshalAs(UnmanagedType.Interface)] ILayer pLayer,
		    [In] System.Int32 x,
		    [In] System.Int32 y);

		// Adds a layer to be identified with the given object ID. (Only works for geo data set.)
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddLayerIdentifyOID(
		    [In][MarshalAs(UnmanagedType.Interface)] ILayer pLayer,
		    [In] System.Int32 oid);

		// Shows the dialog. The dialog will display the identify results to the user.
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Show();

		// Adds a table to be identified with the given object ID.
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddTableIdentifyOID(
		    [In][MarshalAs(UnmanagedType.Interface)] ITable pSTable,
		    [In][MarshalAs(UnmanagedType.Interface)] ITable pNewOIDCopyTable,
		    [In] System.Int32 oid);

		// Adds a layer to be identified at the point at (x,y).
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddLayerIdentifyPoint(
		    [In][MarshalAs(UnmanagedType.Interface)] ILayer pLayer,
		    [In] System.Int32 x,
		    [In] System.Int32 y,
		    [In] System.Int32 tolerance,
		    [In][MarshalAs(UnmanagedType.Interface)] ITrackCancel trackCancel);

		// Adds a layer to be identified with the given object.
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddLayerIdentifyObject(
		    [In][MarshalAs(UnmanagedType.Interface)] ILayer pLayer,
		    [In][MarshalAs(UnmanagedType.IUnknown)] object @object,
		    [In][MarshalAs(UnmanagedType.Interface)] IPoint location);

		// Selects a specific layer.
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SelectLayer(
		    [In][MarshalAs(UnmanagedType.Interface)] ILayer pLayer);

		#endregion

	}

	#endregion

	#region  The COM class IndexGridFactoryClass

	/// <summary>
	/// <para>The IndexGridFactory is a factory for index grids. An index grid has two or three axes, an X axis, Y and, optionally, Z. The axis properties include: AxisStart, AxisEnd, AxisText and AxisBreakStyles. 
	///    At the intersection of two axis values is a CellKeyValue. The cell key values are separated by the 
	///    CellKeyDivider. The value either side of the divider is made from two axis properties. For example 
	///    the axis starting an X and Y axis may be written A-0 where the A is made from the X axis's CellStart and 
	///    the 0 is from the Y axis CellStart.
	///    A table entitled IDN_UK_GRID is provided. It contains axes start, end, text and cell number values 
	///    as well as the neatline and tickmark parameters for a series of grids for Britain.</para>
	/// </summary>
	[ComImport()]
	[Guid("D7A07C93-F9A1-11D1-ADEC-080009EC732A")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class IndexGridFactoryClass : IndexGridFactory, IMapGridFactory
	{
		// Creates a new grid based on the definition of the data contained in a 
		// table. The data source can be any table but will typically be based on a 
		// user defined table loaded into a gedatabase.
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IMapGrid Create(
		    [In][MarshalAs(UnmanagedType.Interface)] IMapFrame MapFrame);

	}

	#endregion
}
