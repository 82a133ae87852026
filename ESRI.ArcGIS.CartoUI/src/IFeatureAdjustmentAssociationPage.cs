/*
 * Vtable-bound COM interface with one parameterless void call, so no data passes in or out through
 * it.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("55E1F778-8B27-42E1-9201-DFB265FD57AF"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFeatureAdjustmentAssociationPage
    {
        void SaveAdjustmentSettings();
    }
}
