namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM interop interface for one single-point constraint. The member order and DispIds must
    /// match the native vtable.
    /// </summary>
    [Guid("055572A4-3CA6-41F9-B6F7-23768D18F6D3"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEConstraint
    {
        /// <summary>
        /// [ID(1)]
        /// public int ID { get; set; }
        /// </summary>
        [DispId(1)]
        int Id { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.I4)] [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// [ID(2)]
        /// public IFEComponent Component { get; set; }
        /// </summary>
        [DispId(2)]
        IFEComponent Component { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// [ID(3)]
        /// public int NumNodes { get; }
        /// </summary>
        [DispId(3)]
        int NumNodes { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// [ID(4)]
        /// public int DegOfFreedom { get; set; }
        /// </summary>
        [DispId(4)]
        int DegOfFreedom { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.I4)] [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// [ID(5)]
        /// public int ComponentID { get; }
        /// </summary>
        [DispId(5)]
        int ComponentId { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// [ID(6)]
        /// public double Value { get; set; }
        /// </summary>
        [DispId(6)]
        double Value { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.R8)] [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// [ID(7)]
        /// public int Set { get; set; }
        /// </summary>
        [DispId(7)]
        int Set { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.I4)] [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }
}
