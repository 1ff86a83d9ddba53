/*
 * Exposes a creatable COM object, identified by the Guid below, with a read-write Scoping string
 * and a getVector call that returns an ICAEBCVector interface. Every member is extern, and the
 * runtime forwards it to the COM object through ICAEDirectionalForceIntensity.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;


    /// <summary>
    ///     The coclass _CAEDirectionalForceIntensityClass represents COM component CAEDirectionalForceIntensity.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("45cf9cc1-8a81-4598-a6a9-ef713fc8362a")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEDirectionalForceIntensityClass : ICAEDirectionalForceIntensity {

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
        /// getVector returns a COM interface pointer, which the runtime wraps as an ICAEBCVector.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEBCVector getVector();
    }
}
