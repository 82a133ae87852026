/*
 * Wraps a COM histogram object, created from the class GUID, that is set up through property
 * setters and read back through getters, with every call forwarded by the runtime to the COM
 * object. The table, field names, normalization settings, exclusion and sampling objects and
 * custom bounds are held there, as are the results read through get_Count to
 * get_StandardDeviation. Where two of its six interfaces share a method name, an explicit
 * declaration gives one interface its own entry. No managed code runs, so any order needed between
 * setters and getters is decided by the COM object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.CartoUI
{
	// ComImport Attribute
	[System.Runtime.InteropServices.ComImportAttribute()]
	// TypeLibType Attribute
	[System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)2)]
	// Guid Attribute
	[System.Runtime.InteropServices.GuidAttribute("962BD9AA-1EC8-11D3-9F4D-00C04F6BC709")]
	// ClassInterface Attribute
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class TableHistogramClass : TableHistogram, ESRI.ArcGIS.Carto.IBasicHistogram, ESRI.ArcGIS.Carto.IHistogram, ESRI.ArcGIS.Carto.IHistogram2, ESRI.ArcGIS.Carto.ITableHistogram, ESRI.ArcGIS.Carto.IDataNormalization, ESRI.ArcGIS.esriSystem.IStatisticsResults
	{
		#region Methods (36) 

		// Public Methods (33) 

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool GetHistogram([MarshalAs(UnmanagedType.Struct)] out object doubleArrayValues, [MarshalAs(UnmanagedType.Struct)] out object longArrayFrequencies);

		/// <summary>
		/// Custom bounds can only be written through this class, as no get_CustomMin or
		/// get_CustomMax is declared; the double crosses as the parameter A_1.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set_CustomMin([In] double A_1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set_CustomMax([In] double A_1);

		/// <summary>
		/// Public entry for class references and for any interface without an explicit version;
		/// IHistogram gets its own declaration below.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResetCustomMinMax();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Invalidate();

		/// <summary>
		/// This IHistogram version returns void, unlike the public GetHistogram that returns a
		/// bool; both hand back two VARIANT-marshaled objects that the caller must cast to the
		/// array types the COM object supplies.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Carto.IHistogram.GetHistogram([MarshalAs(UnmanagedType.Struct)] out object doubleArrayValues, [MarshalAs(UnmanagedType.Struct)] out object longArrayFrequencies);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Carto.IHistogram.ResetCustomMinMax();

		/// <summary>
		/// The window handle crosses as an int through the OLE_HANDLE alias, and ok is passed by
		/// reference, so the caller's value goes in and the COM result is written back into the
		/// same variable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ExclusionDoModal([In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd, ref bool ok);

		/// <summary>
		/// The answer comes back through the ref flag rather than a return value, so C# requires
		/// the variable to be assigned before the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void HasExclusion(ref bool flag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SamplingDoModal([In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd, ref bool ok);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void HasSampling(ref bool flag);

		/// <summary>
		/// Explicit for IHistogram2, so a reference of that type reaches this declaration while
		/// class references call the public Invalidate above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Carto.IHistogram2.Invalidate();

		/// <summary>
		/// Table, Exclusion and Sampling cross as COM interface pointers; each setter and getter is
		/// a separate extern call with no managed field between them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set_Table([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.ITable Table);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ESRI.ArcGIS.Geodatabase.ITable get_Table();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set_Exclusion([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IDataExclusion dataExclusion);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ESRI.ArcGIS.Carto.IDataExclusion get_Exclusion();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set_Sampling([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IDataSampling dataSampling);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ESRI.ArcGIS.Carto.IDataSampling get_Sampling();

		/// <summary>
		/// Field names cross as BSTRs, so a .NET string is converted on the way in and a new string
		/// is built from the BSTR that comes back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set_Field([In, MarshalAs(UnmanagedType.BStr)] string Name);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_Field();

		/// <summary>
		/// NormField and NormalizationField are separate accessor pairs, each forwarded on its own
		/// to the COM object; nothing in this class ties their values together.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set_NormField([In, MarshalAs(UnmanagedType.BStr)] string Name);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_NormField();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_NormalizationField();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set_NormalizationField([In, MarshalAs(UnmanagedType.BStr)] string FieldName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_NormalizationFieldAlias();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set_NormalizationFieldAlias([In, MarshalAs(UnmanagedType.BStr)] string Name);

		/// <summary>
		/// The normalization type crosses as the integer value of the esriDataNormalization enum.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern ESRI.ArcGIS.Carto.esriDataNormalization get_NormalizationType();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set_NormalizationType([In] esriDataNormalization Type);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern double get_NormalizationTotal();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set_NormalizationTotal([In] double Value);

		/// <summary>
		/// The result getters from get_Count to get_StandardDeviation take no arguments and have no
		/// setters, so each read fetches the value from the COM object at call time.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern int get_Count();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern double get_Minimum();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern double get_Maximum();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern double get_Sum();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern double get_Mean();

		/// <summary>
		/// As with the other results, a failing HRESULT from the COM object is raised as an
		/// exception rather than returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern double get_StandardDeviation();

		#endregion Methods 
	}
}
