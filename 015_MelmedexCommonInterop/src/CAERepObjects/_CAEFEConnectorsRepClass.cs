namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;


    /// <summary>
    ///     The coclass _CAEFEConnectorsRepClass represents COM component CAEFEConnectorsRep.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("e42b8f56-7c98-44a2-bfa4-30f9f60d7f80")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEFEConnectorsRepClass : ICAEFEConnectorsRep {

        /// <summary>
        /// StepSelection is a plain int in both directions, with no range checked on the managed
        /// side.
        /// </summary>
        public virtual extern int StepSelection {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
}
