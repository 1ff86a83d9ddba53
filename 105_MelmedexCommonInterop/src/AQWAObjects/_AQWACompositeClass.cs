/*
 * Exposes a COM class to .NET as a runtime-callable wrapper. Every member is declared extern with
 * a runtime-supplied body, so each get, set or call is forwarded by the CLR to the underlying COM
 * object instead of running managed code. The class implements IAQWAComposite and
 * IAQWAObjectCommonHelper, and the public virtual members and the explicit IAQWAObjectCommonHelper
 * members carry matching DispId numbers, so both paths lead to the same COM entry points. Data
 * crossing the boundary is converted by the interop marshaller: strings travel as BSTRs, the child
 * lookup result as a VARIANT and the button-press argument as an IDispatch pointer. No state is
 * held on the managed side; every value lives in the COM object and is fetched on each access.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so callers
    /// reach the object through the interfaces it implements. ComImport together with the Guid
    /// tells the CLR that instances are created through COM using that class identifier, and
    /// FCanCreate marks the class as creatable in its type library. The DispId values below must
    /// match the COM definition this wrapper mirrors, because they are the identifiers the dispatch
    /// side binds to.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("dd29d70a-bae6-437f-ab9b-1ad6aff75bf6")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _AQWACompositeClass : IAQWAComposite, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime means the accessor has no managed body; the CLR
        /// provides it and routes the call to the COM object. Every extern member in this class
        /// follows the same pattern, so changing a signature here changes the native call rather
        /// than any managed implementation.
        /// </summary>
        [DispId(51)]
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(51)] get; }

        [DispId(52)]
        public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(52)] get; }

        [DispId(1)]
        public virtual extern string Name
        {
            // The getter receives a BSTR that the marshaller turns into a managed string. The
            // setter's value is marked In, so it is marshalled one way to the COM object and not
            // copied back.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// This flag and the other get-only members have no managed backing field. Each read asks
        /// the COM object again, so two reads can return different values if the COM side changes
        /// in between.
        /// </summary>
        [DispId(64)]
        public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(64)] get; }

        [DispId(65)]
        public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(65)] get; }

        [DispId(63)]
        public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(63)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        public virtual extern string NameSuffix
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        public virtual extern string Hash
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(53)]
        public virtual extern string Image
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(53)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(53)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(54)]
        public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(54)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(55)]
        public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(55)] get; }

        [DispId(56)]
        public virtual extern int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(56)] get; }

        /// <summary>
        /// pDisp is marshalled as an IDispatch pointer, so whatever object is passed must be
        /// exposable to COM through IDispatch. dispid is an int passed by value alongside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(59)]
        public virtual extern void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Enum-typed members such as this one, Class and UptoDateState cross the boundary as their
        /// underlying integer values. The KAQWA enum definitions must therefore match the COM side,
        /// or the same number will mean different things on each end.
        /// </summary>
        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)]
            [param: In]
            set;
        }

        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)]
            [param: In]
            set;
        }

        [DispId(60)]
        public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(60)] get; }

        [DispId(61)]
        public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(61)] get; }

        [DispId(62)]
        public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(62)] get; }

        /// <summary>
        /// C# has no named parameterised properties, so COM property getters that take an argument
        /// appear here as plain methods with the get_ prefix. Both this method and get_UnitType
        /// take an int dispid, and the COM object decides what each number maps to.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// The result arrives as a VARIANT and is converted to a managed object, so callers must
        /// cast it to the type they expect. The wrapper performs no range check on i, so any
        /// handling of an out-of-range index happens in the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(57)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);

        /// <summary>
        /// This and the following double properties are read and written directly against the COM
        /// object as 8-byte floating-point values. No validation, clamping or unit conversion
        /// happens on the managed side, so any limits are enforced by the COM object, if at all.
        /// </summary>
        [DispId(101)]
        public virtual extern double Mass
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(101)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(101)]
            [param: In]
            set;
        }

        [DispId(102)]
        public virtual extern double ECSA
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(102)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(102)]
            [param: In]
            set;
        }

        [DispId(103)]
        public virtual extern double StiffnessEA
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(103)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(103)]
            [param: In]
            set;
        }

        [DispId(104)]
        public virtual extern double MaxTension
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(104)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(104)]
            [param: In]
            set;
        }

        [DispId(106)]
        public virtual extern double MassCoefCa
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(106)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(106)]
            [param: In]
            set;
        }

        [DispId(107)]
        public virtual extern double DragCoefCd
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(107)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(107)]
            [param: In]
            set;
        }

        [DispId(108)]
        public virtual extern double EquivDiam
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(108)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(108)]
            [param: In]
            set;
        }

        [DispId(109)]
        public virtual extern double InlineDragCd
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(109)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(109)]
            [param: In]
            set;
        }

        [DispId(111)]
        public virtual extern double BendingStiffness
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(111)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(111)]
            [param: In]
            set;
        }

        [DispId(112)]
        public virtual extern double AxialStiffnessCoeffA
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(112)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(112)]
            [param: In]
            set;
        }

        [DispId(113)]
        public virtual extern double AxialStiffnessCoeffB
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(113)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(113)]
            [param: In]
            set;
        }

        [DispId(114)]
        public virtual extern double AxialStiffnessCoeffC
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(114)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(114)]
            [param: In]
            set;
        }

        /// <summary>
        /// StateCheck takes no arguments and returns void, and it is not marked PreserveSig. A
        /// failing HRESULT from the COM side is therefore raised by the runtime as an exception
        /// rather than returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(110)]
        public virtual extern void StateCheck();

        /// <summary>
        /// The explicit IAQWAObjectCommonHelper implementations repeat the public members with the
        /// same DispId numbers. A call through an IAQWAObjectCommonHelper reference and one through
        /// the class reference reach the same COM member. As explicit implementations, they are not
        /// virtual and cannot be overridden in a derived class.
        /// </summary>
        [DispId(51)]
        extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(51)] get; }

        [DispId(52)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(52)] get; }

        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(64)]
        extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(64)] get; }

        [DispId(65)]
        extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(65)] get; }

        [DispId(63)]
        extern string IAQWAObjectCommonHelper.LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(63)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Through IAQWAObjectCommonHelper, Image is get-only, while the public Image above also
        /// has a setter; both use DispId 53. Writing Image therefore needs a reference typed as the
        /// class, not as IAQWAObjectCommonHelper.
        /// </summary>
        [DispId(53)]
        extern string IAQWAObjectCommonHelper.Image { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(53)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(54)]
        extern string IAQWAObjectCommonHelper.SelectedImage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(54)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(55)]
        extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(55)] get; }

        [DispId(56)]
        extern int IAQWAObjectCommonHelper.PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(56)] get; }

        /// <summary>
        /// Visibility sits among the explicit interface members but is a public virtual member of
        /// the class itself. It has a BSTR-marshalled getter and an In setter, following the same
        /// runtime-call pattern.
        /// </summary>
        public virtual extern string Visibility
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(59)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)]
            [param: In]
            set;
        }

        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)]
            [param: In]
            set;
        }

        [DispId(60)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(60)] get; }

        [DispId(61)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(61)] get; }

        [DispId(62)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(62)] get; }

        /// <summary>
        /// ParentID is also a public get-only member of the class itself, not an explicit interface
        /// implementation. It returns an unsigned 32-bit value, the same type as ID.
        /// </summary>
        public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }


    }

}
