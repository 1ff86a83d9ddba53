namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface declaration for MelmedexBRep.ABrShell
    /// </summary>
    [ComImport]
    [Guid("CDB6D5C4-2D83-43B1-8C5E-B40546F71449")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrShell 
    {
        /// <summary>
        /// Method (Get) Faces
        /// </summary>
        [DispId(1)]
        IABrFaceColl Faces { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Method (Get) Edges
        /// </summary>
        [DispId(2)]
        IABrEdgeColl Edges { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Method (Get) Body
        /// </summary>
        [DispId(3)]
        IABrSurfaceBody Body { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Method (Get) IsClosed
        /// </summary>
        [DispId(4)]
        int IsClosed { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; }
        /// <summary>
        /// Method (Get) IsVoid
        /// </summary>
        [DispId(5)]
        int IsVoid { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; }
        /// <summary>
        /// Method (Get) Volume
        /// </summary>
        [DispId(6)]
        double Volume { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get; }
        /// <summary>
        /// Method (Get) Use
        /// </summary>
        [DispId(7)]
        IABrFaceUse Use { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Method (Get) OrientedFaces
        /// </summary>
        [DispId(8)]
        IABrOrientedCellColl OrientedFaces { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    /// <summary>
    /// Interface declaration for MelmedexBRep.ABrShellColl
    /// </summary>
    [ComImport]
    [Guid("75370804-F685-4703-A8ED-85B0917F0F25")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrShellColl : IEnumerable
    {
        /// <summary>
        /// Method (Get) Count
        /// </summary>
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }
        /// <summary>
        /// Method (Get) ABrShell
        /// </summary>
        [DispId(0)]
        IABrShell this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Method (Get) _NewEnum
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
