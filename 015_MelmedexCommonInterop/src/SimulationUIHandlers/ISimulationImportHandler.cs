namespace Melmedex.Common.Interop.SimulationUIHandlers
{
    using System;
    using Melmedex.Common.Interop;
    using System.Runtime.InteropServices;
    using WBControls;

    /// <summary>
    /// The ISimulationImportHandler class contains methods and properties that handle import for Simulation based File > Import actions.
    /// </summary>
    [ComImport, InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual), Guid("530CC8FC-046A-4055-9075-32CE5C9040C8")]
    public interface ISimulationImportHandler
    {
        /// <summary>
        /// The file collection crosses as a COM interface pointer and is only read by the callee,
        /// as In marks it.
        /// </summary>
        void Import([MarshalAs(UnmanagedType.Interface), In] IWBDataObjectFiles newVal);

        bool IsMeshFile([MarshalAs(UnmanagedType.BStr), In] string file);

        bool IsGeometryFile([MarshalAs(UnmanagedType.BStr), In] string file);

        bool MeshLoaded();

        bool GeometryLoaded();
    }
}
