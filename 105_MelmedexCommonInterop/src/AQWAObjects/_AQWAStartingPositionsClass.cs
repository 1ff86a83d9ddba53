/*
 * Declares a managed class that stands for a COM class, so creating it with new asks COM to
 * instantiate the class identified by the Guid, and every member call goes to that native object.
 * No member has a managed body: each accessor or method is extern with InternalCall, and its
 * DispId ties it to a dispatch member of the native object. The members form two groups: a common
 * group that also implements IAQWAObjectCommonHelper, and a group of double, uint and enum
 * properties plus StateCheck. The helper interface is also implemented explicitly with the same
 * DispIds, so a caller using either interface reaches the same native member. No value is held in
 * managed fields, so every read and write crosses into the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ClassInterfaceType.None means COM clients see only the implemented interfaces, not a
    /// generated class interface. ComImport together with the Guid makes construction a COM
    /// activation of that class. FCanCreate marks the type library entry as creatable.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("207b3b19-bc00-42fb-8ebf-c411d6cdb376")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _AQWAStartingPositionsClass : IAQWAStartingPositions, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Each DispId here must match the identifier the native object uses for the member; a
        /// wrong number reaches a different member or fails at call time.
        /// </summary>
        [DispId(51)]
        public extern virtual uint ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(51)] get; }

        [DispId(52)]
        public extern virtual KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(52)] get; }

        /// <summary>
        /// Strings cross as BSTRs in both directions, and [In] on the setter parameter means the
        /// value flows only into the call. NameSuffix, Hash and Image follow the same pattern.
        /// </summary>
        [DispId(1)]
        public extern virtual string Name { [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(1)]
            set; }

        [DispId(64)]
        public extern virtual bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(64)] get; }

        [DispId(65)]
        public extern virtual bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(65)] get; }

        [DispId(63)]
        public extern virtual string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(63)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        public extern virtual string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(5)]
            set; }

        [DispId(6)]
        public extern virtual string Hash { [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(6)]
            set; }

        [DispId(53)]
        public extern virtual string Image { [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(53)]
            set; }

        /// <summary>
        /// Read-only here, unlike Image just above, which can also be set.
        /// </summary>
        [DispId(54)]
        public extern virtual string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(54)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Both counts are computed by the native object on each read; nothing is cached on the
        /// managed side.
        /// </summary>
        [DispId(55)]
        public extern virtual int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(55)] get; }

        [DispId(56)]
        public extern virtual int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(56)] get; }

        /// <summary>
        /// The second argument is passed as an IDispatch pointer, so the object given must be
        /// usable through IDispatch. The dispid argument names a member, in the same way as the
        /// DispId attributes in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        public extern virtual void ButtonPress([In] int dispid, [In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Enum values cross as their underlying integers, so the managed enum members must keep
        /// the same numeric values as the native side.
        /// </summary>
        [DispId(4)]
        public extern virtual KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(4)]
            set; }

        [DispId(7)]
        public extern virtual bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(7)]
            set; }

        [DispId(60)]
        public extern virtual KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(60)] get; }

        [DispId(61)]
        public extern virtual bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(61)] get; }

        [DispId(62)]
        public extern virtual bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(62)] get; }

        /// <summary>
        /// C# has no named indexed properties, so this parameterised property appears as a get_
        /// method taking the member's dispid as its index. get_UnitType below uses the same
        /// dispid-keyed form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_ParamNameByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public extern virtual KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// The result is marshaled as a VARIANT (UnmanagedType.Struct on an object), so callers
        /// receive a boxed value or COM object and must cast it. The index goes straight to the
        /// native call with no managed range check; ChildrenCount reports how many children exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public extern virtual object get_Children([In] int i);

        /// <summary>
        /// This and the following double properties are plain get/set pairs on consecutive DispIds
        /// 101 to 109 and 114 to 116. Each assignment is a separate native call, so setting several
        /// values means several round trips, and the native object sees them one at a time.
        /// </summary>
        [DispId(101)]
        public extern virtual double X { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(101)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(101)] set; }

        [DispId(102)]
        public extern virtual double Y { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(102)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(102)] set; }

        [DispId(103)]
        public extern virtual double Z { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(103)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(103)] set; }

        [DispId(104)]
        public extern virtual double RX { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(104)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(104)] set; }

        [DispId(105)]
        public extern virtual double RY { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(105)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(105)] set; }

        [DispId(106)]
        public extern virtual double RZ { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(106)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(106)] set; }

        [DispId(107)]
        public extern virtual double DX { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(107)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(107)] set; }

        [DispId(108)]
        public extern virtual double DY { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(108)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(108)] set; }

        [DispId(109)]
        public extern virtual double DZ { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(109)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(109)] set; }

        [DispId(114)]
        public extern virtual double CX { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(114)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(114)] set; }

        [DispId(115)]
        public extern virtual double CY { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(115)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(115)] set; }

        [DispId(116)]
        public extern virtual double CZ { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(116)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(116)] set; }

        /// <summary>
        /// Structure, FixedPoint and ReferencePoint are uint values passed through unchanged.
        /// </summary>
        [DispId(111)]
        public extern virtual uint Structure { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(111)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(111)] set; }

        /// <summary>
        /// This property carries no DispId attribute in this class; its getter result is marshaled
        /// as a BSTR.
        /// </summary>
        public extern virtual string Visibility { [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set; }

        /// <summary>
        /// A settable enum, marshaled like UpdateType, as its underlying integer value.
        /// </summary>
        [DispId(110)]
        public extern virtual KAQWAStartingPositionsDefinition Definition { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(110)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(110)] set; }

        [DispId(113)]
        public extern virtual uint FixedPoint { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(113)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(113)] set; }

        [DispId(117)]
        public extern virtual uint ReferencePoint { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(117)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(117)] set; }

        /// <summary>
        /// Takes no arguments and returns nothing, so any effect shows up only in later property
        /// reads. A failing HRESULT from the native call surfaces as an exception under default COM
        /// interop rules.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        public extern virtual void StateCheck();

        /// <summary>
        /// These explicit implementations answer calls made through an IAQWAObjectCommonHelper
        /// reference. Each uses the same DispId as the matching public member above, so both routes
        /// reach the same native member.
        /// </summary>
        [DispId(51)]
        extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(51)] get; }

        [DispId(52)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(52)] get; }

        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(1)]
            set;
        }

        [DispId(64)]
        extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(64)] get; }

        [DispId(65)]
        extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(65)] get; }

        [DispId(63)]
        extern string IAQWAObjectCommonHelper.LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(63)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(5)]
            set;
        }

        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(6)]
            set;
        }

        /// <summary>
        /// Through IAQWAObjectCommonHelper, Image is read-only; setting it needs the public Image
        /// property on the class.
        /// </summary>
        [DispId(53)]
        extern string IAQWAObjectCommonHelper.Image { [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(54)]
        extern string IAQWAObjectCommonHelper.SelectedImage { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(54)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(55)]
        extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(55)] get; }

        [DispId(56)]
        extern int IAQWAObjectCommonHelper.PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(56)] get; }

        /// <summary>
        /// This has the same signature and DispId as the public ButtonPress, so either route passes
        /// the arguments to the native call unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(4)]
            set;
        }

        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(7)]
            set;
        }

        [DispId(60)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(60)] get; }

        [DispId(61)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(61)] get; }

        [DispId(62)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(62)] get; }

        /// <summary>
        /// Read-only, with no DispId attribute in this class; each read goes to the native object.
        /// </summary>
        public extern virtual uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
