namespace Melmedex.Common.Interop.SimulationFilters
{
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;


    // Summary:
    //     Simulation Filter Manager wrapper   
    [ComImport()]
    [Guid("8E631E44-BA49-4611-95FD-9CF1AA11F123")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimulationFilterManagerWrapper
    {
        // Summary:
        //     Returns true is the given object is supported
        //
        // Parameters:
        //   bsClassName:
        //     the simulation object Class Name
        //
        // Returns:
        //     TRUE if the given object is supported, FALSE otherwise
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsObjectSupported([In] [MarshalAs(UnmanagedType.BStr)] string bsClassName);

        // Summary:
        //     Get the solver name
        //
        // Returns:
        //     The solver name
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSolverName();

        // Summary:
        //     Get filtering key, true for filtering, false for transferring.
        //
        // Returns:
        //     The filtering key
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetFilteringKey();

        // Summary:
        //     Returns true is the given object is supported for the given environment
        //
        //
        // Parameters:
        //   objectId:
        //     the simulation objectId
        //
        //   bsEnvSolverName:
        //     the environment solver name
        //
        //   eEnvPhysicsType:
        //     the environment Physics type
        //
        //   eEnvSimulationType:
        //     the environment simulation type
        //
        // Returns:
        //     TRUE if the given object is supported for the given environment, FALSE otherwise
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsObjectSupportedForEnvironment([In] uint objectId, [In] [MarshalAs(UnmanagedType.BStr)] string bsEnvSolverName, [In] Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType eEnvPhysicsType, [In] Melmedex.Common.Interop.DSObjectTypes.DSSimulationType eEnvSimulationType);

        // Summary:
        //     returns TRUE if filtering is based on transfered setup and FALSE otherwise
        //
        // Remarks:
        //     returns TRUE if filtering is based on transfered setup and FALSE otherwise
        //
        //
        // Returns:
        //     boolean
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetFilteringBasedOnSetup();

        // Summary:
        //     ID of the environment providing the filtering setup
        //
        // Returns:
        //     unsigned integer
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetFilteringBasedOnSetupEnvId();
    }
}
