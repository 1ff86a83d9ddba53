/*
 * Declares the managed view of a COM collection of IPmComponent references, with an unsigned
 * count, an item getter, and Add, Remove and Clear. Since the interface derives from IUnknown, the
 * runtime binds each call to the vtable slot given by member order, so reordering these members
 * would call the wrong function.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
    [ComImport]
    [Guid("1745c06d-2a32-4213-88cc-4f370805320f")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmComponentColl
    {
        [DispId(1)]
        uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// The index is unsigned, so a caller holding an int has to cast it. The item comes back as
        /// an interface reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmComponent get_Item([In] uint uiNum);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void Add([In][MarshalAs(UnmanagedType.Interface)] IPmComponent piComp);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        void Remove([In][MarshalAs(UnmanagedType.Interface)] IPmComponent piComp);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        void Clear();
    }
}
