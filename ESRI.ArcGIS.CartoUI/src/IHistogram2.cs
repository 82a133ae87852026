/*
 * Separate COM interface, not derived from IHistogram, with a single parameterless void Invalidate
 * call.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("233A0652-5AD8-4FA8-A61F-65DE6260C4EB"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IHistogram2
    {
        void Invalidate();
    }
}
