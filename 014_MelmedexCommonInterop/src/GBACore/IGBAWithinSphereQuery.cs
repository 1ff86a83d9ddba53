/*
 * Declares an unmanaged COM query interface that holds one IGBASphere, with its center and radius,
 * and is walked by a visitor through Accept.
 */
namespace Melmedex.Common.Interop.GBACore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("c75399e9-43ab-4b95-8a52-44f48b51dc87"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IGBAWithinSphereQuery : IGBAQuery
    {
        /// <summary>
        /// Takes IGBAQuery's slot ahead of the Sphere getter and setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);

        /// <summary>
        /// The setter takes an interface pointer to a sphere object.
        /// </summary>
        [DispId(1)]
        IGBASphere Sphere { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }
}
