/*
 * Declares the COM dual interface of a single time history, with an Id, a NodeId and the string
 * properties ResultType and ResultComponent. Its entries are added by Add as a time and value pair
 * in one call and read back separately by an int index through get_Time and get_Value, alongside
 * Count and Clear. All of this work happens on the COM side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
    [ComImport]
    [Guid("9bebdd8b-dd22-43dc-9407-d880ba6d5aec")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFETimeHistory
    {
        /// <summary>
        /// The getter and setter share DispId 1, the usual COM pairing of a property get and put
        /// under one dispatch id.
        /// </summary>
        [DispId(1)]
        int Id { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        bool get_IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] IFETimeHistory pIFETimeHistory);

        [DispId(3)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_Time([In] int lIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        double get_Value([In] int lIndex);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In] double dTime, [In] double dValue);

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();

        [DispId(8)]
        int NodeId { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] get; [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// The string is marshalled as a BSTR in both directions, so the runtime allocates and
        /// frees the native copy on every get and set.
        /// </summary>
        [DispId(9)]
        string ResultType { [DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(10)]
        string ResultComponent { [return: MarshalAs(UnmanagedType.BStr)] [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }
}
