namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.MelmedexBRepTypes;

    /// <summary>
    /// Interface declaration for MelmedexBRep.ABrLoop
    /// </summary>
    [ComImport]
    [Guid("A67E4893-1430-4BEE-AF36-D2000A7AEEDD")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrLoop 
    {
        /// <summary>
        /// Method (Get) EdgeUses
        /// </summary>
        [DispId(1)]
        IABrEdgeUseColl EdgeUses { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Method (Get) Edges
        /// </summary>
        [DispId(2)]
        IABrEdgeColl Edges { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Method (Get) Face
        /// </summary>
        [DispId(3)]
        IABrFace Face { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Method (Get) IsOuterLoop
        /// </summary>
        [DispId(4)]
        int IsOuterLoop { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; }
        /// <summary>
        /// Method (Get) Classification
        /// </summary>
        [DispId(5)]
        eABrFrameClass Classification { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; }
        /// <summary>
        /// Method (Get) DegenVertex
        /// </summary>
        [DispId(6)]
        IABrVertex DegenVertex { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Method (Get) OrientedEdges
        /// </summary>
        [DispId(7)]
        IABrOrientedCellColl OrientedEdges { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Method (Function) ReOrderEdgesInLoop
        /// </summary>
        [DispId(8)]
        IntPtr ReOrderEdgesInLoop();
    }
    /// <summary>
    /// Interface declaration for MelmedexBRep.ABrLoopColl
    /// </summary>
    [ComImport]
    [Guid("80A85EBA-D10A-4BE8-B0A3-CD2DC1F89504")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrLoopColl : IEnumerable
    {
        /// <summary>
        /// Method (Get) Count
        /// </summary>
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }
        /// <summary>
        /// Method (Get) ABrLoop
        /// </summary>
        [DispId(0)]
        IABrLoop this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Method (Get) _NewEnum
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
