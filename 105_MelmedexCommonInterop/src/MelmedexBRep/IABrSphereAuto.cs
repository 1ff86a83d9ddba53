namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface declaration for MelmedexBRep.ABrSphereAuto
    /// </summary>
    [ComImport]
    [Guid("5C703979-929B-4848-AA7A-8FD41B95265F")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrSphereAuto 
    {
        /// <summary>
        /// Method (Get) Center
        /// </summary>
        [DispId(1)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Center { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Method (Get) Radius
        /// </summary>
        [DispId(2)]
        double Radius { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }
    }
}
