/*
 * Lets managed code create the COM object registered under the Guid below and use it through
 * ICAEDirectionalPressure: a Scoping string that can be read and set, and getVector, which returns
 * its ICAEBCVector. No body runs in managed code; each extern member is a runtime call into the
 * object.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;


    /// <summary>
    ///     The coclass _CAEDirectionalPressureClass represents COM component CAEDirectionalPressure.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("6e66c31d-4efa-462e-a5c7-6bc57a75d4bd")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEDirectionalPressureClass : ICAEDirectionalPressure {

        public virtual extern string Scoping {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEBCVector getVector();
    }
}
