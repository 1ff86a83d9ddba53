/*
 * Describes one set of rod properties held by a native COM object: two identifiers (Id and
 * OrigId), section values such as area and torsional constant, and a rigid flag. Each read-write
 * value is a property whose getter and setter share one DispId, and get_IsEqualTo compares this
 * set with another.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Because the interface is imported, member order here must follow the native vtable;
    /// reordering members sends calls to the wrong slot.
    /// </summary>
    [ComImport, Guid("21d2e98d-dede-40b7-84a2-ac4465503722"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFERodProperties
    {
        [DispId(1)]
        int Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(2)]
        double Area { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(3)]
        double TorsionalConstant { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(4)]
        double StressRecoveryCoefficient { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(5)]
        double NSM { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(6)]
        bool IsRigid { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// With no MarshalAs, the bool result crosses as VARIANT_BOOL, the COM interop default for
        /// interface methods, and the native object decides what counts as equal.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IFERodProperties pMat);
        [DispId(8)]
        int OrigId { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
