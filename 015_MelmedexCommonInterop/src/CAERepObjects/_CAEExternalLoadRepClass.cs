/*
 * Exposes a creatable COM object whose only member, fillFromLoadVariation, takes an integer unit
 * system, returns nothing and forwards the call through ICAEExternalLoadRep.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;


    /// <summary>
    ///     The coclass _CAEExternalLoadRepClass represents COM component CAEExternalLoadRep.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("7c2e1b9a-4c4f-4d3e-bcf3-1a41a7f3374f")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEExternalLoadRepClass : ICAEExternalLoadRep {

        /// <summary>
        /// UnitSystem is passed by value as a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void fillFromLoadVariation([In()] int UnitSystem);
    }
}
