/*
 * Binds the COM class registered under the Guid below to managed code: `new _CAECurrentClass()`
 * creates the COM object, and each extern member forwards to it through the runtime rather than
 * running managed code. Through ICAECurrent it offers a Scoping string that can be read and set, a
 * phase angle that is read and written together with a units string, and getScalar, which returns
 * an ICAEBCScalar.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;


    /// <summary>
    ///     The coclass _CAECurrentClass represents COM component CAECurrent.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8e5374c4-2ee5-4f8f-9a9c-868837a08934")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAECurrentClass : ICAECurrent {

        public virtual extern string Scoping {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The phase angle takes a units string as well as its value, so it is a parameterized
        /// property and appears as a get_/set_ method pair that each take bsUnits, not as a C#
        /// property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_PhaseAngle([In, MarshalAs(UnmanagedType.BStr)] string bsUnits, [In()] double dPhaseAngle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_PhaseAngle([In, MarshalAs(UnmanagedType.BStr)] string bsUnits);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEBCScalar getScalar();
    }
}
