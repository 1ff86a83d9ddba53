namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.MelmedexBRepTypes;

    /// <summary>
    /// Interface declaration for MelmedexBRep.ABrOrientedCell
    /// </summary>
    [ComImport]
    [Guid("A632E751-A8EE-41BE-995F-F4ABB29AB84C")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrOrientedCell
    {
        /// <summary>
        /// Method (Get) Cell
        /// </summary>
        [DispId(1)]
        object Cell { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// Method (Get) Sense
        /// </summary>
        [DispId(2)]
        uint Sense { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: In] set; }
    }
}
