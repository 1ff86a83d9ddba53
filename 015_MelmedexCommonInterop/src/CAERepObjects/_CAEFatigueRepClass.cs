/*
 * Exposes a creatable COM object whose single member, getNumberOfFatigueTools, returns an int from
 * the object through ICAEFatigueRep; nothing is computed or cached in managed code.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;


    /// <summary>
    ///     The coclass _CAEFatigueRepClass represents COM component CAEFatigueRep.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("d44871d0-b6ec-42a2-b1db-0b39726ff21b")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEFatigueRepClass : ICAEFatigueRep {

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int getNumberOfFatigueTools();
    }
}
