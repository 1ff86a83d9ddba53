/*
 * Describes one native parameter through a dual COM interface: its name, its current value with
 * upper and lower bounds, its type, an edit flag, an entity state and a numeric id. Each
 * property's getter and setter take vtable slots in declaration order after the IDispatch methods,
 * so members must not be reordered or inserted. Instances are handed out by the indexer and
 * get_Parameter of IPmParameterColl and by IPmEnumParameters.Next.
 */
using Melmedex.Common.Interop.DSPartMgrTypes;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSPartMgr {
    [ComImport]
    [Guid("F02678FB-A3DA-4A13-9DE9-8B96F45B42AD")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmParameter {
        [DispId(1)]
        string Name {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)] get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In] [param: MarshalAs(UnmanagedType.BStr)] set;
        }

        /// <summary>
        /// Marshalled as a VARIANT, so the runtime boxes the native value into whatever managed
        /// type matches the VARIANT type it carries, and a boxed value passed to the setter is
        /// converted back the same way.
        /// </summary>
        [DispId(2)]
        object Value {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Struct)] get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In] [param: MarshalAs(UnmanagedType.Struct)] set;
        }

        /// <summary>
        /// MaxValue and MinValue use the same VARIANT marshalling as Value.
        /// </summary>
        [DispId(3)]
        object MaxValue {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Struct)] get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In] [param: MarshalAs(UnmanagedType.Struct)] set;
        }

        [DispId(4)]
        object MinValue {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)] get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In] [param: MarshalAs(UnmanagedType.Struct)] set;
        }

        /// <summary>
        /// Type is settable on its own; nothing in this interface ties it to the kind of object
        /// stored in Value.
        /// </summary>
        [DispId(5)]
        eParameterType Type {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In] set;
        }

        /// <summary>
        /// Read-only, unlike AllowEdit, and typed as int, so callers receive the raw value rather
        /// than a bool.
        /// </summary>
        [DispId(6)]
        int IsModified {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(7)]
        int AllowEdit {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In] set;
        }

        [DispId(8)]
        eEntityState EntityState {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In] set;
        }

        [DispId(9)]
        uint Id {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In] set;
        }
    }
}
