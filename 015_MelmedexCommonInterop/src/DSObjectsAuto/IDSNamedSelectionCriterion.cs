/*
 * Declares a COM interface for one criterion of a named selection. Its read-write properties hold
 * an action, an active flag, a criterion kind, an operator, a geometry type, two numeric bounds, a
 * coordinate system and a VARIANT value. A read-only OnChanged property returns a delegate object.
 * Because the interface is IUnknown-based, managed calls reach the object only through vtable
 * slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto {
    /// <summary>
    /// Under InterfaceIsIUnknown the DispId attributes do not route managed calls. Each accessor
    /// takes the next vtable slot in declaration order, so inserting or reordering members shifts
    /// every later slot and sends calls to the wrong native method.
    /// </summary>
    [ComImport()]
    [Guid("38f1ec29-7db1-4233-b706-43961237fb8c")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSNamedSelectionCriterion {
        [DispId(1)]
        Melmedex.Common.Interop.DSObjectTypes.DS_NSAction Action { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(2)]
        bool Active { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(3)]
        Melmedex.Common.Interop.DSObjectTypes.DS_NSCriterion Criterion { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(4)]
        Melmedex.Common.Interop.DSObjectTypes.DS_NSOperator Operator { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(5)]
        Melmedex.Common.Interop.DSObjectTypes.DS_NSGeometryType GeometryType { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
        /// <summary>
        /// LowerBound and UpperBound are plain doubles. This interface enforces no relation between
        /// them or with Operator, so any range rule lies with the COM object.
        /// </summary>
        [DispId(6)]
        double LowerBound { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(7)]
        double UpperBound { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(8)]
        uint CoordinateSystem { [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(9)]
        object Value { [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// OnChanged has only a getter and returns the delegate as an interface pointer rather than
        /// as IDispatch.
        /// </summary>
        [DispId(10)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnChanged { [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
