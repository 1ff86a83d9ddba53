/*
 * Exposes a creatable COM object, registered under the Guid below, that holds display settings as
 * read-write members: step selection and step number, display, colour and line options, a results
 * flag, a component ID and a display type string. Every accessor is extern and is forwarded
 * through ICAEFEConnectorsRep, so setting a member writes straight to the COM object.
 * StepSelection carries no DispId, while the other members carry DispIds 2 to 9, which late-bound
 * IDispatch callers use.
 */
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

        public virtual extern int StepSelection {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        /// <summary>
        /// MethodCodeType.Runtime states that the runtime supplies the accessor body, and repeating
        /// DispId 2 on get and set keeps both accessors bound to the same dispatch ID.
        /// </summary>
        [DispId(2)]
        public virtual extern int StepNumber { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(2)] [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(3)]
        public virtual extern int DisplayOption { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(3)] [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(4)]
        public virtual extern int ColorOption { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(4)] [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(5)]
        public virtual extern int LineColor { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(5)] [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        /// <summary>
        /// ShowOnResults is the only boolean member, and DisplayType below is the only string,
        /// marshalled as a BSTR in both directions.
        /// </summary>
        [DispId(6)]
        public virtual extern bool ShowOnResults { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(6)] [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(7)]
        public virtual extern int LineThickness { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(7)] [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        /// <summary>
        /// ComponentId can be both read and set, unlike the read-only Id on the element wrapper.
        /// </summary>
        [DispId(8)]
        public virtual extern int ComponentId { [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(8)] [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(9)]
        public virtual extern string DisplayType { [DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(9)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

    }
}
