/*
 * Wraps a creatable COM class implementing IFeatureLayerSymbology, whose calls are forwarded to
 * the COM object. It offers a per-layer CanSymbolize bool, a double Priority and a Symbolize call
 * on a feature layer.
 */
namespace ESRI.ArcGIS.CartoUI
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[
		ComImport,
		Guid("CA98D4ED-B734-4B61-92A1-8F922DAC54B1"), 
		ClassInterface(ClassInterfaceType.None), 
		TypeLibType(TypeLibTypeFlags.FCanCreate)
	]
	public class DefaultFeatureLayerSymbologyClass : 
		ESRI.ArcGIS.CartoUI.DefaultFeatureLayerSymbology, 
		ESRI.ArcGIS.Carto.IFeatureLayerSymbology
	{
		/// <summary>
		/// This getter belongs to a parameterized COM property, so it is a method taking the
		/// feature layer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		public virtual extern bool get_CanSymbolize(
			[In, MarshalAs(UnmanagedType.Interface)] 
			ESRI.ArcGIS.Carto.IFeatureLayer FeatureLayer);
		
		[MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		public virtual extern double get_Priority();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Symbolize(
			[In, MarshalAs(UnmanagedType.Interface)] 
			ESRI.ArcGIS.Carto.IFeatureLayer FeatureLayer);
	}
}
