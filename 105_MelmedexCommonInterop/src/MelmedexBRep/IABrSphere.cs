namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface declaration for MelmedexBRep.ABrSphere
    /// </summary>
    [ComImport]
    [Guid("4C862418-AE1B-4948-ACC4-B9DC86BED062")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrSphere 
    {
        /// <summary>
        /// Method (Subroutine) GetSphereData
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSphereData([Out] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pCenterPoint, out double pRadius);
    }
}
