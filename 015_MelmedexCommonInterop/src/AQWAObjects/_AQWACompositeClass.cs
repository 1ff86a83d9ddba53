/*
 * Wraps a COM class as a managed type so that managed code can read and write the fields of one
 * composite item and walk its children. Every member is extern with InternalCall, so no body runs
 * in managed code: each get, set or call is marshaled to the underlying COM object, and a failing
 * HRESULT comes back as an exception. The class keeps no state of its own. A value read after a
 * write is whatever the COM object stores. Most dispatch ids appear twice, once on a public
 * virtual member and once on an explicit IAQWAObjectCommonHelper member, so both views name the
 * same COM members.
 */
namespace Melmedex.Common.Interop.AQWAObjects {
    /// <summary>
    /// ComImport with this Guid as the class id means that new makes the runtime create the COM
    /// object rather than run a managed constructor. TypeLibType 2 is the FCanCreate flag, which
    /// marks the class as creatable. ClassInterface 0 is ClassInterfaceType.None, so no class
    /// interface is generated and members are reached through the interfaces the class lists.
    /// Members cannot be given managed bodies here. Any new member must be extern with InternalCall
    /// and use the dispatch id the COM object expects, or the call reaches the wrong member or
    /// fails.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("dd29d70a-bae6-437f-ab9b-1ad6aff75bf6")]
    public class _AQWACompositeClass : IAQWAComposite, IAQWAObjectCommonHelper {
        /// <summary>
        /// Read-only unsigned 32-bit identifier under dispatch id 11. The explicit
        /// IAQWAObjectCommonHelper.ID below uses the same id, so both views return the same number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern uint ID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            get;
        }

        /// <summary>
        /// Read-only class tag of type KAQWAClassID under dispatch id 12. The enum value is passed
        /// through as the COM side reports it, and this wrapper does no range check, so a value
        /// outside the declared members can still arrive.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern KAQWAClassID Class {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            get;
        }

        /// <summary>
        /// Read and write name under dispatch id 1, marshaled in both directions as a BSTR. A
        /// managed string is converted to a new BSTR on each set, and each get allocates a fresh
        /// managed string, so repeated reads do not return the same instance.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The In attribute marks the value as flowing only into the COM object. Any change the
            // COM side makes to the stored name is seen only by a later get.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only flag under dispatch id 24. Booleans on COM members marshal by default as
        /// VARIANT_BOOL, so the COM side's true and false map to the managed values.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        public virtual extern bool IsPropagated {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(24)]
            get;
        }

        /// <summary>
        /// Read-only flag under dispatch id 25, paired in the interface layout with LinkedItemName
        /// under id 23.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        public virtual extern bool IsLinked {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(25)]
            get;
        }

        /// <summary>
        /// Read-only BSTR under dispatch id 23. There is no setter in either view, so it can only
        /// be changed through other members of the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        public virtual extern string LinkedItemName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(23)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read and write BSTR under dispatch id 5. It is separate from Name under id 1, and
        /// setting one does not touch the other in this wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern string NameSuffix {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read and write BSTR under dispatch id 6. The wrapper neither checks nor computes the
        /// value. Whatever string is set is handed to the COM object as is.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern string Hash {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read and write BSTR under dispatch id 13. The explicit IAQWAObjectCommonHelper.Image
        /// declares only a getter, so a caller holding that interface reference cannot set it and
        /// must use this public member instead.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern string Image {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only BSTR under dispatch id 14, next to Image under id 13. It has no setter in
        /// either view.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern string SelectedImage {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(14)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Number of children under dispatch id 15. It is read fresh from the COM object on each
        /// access. A loop that calls get_Children should re-read it if the children may change
        /// while iterating.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        public virtual extern int ChildrenCount {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(15)]
            get;
        }

        /// <summary>
        /// Call under dispatch id 19 with a dispid and an object. The object is marshaled as an
        /// IDispatch pointer, so a managed object is exposed to COM through a callable wrapper, and
        /// the COM side may call back into it during the call. The dispid is passed through
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        public virtual extern void ButtonPress([System.Runtime.InteropServices.In()] int dispid, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Read and write enum of type KAQWAUpdateType under dispatch id 4. As with Class, the
        /// value crosses as its underlying integer with no range check in this wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read and write flag under dispatch id 7, marshaled as VARIANT_BOOL. The explicit helper
        /// view exposes the same get and set under the same id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern bool ShowIfBetaOnly {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-only state of type KAQWAIconState under dispatch id 20. Its value is computed or
        /// stored by the COM object, and nothing in this class updates it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        public virtual extern KAQWAIconState UptoDateState {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(20)]
            get;
        }

        /// <summary>
        /// Read-only flag under dispatch id 21. Like the other read-only members, it has matching
        /// getters in both views and no setter in either.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        public virtual extern bool IsAnalysisSpecific {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(21)]
            get;
        }

        /// <summary>
        /// Read-only flag under dispatch id 22, next to the other two read-only flags under ids 20
        /// and 21.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        public virtual extern bool IsHiddenFromTree {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(22)]
            get;
        }

        /// <summary>
        /// Parameterized read under dispatch id 8 that takes a dispid and returns a BSTR. The
        /// argument is the same kind of number as the DispId values on this class's members, for
        /// example 101 as used by Mass. A dispid the COM object does not know is handled on the COM
        /// side, which this wrapper does not check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([System.Runtime.InteropServices.In()] int dispid);

        /// <summary>
        /// Parameterized read under dispatch id 9 that takes a dispid and returns a KAQWAType. Like
        /// get_ParamNameByDispid, it passes the dispid straight to the COM object with no check, so
        /// callers can pair it with the ids listed on this class, for example 103 for StiffnessEA.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern KAQWAType get_UnitType([System.Runtime.InteropServices.In()] int dispid);

        /// <summary>
        /// Indexed read under dispatch id 17. The return is marshaled as a VARIANT, which is what
        /// UnmanagedType.Struct means on an object, so the caller gets a boxed value or a COM
        /// wrapper and must cast it. The index i is passed through unchanged and not checked
        /// against ChildrenCount. The valid range, including whether it starts at 0 or 1, is set by
        /// the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Children([System.Runtime.InteropServices.In()] int i);

        /// <summary>
        /// Read and write double under dispatch id 101, the first of the ids in the 100s that
        /// belong to this class alone and appear only in the public view. The value crosses as an
        /// 8-byte floating-point number with no conversion or validation here, so zero, negative or
        /// NaN values reach the COM object unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(101)]
        public virtual extern double Mass {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(101)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(101)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read and write double under dispatch id 102. Like every double member of this class, it
        /// is a plain pass-through with no bounds applied in managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(102)]
        public virtual extern double ECSA {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(102)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(102)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read and write double under dispatch id 103. The setter marks its value In, so the COM
        /// side receives a copy and the caller's variable is never written back.
        /// </summary>
        [System.Runtime.InteropServices.DispId(103)]
        public virtual extern double StiffnessEA {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(103)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(103)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read and write double under dispatch id 104. Any relation to StiffnessEA or other
        /// members is kept by the COM object, not by this wrapper, so setting one never adjusts
        /// another here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(104)]
        public virtual extern double MaxTension {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(104)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(104)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read and write double under dispatch id 106. It is independent in this wrapper from
        /// DragCoefCd under id 107 and InlineDragCd under id 109.
        /// </summary>
        [System.Runtime.InteropServices.DispId(106)]
        public virtual extern double MassCoefCa {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(106)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(106)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read and write double under dispatch id 107. It is separate from InlineDragCd under id
        /// 109, so setting one does not affect the other through this class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(107)]
        public virtual extern double DragCoefCd {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(107)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(107)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read and write double under dispatch id 108, passed through as is like the other
        /// doubles.
        /// </summary>
        [System.Runtime.InteropServices.DispId(108)]
        public virtual extern double EquivDiam {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(108)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(108)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read and write double under dispatch id 109, distinct from DragCoefCd under id 107.
        /// </summary>
        [System.Runtime.InteropServices.DispId(109)]
        public virtual extern double InlineDragCd {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(109)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(109)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read and write double under dispatch id 111. It is the member that sits between
        /// StateCheck under id 110 and the three AxialStiffnessCoeff members under ids 112 to 114.
        /// </summary>
        [System.Runtime.InteropServices.DispId(111)]
        public virtual extern double BendingStiffness {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(111)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(111)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// First of three read and write doubles under dispatch ids 112, 113 and 114, named with
        /// the suffixes A, B and C. Each is set on its own. The wrapper does not group them or set
        /// them together, so a caller that needs all three changed must make three separate calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(112)]
        public virtual extern double AxialStiffnessCoeffA {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(112)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(112)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Second of the A, B and C set, under dispatch id 113, with the same pass-through behavior
        /// as AxialStiffnessCoeffA.
        /// </summary>
        [System.Runtime.InteropServices.DispId(113)]
        public virtual extern double AxialStiffnessCoeffB {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(113)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(113)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Third of the A, B and C set, under dispatch id 114, with the same pass-through behavior
        /// as the other two.
        /// </summary>
        [System.Runtime.InteropServices.DispId(114)]
        public virtual extern double AxialStiffnessCoeffC {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(114)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(114)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Call under dispatch id 110 with no arguments and no return value. Whatever it checks or
        /// changes happens inside the COM object, and a failure comes back only as an exception
        /// raised from the HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(110)]
        public virtual extern void StateCheck();

        /// <summary>
        /// From here the explicit IAQWAObjectCommonHelper members repeat the common members above
        /// with the same dispatch ids. They are reached only through a reference typed as that
        /// interface, and they are not virtual. Their accessors must stay in step with the public
        /// ones, except where they deliberately differ, as with Image.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        extern uint IAQWAObjectCommonHelper.ID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            get;
        }

        /// <summary>
        /// Explicit view of Class under dispatch id 12. It is read-only, like the public one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            get;
        }

        /// <summary>
        /// Explicit view of Name under dispatch id 1. It uses the same BSTR marshaling in both
        /// directions as the public property.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        extern string IAQWAObjectCommonHelper.Name {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Explicit view of IsPropagated under dispatch id 24. It is read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        extern bool IAQWAObjectCommonHelper.IsPropagated {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(24)]
            get;
        }

        /// <summary>
        /// Explicit view of IsLinked under dispatch id 25. It is read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        extern bool IAQWAObjectCommonHelper.IsLinked {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(25)]
            get;
        }

        /// <summary>
        /// Explicit view of LinkedItemName under dispatch id 23. It is a read-only BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        extern string IAQWAObjectCommonHelper.LinkedItemName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(23)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Explicit view of NameSuffix under dispatch id 5. It can be read and written.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Explicit view of Hash under dispatch id 6. It can be read and written.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Explicit view of Image under dispatch id 13 with a getter only. Through this interface
        /// the image string is read-only, while the public Image above can also be set.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        extern string IAQWAObjectCommonHelper.Image {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Explicit view of SelectedImage under dispatch id 14. It is read-only, as in the public
        /// view.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        extern string IAQWAObjectCommonHelper.SelectedImage {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(14)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Explicit view of ChildrenCount under dispatch id 15. The helper view has no matching
        /// get_Children, so indexed access to children goes through the public method.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        extern int IAQWAObjectCommonHelper.ChildrenCount {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(15)]
            get;
        }

        /// <summary>
        /// Read and write BSTR that, unlike the members above, carries no DispId attribute. It is
        /// reached through whichever interface declares it, and it has no explicit helper
        /// counterpart.
        /// </summary>
        public virtual extern string Visibility {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Explicit view of ButtonPress under dispatch id 19. Its argument marshaling matches the
        /// public method, with the object passed as IDispatch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        extern void IAQWAObjectCommonHelper.ButtonPress([System.Runtime.InteropServices.In()] int dispid, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Explicit view of UpdateType under dispatch id 4. It can be read and written.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Explicit view of ShowIfBetaOnly under dispatch id 7. It can be read and written.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Explicit view of UptoDateState under dispatch id 20. It is read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(20)]
            get;
        }

        /// <summary>
        /// Explicit view of IsAnalysisSpecific under dispatch id 21. It is read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(21)]
            get;
        }

        /// <summary>
        /// Explicit view of IsHiddenFromTree under dispatch id 22. It is read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(22)]
            get;
        }

        /// <summary>
        /// Read-only unsigned 32-bit value with no DispId attribute and no explicit helper
        /// counterpart. It has the same type as ID, so it can be compared with the ID of another
        /// wrapped object.
        /// </summary>
        public virtual extern uint ParentID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

    }
}
