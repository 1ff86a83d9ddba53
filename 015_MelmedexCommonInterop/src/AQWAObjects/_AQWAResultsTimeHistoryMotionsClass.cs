/*
 * Declares a COM-imported class whose every member is an extern call into the COM object created
 * from the class GUID, so the managed side holds no state or logic of its own. Callers read and
 * write the object's properties and call its methods, and the runtime marshals strings as BSTR,
 * children as VARIANT and callback objects as IDispatch. Each common-helper member is declared
 * twice: once as a public virtual member and once as an explicit IAQWAObjectCommonHelper
 * implementation. Both copies carry the same dispatch numbers.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ComImport, using new on this class asks COM to create the object registered under this
    /// GUID. ClassInterfaceType.None means no class interface is generated, so members are reached
    /// through the interfaces it implements.
    /// </summary>
    [Guid("AF4AED77-4270-434C-AAA7-74EC176DA984")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _AQWAResultsTimeHistoryMotionsClass : IAQWAResultsTimeHistoryMotions, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// This DispId matches the explicit IAQWAObjectCommonHelper.ID below. The same pairing
        /// holds for every helper member, so a change to a number here must be made in both places
        /// to keep them alike.
        /// </summary>
        [DispId(11)]
        public virtual extern uint ID
        { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }
        [DispId(12)]
        public virtual extern KAQWAClassID Class
        { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }
        /// <summary>
        /// Name has both accessors. The string crosses the boundary as a BSTR both ways, and the
        /// setter is marked In, so the value only flows into the COM object.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        /// <summary>
        /// The hex ids here are decimal 24 for IsPropagated, 25 for IsLinked and 23 for
        /// LinkedItemName. Together with 0x15 (21) and 0x16 (22) they fill the gap after
        /// UptoDateState at 20.
        /// </summary>
        [DispId(0x18)]
        public virtual extern bool IsPropagated
        { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; }
        [DispId(0x19)]
        public virtual extern bool IsLinked
        { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; }
        [DispId(0x17)]
        public virtual extern string LinkedItemName
        { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        public virtual extern string NameSuffix
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(6)]
        public virtual extern string Hash
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(13)]
        public virtual extern string Image
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)][return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)][param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(14)]
        public virtual extern string SelectedImage
        { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(15)]
        public virtual extern int ChildrenCount
        { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }
        /// <summary>
        /// ButtonPress uses DispId 0x13, which is 19. It takes a dispatch number as an int and an
        /// object passed to COM as an IDispatch pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        public virtual extern void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][param: In] set;
        }
        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)][param: In] set;
        }
        /// <summary>
        /// This is a plain method taking a dispatch number and returning a BSTR-marshalled string,
        /// not a property. Callers pass the int directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
        /// <summary>
        /// It takes the same kind of dispid argument as the method above and returns a KAQWAType
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);
        [DispId(20)]
        public virtual extern KAQWAIconState UptoDateState
        { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }
        [DispId(0x15)]
        public virtual extern bool IsAnalysisSpecific
        { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; }
        [DispId(0x16)]
        public virtual extern bool IsHiddenFromTree
        { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; }
        /// <summary>
        /// The result is marshalled as a VARIANT (UnmanagedType.Struct on object), so the caller
        /// receives whatever type the variant holds and must cast it. ChildrenCount is the matching
        /// count property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);
        /// <summary>
        /// ClearResults uses decimal DispId 30, takes no arguments and returns nothing.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearResults();
        /// <summary>
        /// 0x7b is 123, well above the other ids in this class. Both accessors share it.
        /// </summary>
        [DispId(0x7b)]
        public virtual extern bool IsAnimating
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7b)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7b)][param: In] set;
        }
        /// <summary>
        /// These explicit implementations are reachable only through an IAQWAObjectCommonHelper
        /// reference. Each one repeats the accessors and marshalling of its public counterpart,
        /// except where noted.
        /// </summary>
        [DispId(11)]
        extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }
        [DispId(12)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }
        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x18)]
        extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; }
        [DispId(0x19)]
        extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; }
        [DispId(0x17)]
        extern string IAQWAObjectCommonHelper.LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Unlike the public Image property, this helper version has only a getter. Code holding
        /// just an IAQWAObjectCommonHelper reference cannot set Image through it.
        /// </summary>
        [DispId(13)]
        extern string IAQWAObjectCommonHelper.Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(14)]
        extern string IAQWAObjectCommonHelper.SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(15)]
        extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }
        /// <summary>
        /// Visibility carries no DispId attribute. Its setter is marked In without MarshalAs, so
        /// default string marshalling applies to the value passed in.
        /// </summary>
        public virtual extern string Visibility
        { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][param: In] set; }
        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)][param: In] set; }
        [DispId(20)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }
        [DispId(0x15)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; }
        [DispId(0x16)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; }
        /// <summary>
        /// ParentID is read-only and has no DispId attribute. It is also not among the explicit
        /// IAQWAObjectCommonHelper members declared above.
        /// </summary>
        public virtual extern uint ParentID
        { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
