namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface declaration for MelmedexBRep.ABrPlaneAuto
    /// </summary>
    [ComImport]
    [Guid("39DE161E-6D66-4270-8206-07511A92E617")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrPlaneAuto
    {
        /// <summary>
        /// Method (Get) Root
        /// </summary>
        [DispId(1)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Root { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Method (Get) Normal
        /// </summary>
        [DispId(2)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Normal { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
