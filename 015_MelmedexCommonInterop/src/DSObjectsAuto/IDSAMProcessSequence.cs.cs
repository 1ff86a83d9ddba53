/*
 * Declares the managed view of a native COM list of IDSAMProcessSequenceStep items, called through
 * its IUnknown vtable, so the DispIds play no part in these calls and each member's slot comes
 * from its position in the declaration. Callers read Count, fetch items with At, edit the list
 * with Add, Insert, Swap and Remove, and copy it into another sequence with CopyTo.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    [ComImport]
    [Guid("bce5c279-c5f1-4dfb-8175-8c9a247de42a")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSAMProcessSequence
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int Count();
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDSAMProcessSequenceStep At([In] int index);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In][MarshalAs(UnmanagedType.Interface)] IDSAMProcessSequenceStep pVal);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Swap([In] int index1, [In] int index2);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In] int index);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CopyTo([In][MarshalAs(UnmanagedType.Interface)] IDSAMProcessSequence pDest);
        /// <summary>
        /// Insert has to keep its place at the end; moving it next to Add would shift its vtable
        /// slot and make early-bound calls reach a different native method.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Insert([In] int index, [In][MarshalAs(UnmanagedType.Interface)] IDSAMProcessSequenceStep pVal);
    }
}
