namespace Melmedex.Common.Interop.SimulationUIHandlers
{
    using System;
    using Melmedex.Common.Interop.WBControls;
    using System.Runtime.InteropServices;

    /// <summary>
    /// SimulationMeshHandlerClass contains methods and properties that manage mesh export actions from Simulation.
    /// </summary>
    [Guid("856A8C32-C4A7-415A-9BAB-FC6033D0EDCC"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISimulationMeshHandler
    {
        /// <summary>
        /// The returned string is a BSTR that the marshaler frees after copying it into a managed
        /// string; the id is unsigned 32-bit.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string WriteMeshFile([In, MarshalAs(UnmanagedType.BStr)] string bsWorkingDirectory, [MarshalAs(UnmanagedType.BStr), In] string bsMeshType, [In] uint dsid);
    }
}
