/*
 * Wraps a native line body object so managed code can create it with new and read or write its
 * identifiers, name, section values and material values. Each member is an extern stub whose call
 * the runtime forwards to the COM object through IMBDLineBody. No value is stored on the managed
 * side, so every get and every set is a separate call into native code, and a set changes only the
 * native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    /// <summary>
    /// ComImport with this Guid makes new _MBDLineBodyClass() ask COM to create the class
    /// registered under that identifier; if it is not registered, construction throws a
    /// COMException instead of returning an object.
    /// </summary>
    [ComImport()]
    [Guid("09c1988c-75f8-4949-903d-cfb7753d85b8")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _MBDLineBodyClass : IMBDLineBody
    {
        /// <summary>
        /// Each DispId must match the identifier the native interface assigns, because late-bound
        /// IDispatch callers reach the member by number rather than by name; changing a number here
        /// breaks them without any compile error.
        /// </summary>
        [DispId(1)]
        public virtual extern uint Id
        {
            // InternalCall with the Runtime code type means there is no managed body: the runtime
            // makes the call into the COM object, and a failing HRESULT comes back as an
            // exception.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // The In attribute marks the new value as passed into the native side only; nothing is
            // copied back to the caller.
            [DispId(1)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// Identifiers are unsigned 32-bit values, so 3000000000 is valid here but would overflow a
        /// checked cast to int.
        /// </summary>
        [DispId(2)]
        public virtual extern uint PartId
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(2)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(3)]
        public virtual extern uint GId
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(4)]
        public virtual extern string Name
        {
            // The string crosses as a BSTR: the marshaler builds a native BSTR from the managed
            // string on set and makes a new managed string from the returned BSTR on get.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(4)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// The section and material values are plain doubles passed by value, and the managed side
        /// applies no unit conversion or range check before they reach the native object.
        /// </summary>
        [DispId(5)]
        public virtual extern double Area
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(5)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(6)]
        public virtual extern double Iyy
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(6)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(7)]
        public virtual extern double Iyz
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(7)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(8)]
        public virtual extern double Izz
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(8)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(9)]
        public virtual extern double YoungModulus
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(9)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(10)]
        public virtual extern double PoissonRatio
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(10)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(11)]
        public virtual extern double Density
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(11)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
    }
}
