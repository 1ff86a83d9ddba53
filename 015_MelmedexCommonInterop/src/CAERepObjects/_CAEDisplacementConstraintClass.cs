/*
 * Connects managed code to a creatable COM object, found by the Guid below, that reports a flag
 * for each of the X, Y and Z components, a spatial-dependence flag, an ICAEBCConstraints interface
 * and a read-write Scoping string. Each member is extern and is forwarded through
 * ICAEDisplacementConstraint.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;


    /// <summary>
    ///     The coclass _CAEDisplacementConstraintClass represents COM component CAEDisplacementConstraint.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("354b1b71-dadb-43f2-91fb-2c4b2d09ff3b")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEDisplacementConstraintClass : ICAEDisplacementConstraint {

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
        /// The three isComponent…ConstantZero calls take no arguments and each covers one axis
        /// only, so checking all three axes takes three separate calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool isComponentXConstantZero();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool isComponentYConstantZero();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool isComponentZConstantZero();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEBCConstraints getConstraints();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool isSpatiallyDependent();
    }
}
