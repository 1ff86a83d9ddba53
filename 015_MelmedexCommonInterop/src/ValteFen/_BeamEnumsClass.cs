/*
 * Declares the managed face of a creatable COM class that maps beam type constants to names.
 * Writing new _BeamEnumsClass() creates the COM object registered under the Guid, and every member
 * is an extern stub that the runtime forwards to that object. The read-only properties hand out
 * the eBeamType constants. getValue and getString convert between a name and a constant, and
 * getLocaleValue and getLocaleString do the same on the locale side. InitializeLocaleStrings
 * receives an IWBStringTable.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None means no managed class interface is generated, so callers reach the
    /// members through IBeamEnums. The Guid is the CLSID used at creation and must match the
    /// registered COM class.
    /// </summary>
    [ComImport, Guid("7e5f4ee8-7188-4da0-96a8-b64f35286a04"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _BeamEnumsClass : IBeamEnums
    {
        /// <summary>
        /// Each DispId identifies a member to IDispatch callers and must equal the id in the type
        /// library. Renumbering would make late-bound calls reach a different COM member.
        /// </summary>
        [DispId(1)]
        public virtual extern Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeUndefined { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        [DispId(2)]
        public virtual extern Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeRECT { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(3)]
        public virtual extern Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeQUAD { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        [DispId(4)]
        public virtual extern Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeCSOL { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }

        [DispId(5)]
        public virtual extern Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeCTUB { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }

        [DispId(6)]
        public virtual extern Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeCHAN { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }

        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        [DispId(8)]
        public virtual extern Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeL { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }

        [DispId(9)]
        public virtual extern Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeI { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; }

        [DispId(10)]
        public virtual extern Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeT { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; }

        [DispId(11)]
        public virtual extern Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeHATS { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

        [DispId(12)]
        public virtual extern Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeHREC { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

        [DispId(13)]
        public virtual extern Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeASEC { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; }

        [DispId(14)]
        public virtual extern Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeEnd { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }

    
        /// <summary>
        /// extern with InternalCall means there is no managed body, so the runtime supplies the
        /// call into the COM object. The string table crosses as a COM interface pointer.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitializeLocaleStrings([In, MarshalAs(UnmanagedType.Interface)] Interop.WBUtils.IWBStringTable pStringTable);

        /// <summary>
        /// The name is marshaled as a BSTR, and the result is whatever eBeamType constant the COM
        /// object returns for it.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.BeamEnums.eBeamType getValue([In, MarshalAs(UnmanagedType.BStr)] string bstrName);

        /// <summary>
        /// This is the reverse of getValue: a constant goes in, and the BSTR that comes back is
        /// turned into a managed string by the marshaler.
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getString([In] Melmedex.Common.Interop.BeamEnums.eBeamType eVal);

        /// <summary>
        /// This is the locale counterpart of getValue, with the same BSTR-in, eBeamType-out
        /// signature.
        /// </summary>
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.BeamEnums.eBeamType getLocaleValue([In, MarshalAs(UnmanagedType.BStr)] string bstrName);

        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getLocaleString([In] Melmedex.Common.Interop.BeamEnums.eBeamType eVal);


        /// <summary>
        /// kBeamTypeMESH keeps dispatch id 20, which is above the method ids 15 through 0x13 (19).
        /// Its position in the file does not matter; only the id does.
        /// </summary>
        [DispId(20)]
        public virtual extern Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeMESH { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }
    }
}
