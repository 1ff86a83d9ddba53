/*
 * Declares the managed view of a COM interface, identified by its GUID, for reading, setting and
 * evaluating a function object. It has eight read/write properties and evaluateExpression, which
 * takes three ICAEPropertyValue arguments and returns a new one. Every property passes an
 * ICAEPropertyValue interface pointer in both directions. The interface is IUnknown-based, so
 * callers bind through the vtable in declaration order, and members cannot be reordered, added or
 * removed unless the native layout changes the same way.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("8d5650ab-7660-4a34-bb78-64fa41482eeb"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEFunction
    {
        /// <summary>
        /// Each property takes two vtable slots, getter then setter, in the order written. After
        /// the three IUnknown methods, Expression's getter is zero-based slot 3 and its setter slot
        /// 4.
        /// </summary>
        ICAEPropertyValue Expression { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        ICAEPropertyValue ExpressionUnit { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        ICAEPropertyValue ExpressionUnitCategory { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        ICAEPropertyValue LengthUnit { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        ICAEPropertyValue TimeUnit { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        ICAEPropertyValue LowerLimit { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        ICAEPropertyValue UpperLimit { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        ICAEPropertyValue Independents { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        /// <summary>
        /// With eight properties ahead of it, this method sits at zero-based vtable slot 19 (3
        /// IUnknown slots plus 16 accessors), and vtable calls do not use its DispId. All three
        /// arguments are marshaled in only, and the result comes back as an interface pointer.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEPropertyValue evaluateExpression([In, MarshalAs(UnmanagedType.Interface)] ICAEPropertyValue pDoubleTime, [In, MarshalAs(UnmanagedType.Interface)] ICAEPropertyValue pDoubleComponent, [In, MarshalAs(UnmanagedType.Interface)] ICAEPropertyValue pDoublePath);
    }
}
