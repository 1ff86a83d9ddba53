/*
 * Exposes a native three-component vector of doubles. It offers setters and a getter for its
 * components, addition and subtraction, normalization, and dot and cross products with other
 * ICAEVector3D objects. Operands pass as raw interface pointers, and vector results come back as
 * new runtime callable wrappers. Each member's vtable slot follows declaration order.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("f93e1143-d04d-4026-981b-a3a67d338ed8")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEVector3D
    {
        /// <summary>
        /// All three components are set in one call, which saves two round trips compared with
        /// three setComponent calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
        void setComponents([System.Runtime.InteropServices.In] double d_x, [System.Runtime.InteropServices.In] double d_y, [System.Runtime.InteropServices.In] double d_z);
        /// <summary>
        /// The direction is passed as the value of an enum whose type is not listed here. It
        /// crosses as its underlying integer, so the managed and native enum values must agree.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)]
        void setComponent([System.Runtime.InteropServices.In] _eANS_Directions e_Dir, [System.Runtime.InteropServices.In] double d_Location);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)]
        double getComponent([System.Runtime.InteropServices.In] _eANS_Directions e_Dir);
        /// <summary>
        /// The result is whatever vector pointer the native side returns, wrapped for managed use.
        /// Whether this vector is also changed is decided by the native implementation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICAEVector3D add([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In] ICAEVector3D pI_Vector);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICAEVector3D subtract([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In] ICAEVector3D pI_Vector);
        /// <summary>
        /// The method returns nothing, so any result of normalization is seen only through later
        /// reads of this object's components. A zero-length vector is handled however the native
        /// code chooses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)]
        void normalize();
        /// <summary>
        /// The dot product returns a plain double, while the cross product returns another vector
        /// wrapper, which the caller must hold or release like any COM reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)]
        double dotProduct([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In] ICAEVector3D pI_Vector);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICAEVector3D crossProduct([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In] ICAEVector3D pI_Vector);
    }
}
