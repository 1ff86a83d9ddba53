/*
 * Gives .NET code typed access to one COM element object through a dual interface. ID, Type and
 * Class are read-only; Nodes and Attributes can be read and replaced. Init supplies two ints, an
 * attributes object and a node collection in one call, and get_Attribute/get_AttributeId look up
 * single attributes by enum. Declaration order fixes the vtable layout, so members must not be
 * reordered.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
    [Guid("ddd3f4dd-387b-4eab-a9b3-36fcb9db9fba")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IFEElement
    {
        [DispId(1)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        [DispId(2)]
        uint Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        /// <summary>
        /// Takes two ints, then an attributes object and a node collection, each passed as a COM
        /// interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Init([In] int _BIDL_NAME_0000, [In] int lElemType, [In] [MarshalAs(UnmanagedType.Interface)] IFEElementAttributes _BIDL_NAME_0001, [In] [MarshalAs(UnmanagedType.Interface)] IFENodeCollection pVal);
        [DispId(4)]
        IFENodeCollection Nodes
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        [DispId(5)]
        int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
        [DispId(6)]
        IFEElementAttributes Attributes
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// The get_ prefix marks a parameterized COM property getter. The value returns as a
        /// VARIANT, so callers receive a boxed object whose type depends on the attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Attribute([In] _eAttribute eAttribute, [In, MarshalAs(UnmanagedType.Interface)] IFEModel pModel);

        /// <summary>
        /// Returns an int for the given attribute enum value, as a separate call from
        /// get_Attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        int get_AttributeId([In] _eAttribute eAttribute);
    }
}
