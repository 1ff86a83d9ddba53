/*
 * Wraps a COM object holding a beam section's data: an id, a section type from _eSectionProp, a
 * table of doubles addressed by section and index, and several offset settings. Every member is an
 * extern stub that the runtime forwards to the COM object. Getter and setter pairs share one
 * DispId, so late-bound callers see a single property. Per-end offsets are read and written with
 * an end number, while UserOffsetX, UserOffsetY and the offset-type strings are plain properties.
 * Copy pulls values from another section object.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Instances are created through COM from this class id. Members must keep their DispIds,
    /// because that is how dispatch-based callers find them.
    /// </summary>
    [ComImport, Guid("e650aa3a-468c-46e3-b344-73dd47eeeb77"), TypeLibType((short) 2), ClassInterface((short) 0)]
    public class _FEBeamSectionClass : IFEBeamSection
    {
        [DispId(1)]
        public virtual extern int Id { [param: In] [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        [DispId(2)]
        public virtual extern _eSectionProp SectionType { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// get_SectionData and set_SectionData share DispId 3 and form one indexed property with
        /// two int arguments. The second argument has no [In], but as a by-value int it is still
        /// passed in only.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double get_SectionData([In] int lSection, int lIndex);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_SectionData([In] int lSection, int lIndex, [In] double dValue);
        [DispId(4)]
        public virtual extern int NumCrossSections { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// String properties are marshaled as BSTR in both directions, so a managed null passes as
        /// a null BSTR.
        /// </summary>
        [DispId(5)]
        public virtual extern string OffsetType { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(6)]
        public virtual extern double UserOffsetX { [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] get; }
        [DispId(7)]
        public virtual extern double UserOffsetY { [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] get; }
        /// <summary>
        /// The per-end offsets each pair a getter with a setter on one DispId (8, 9 and 10 for X, Y
        /// and Z). Each axis is therefore one indexed property keyed by the end number.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double get_OffsetX([In] int lEnd);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_OffsetX([In] int lEnd, [In] double dOffsetX);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double get_OffsetY([In] int lEnd);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_OffsetY([In] int lEnd, [In] double dOffsetY);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double get_OffsetZ([In] int lEnd);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_OffsetZ([In] int lEnd, [In] double dOffsetZ);
        [DispId(11)]
        public virtual extern string OffsetTypeEndA { [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(12)]
        public virtual extern string OffsetTypeEndB { [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Copy takes the source section as an interface pointer plus vbCopyOffsets. With no
        /// MarshalAs, a bool parameter on a COM-imported method is marshaled as VARIANT_BOOL.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Copy([In, MarshalAs(UnmanagedType.Interface)] IFEBeamSection pIFEBeamSection, [In] bool vbCopyOffsets);
        /// <summary>
        /// hasDoubleOffsets has only a getter, so managed code can read it but can't assign it.
        /// </summary>
        [DispId(14)]
        public virtual extern bool hasDoubleOffsets { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)] get; }
    }
}
