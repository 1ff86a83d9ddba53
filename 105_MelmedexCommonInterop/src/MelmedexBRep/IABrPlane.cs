namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface declaration for MelmedexBRep.ABrPlane
    /// </summary>
    [ComImport]
    [Guid("B31D48C3-D7E9-4968-A716-6F49329117B7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrPlane 
    {
        /// <summary>
        /// Method (Subroutine) GetPlaneData
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPlaneData([Out] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pRootPoint, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pNormalVector);
        /// <summary>
        /// Method (Subroutine) GetPlaneData2
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPlaneData2([Out] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pOrigin, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] XAxis, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] YAxis, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] ZAxis);
    }
}
