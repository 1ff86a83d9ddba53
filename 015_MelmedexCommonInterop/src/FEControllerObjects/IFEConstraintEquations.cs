/*
 * Declares the COM collection of constraint equations, with read access by position, by id and by
 * original id, plus adding and clearing. The items and their storage belong to the COM object, and
 * each returned equation is an interface pointer wrapped by the runtime.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("76464B1A-8DA5-47FF-9F30-9BE6AEE12B9B"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEConstraintEquations
    {
        /// <summary>
        /// [ID(1)]
        /// public int Count { get; }
        /// </summary>
        [DispId(1)]
        int Count { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEConstraintEquation get_Item([In] int lIndex);

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEConstraintEquation get_ItemById([In] int lId);

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IFEConstraintEquation pIFEConstraintEquation);

        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clear();

        /// <summary>
        /// Unlike the get_ lookups, which return the equation, this method hands it back through an
        /// out parameter, so the caller reads the variable passed in rather than a return value.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetConstraintEquationObj([In] int lId, [MarshalAs(UnmanagedType.Interface)] out IFEConstraintEquation ppIFEConstraintEquation);

        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEConstraintEquation get_ItemByOriginalId([In] int lOrigId);
    }
}
