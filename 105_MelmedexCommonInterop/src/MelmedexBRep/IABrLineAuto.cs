namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface declaration for MelmedexBRep.ABrLineAuto
    /// </summary>
    [ComImport]
    [Guid("52FC0C5B-03C6-425A-AC77-A05DA02342E2")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrLineAuto 
    {
        /// <summary>
        /// Method (Get) Direction
        /// </summary>
        [DispId(1)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Direction { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Method (Get) StartPoint
        /// </summary>
        [DispId(2)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ StartPoint { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Method (Get) EndPoint
        /// </summary>
        [DispId(3)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ EndPoint { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
