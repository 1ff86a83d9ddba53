namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.MelmedexBRepTypes;

    /// <summary>
    /// Interface declaration for MelmedexBRep.ABrOrientedCellColl
    /// </summary>
    [ComImport]
    [Guid("FF1DE655-A539-49B5-839C-BDCF4248F9BB")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrOrientedCellColl : IEnumerable
    {
        /// <summary>
        /// Method (Get) Count
        /// </summary>
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }
        /// <summary>
        /// Method (Get) ABrOrientedCell
        /// </summary>
        [DispId(0)]
        IABrOrientedCell this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Method (Get) _NewEnum
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Method (Subroutine) AddCell
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void AddCell([MarshalAs(UnmanagedType.Interface)] IABrOrientedCell piCell);
    }
}
