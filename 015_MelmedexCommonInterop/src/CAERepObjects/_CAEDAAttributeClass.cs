/*
 * Exposes a COM object with five read-write members to managed code: name, type, application and
 * default, marshalled as BSTR strings, and Validation, marshalled as an ICAEVector interface
 * pointer. Creating the class with new asks COM for the object registered under the Guid below.
 * Each accessor is an extern call that the runtime forwards to the matching ICAEDAAttribute
 * member, and no state is kept on the managed side.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;


    /// <summary>
    ///     The coclass _CAEDAAttributeClass represents COM component CAEDAAttribute.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("62641870-55d4-42b4-a06a-1bbdf435bfde")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEDAAttributeClass : ICAEDAAttribute {

        /// <summary>
        /// Strings cross the boundary as BSTRs in both directions, and each get call marshals the
        /// returned BSTR into a new managed string.
        /// </summary>
        public virtual extern string AttributeName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        public virtual extern string AttributeType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        public virtual extern string Application {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Validation is marshalled as a COM interface pointer, not as text, so the getter returns
        /// an ICAEVector wrapper and the setter takes one.
        /// </summary>
        public virtual extern ICAEVector Validation {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        public virtual extern string Default {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
