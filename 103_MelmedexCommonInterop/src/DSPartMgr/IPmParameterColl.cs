/*
 * Wraps a native, editable collection of IPmParameter objects in a dual COM interface that can be
 * used with foreach. Parameters are read by position through the indexer or by name through
 * get_Parameter, and Add, Remove and Clear change the contents.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;

namespace Melmedex.Common.Interop.DSPartMgr {
    [ComImport]
    [Guid("3DBB5BAD-EC5E-4B1E-8966-609326AC337B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmParameterColl : IEnumerable {
        [DispId(1)]
        uint Count {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0)]
        IPmParameter this[[In] uint lNum] {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId -4 is the new-enumerator id, and the marshaler adapts the native IEnumVARIANT to
        /// IEnumerator. The new modifier makes this COM slot hide IEnumerable.GetEnumerator.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Add([In] [MarshalAs(UnmanagedType.Interface)] IPmParameter piParam);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In] [MarshalAs(UnmanagedType.Interface)] IPmParameter piParam);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();

        /// <summary>
        /// This is an ordinary method despite its accessor-style name, so it is called as
        /// get_Parameter(name) rather than through a property.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmParameter get_Parameter([In] [MarshalAs(UnmanagedType.BStr)] string bsName);
    }
}
