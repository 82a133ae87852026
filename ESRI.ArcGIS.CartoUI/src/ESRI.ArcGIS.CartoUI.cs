/*
 * Declares COM interop types for creating and calling CartoUI objects from .NET. Each interface
 * marked with CoClass pairs with a class whose Guid gives the CLSID, so `new AVObject()` in C#
 * creates an AVObjectClass instance through COM. The classes carry ComImport and have no managed
 * bodies. Every extern member marked InternalCall is dispatched by the runtime to the underlying
 * COM object, with MarshalAs attributes fixing how strings, interfaces and handles cross the
 * boundary.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

#pragma warning disable 1591

namespace ESRI.ArcGIS.CartoUI
{

    /// <summary>
    /// Adds no members of its own. It lets code type variables as AVObject and construct them
    /// directly, while the calls themselves go through IAVObject.
    /// </summary>
    [ComImport]
    [Guid("049EADD2-DD95-11D3-9FD4-00C04F6BC78E")]
    [CoClass(typeof(AVObjectClass))]
    public interface AVObject : IAVObject
    {
    }

    [ComImport]
    [Guid("049EADD4-DD95-11D3-9FD4-00C04F6BC78E")]
    [CoClass(typeof(AVObjectConverterClass))]
    public interface AVObjectConverter : IAVObjectConverter
    {
    }

    /// <summary>
    /// Constructing AdvancedDrawingDialog creates AdvancedDrawingDialogClass, and that class's own
    /// Guid attribute is the CLSID used for creation.
    /// </summary>
    [ComImport]
    [Guid("CB359D31-78E2-11D2-8AA9-00805F85EDA5")]
    [CoClass(typeof(AdvancedDrawingDialogClass))]
    public interface AdvancedDrawingDialog : IAdvancedDrawingDialog
    {
    }

    /// <summary>
    /// Combines both label scale range dialog interfaces, so a single variable reaches the members
    /// of either.
    /// </summary>
    [ComImport]
    [Guid("2F87A3E5-D085-11D4-8DD3-00010259E835")]
    [CoClass(typeof(AnnoClassScaleRangeDialogClass))]
    public interface AnnoClassScaleRangeDialog : ILabelScaleRangeDialog, ILabelScaleRangeDialog2
    {
    }

    /// <summary>
    /// ClassInterfaceType.None means COM sees no generated class interface, so callers reach the
    /// object only through the interfaces it lists. FCanCreate marks the class as creatable.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("049EADD2-DD95-11D3-9FD4-00C04F6BC78E")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class AVObjectClass : AVObject, IAVObject
    {
        /// <summary>
        /// InternalCall with extern means the call is forwarded to the COM object's IAVObject
        /// method, and there is no managed implementation to step into.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddProperty([In] [MarshalAs(UnmanagedType.Interface)] IProperty prop);

        /// <summary>
        /// Both the property name going in and the value coming back are marshalled as COM BSTR
        /// strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string QueryPropertyValue([In] [MarshalAs(UnmanagedType.BStr)] string propertyName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearProperties();
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("049EADD4-DD95-11D3-9FD4-00C04F6BC78E")]
    public class AVObjectConverterClass : AVObjectConverter, IAVObjectConverter
    {
        /// <summary>
        /// filePath crosses as a BSTR, and this wrapper performs no checks on it before the COM
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadObjects([In] [MarshalAs(UnmanagedType.BStr)] string filePath);

        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper, and a null COM
        /// result arrives as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAVObject NextObject();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ImportView([In] [MarshalAs(UnmanagedType.BStr)] string viewName, [In] [MarshalAs(UnmanagedType.Interface)] IMap pMap);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ImportLayout([In] [MarshalAs(UnmanagedType.BStr)] string layoutName, [In] [MarshalAs(UnmanagedType.Interface)] IPageLayout pLayout);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAVObject QueryObjectProperty([In] [MarshalAs(UnmanagedType.Interface)] IAVObject obj, [In] [MarshalAs(UnmanagedType.BStr)] string propertyName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAVObject QueryObjectByID([In] int objID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFeatureClass QueryFeatureClass([In] [MarshalAs(UnmanagedType.Interface)] IAVObject fThemeObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFeatureSymbology([In] [MarshalAs(UnmanagedType.Interface)] IAVObject themeObject, [In] [MarshalAs(UnmanagedType.Interface)] IFeatureLayer flayer);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFeatureRenderer ConvertLegend([In] [MarshalAs(UnmanagedType.Interface)] IAVObject legendObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ISymbol ConvertSymbol([In] [MarshalAs(UnmanagedType.Interface)] IAVObject symbolObj);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IColor ConvertColor([In] [MarshalAs(UnmanagedType.Interface)] IAVObject colorObject);

        /// <summary>
        /// ComAliasName records that the return is the OLE font interface stdole.IFontDisp, which
        /// requires the stdole interop assembly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [return: ComAliasName("stdole.IFontDisp")]
        public virtual extern stdole.IFontDisp ConvertFont([In] [MarshalAs(UnmanagedType.Interface)] IAVObject fontObject);

        /// <summary>
        /// xOrigin, yOrigin and pass go unchanged to the COM method. pass is a 16-bit value, so C#
        /// callers must supply a short.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IElement ConvertElement([In] [MarshalAs(UnmanagedType.Interface)] IAVObject graphicObject, [In] double xOrigin, [In] double yOrigin, [In] short pass, [In] [MarshalAs(UnmanagedType.Interface)] IGraphicsContainer gContainer);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IEnvelope ConvertBounds([In] [MarshalAs(UnmanagedType.Interface)] IAVObject rectObject, [In] double xOrigin, [In] double yOrigin);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IGeometry ConvertGeometry([In] [MarshalAs(UnmanagedType.Interface)] IAVObject shapeObject, [In] double xOrigin, [In] double yOrigin);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ISpatialReference ConvertProjection([In] [MarshalAs(UnmanagedType.Interface)] IAVObject projectionObj);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMap ConnectToView([In] [MarshalAs(UnmanagedType.Interface)] IAVObject viewObject);
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("DF63951D-0156-4849-B308-653CF4192ABF")]
    [ClassInterface(ClassInterfaceType.None)]
    public class AdvancedDrawingDialogClass : AdvancedDrawingDialog, IAdvancedDrawingDialog
    {
        /// <summary>
        /// The parent window handle is an int tagged as OLE_HANDLE, so a .NET caller passes the
        /// window handle as a 32-bit integer. The bool result is whatever the COM method returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool DoModal([In] [ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("E9612330-C5E4-40D8-82F0-3479AD382717")]
    [ClassInterface(ClassInterfaceType.None)]
    public class AnnoClassScaleRangeDialogClass : AnnoClassScaleRangeDialog, ILabelScaleRangeDialog, ILabelScaleRangeDialog2
    {
        /// <summary>
        /// This public DoModal implements ILabelScaleRangeDialog. The version for
        /// ILabelScaleRangeDialog2 further down is a separate explicit implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool DoModal([In] double initialMinimumScale, [In] double initialMaximumScale, [In] [ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hwnd);

        /// <summary>
        /// Explicit interface implementation, so MinimumScale and MaximumScale are read-only and
        /// visible only through an ILabelScaleRangeDialog2 reference, not on the class type.
        /// </summary>
        extern double ILabelScaleRangeDialog2.MinimumScale
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        extern double ILabelScaleRangeDialog2.MaximumScale
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Has the same signature as the public DoModal, but a call reaches this one only through
        /// an ILabelScaleRangeDialog2 reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool ILabelScaleRangeDialog2.DoModal([In] double initialMinimumScale, [In] double initialMaximumScale, [In] [ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hwnd);
    }
}
