/*
 * Declares the COM dual interface for a beam section object that managed code drives through a
 * runtime-callable wrapper. SectionType holds a _eSectionProp value. Section data is read and
 * written per cross section and per data slot through get_SectionData/set_SectionData. Offsets are
 * held both as string type names and as numbers: UserOffsetX/UserOffsetY, plus get_/set_ pairs for
 * X, Y and Z indexed by lEnd. Copy takes another section and a flag, and hasDoubleOffsets is
 * read-only with its value supplied by the server.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
    [Guid("566295cc-0f7a-4d58-ac1b-d1470982260c")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEBeamSection
    {
        [DispIdAttribute(1)]
        int Id { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(1)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(1)][param: In] set; }

        [DispIdAttribute(2)]
        _eSectionProp SectionType { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(2)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(2)][param: In] set; }

        /// <summary>
        /// This is one dispatch property with two indexes: lSection picks the cross section and
        /// lIndex the slot within it. Only lSection carries [In], and that changes nothing for an
        /// int passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        double get_SectionData([In] int lSection, int lIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        void set_SectionData([In] int lSection, int lIndex, [In] double dValue);

        [DispIdAttribute(4)]
        int NumCrossSections { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(4)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(4)][param: In] set; }

        /// <summary>
        /// String properties marshal as BSTR, so the runtime converts and frees the COM string on
        /// each call; a null managed string goes across as a null BSTR.
        /// </summary>
        [DispIdAttribute(5)]
        string OffsetType { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(5)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(5)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispIdAttribute(6)]
        double UserOffsetX { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(6)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(6)][param: In] set; }

        [DispIdAttribute(7)]
        double UserOffsetY { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(7)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(7)][param: In] set; }

        /// <summary>
        /// lEnd selects the end that the offset belongs to, and only the COM server enforces which
        /// values are accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        double get_OffsetX([In] int lEnd);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        void set_OffsetX([In] int lEnd, [In] double dOffsetX);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        double get_OffsetY([In] int lEnd);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        void set_OffsetY([In] int lEnd, [In] double dOffsetY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10)]
        double get_OffsetZ([In] int lEnd);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10)]
        void set_OffsetZ([In] int lEnd, [In] double dOffsetZ);

        [DispIdAttribute(11)]
        string OffsetTypeEndA { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(11)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(11)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispIdAttribute(12)]
        string OffsetTypeEndB { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(12)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(12)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(13)]
        void Copy([In, MarshalAs(UnmanagedType.Interface)] IFEBeamSection pIFEBeamSection, [In] bool vbCopyOffsets);

        /// <summary>
        /// No set accessor is declared, so managed code can only read this value.
        /// </summary>
        [DispIdAttribute(14)]
        bool hasDoubleOffsets { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(14)] get; }
    }
}
