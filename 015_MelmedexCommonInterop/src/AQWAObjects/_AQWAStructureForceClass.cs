/*
 * Wraps a native COM structure-force object so managed code can read and set its properties and
 * call its methods. No member has a managed body; the runtime hands every call to the COM object
 * behind the instance. The class answers for two interfaces, IAQWAStructureForce and
 * IAQWAObjectCommonHelper. The members common to both are declared twice, once public and once as
 * explicit implementations with identical dispatch IDs, so a caller holding either interface type
 * reaches the same native member. No field is kept on the managed side, so names, units, import
 * flags and force-set values are held by the COM object, and the wrapper enforces no order of
 * calls.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport makes new _AQWAStructureForceClass() create the native object through COM
    /// activation, with this Guid as the class ID. Construction therefore throws a COMException
    /// when no class with that ID is registered on the machine. ClassInterfaceType.None means no
    /// class interface is generated, so calls are routed through the interfaces listed on the next
    /// line. FCanCreate marks the type as creatable.
    /// </summary>
    [ComImport, Guid("039a17b6-2b5b-4471-bfb5-5d5cd376f94d"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _AQWAStructureForceClass : IAQWAStructureForce, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Each DispId must equal the dispatch ID the native object publishes for that member, and
        /// the same number is repeated on the accessor so the property and its getter agree. When a
        /// member is reached through IDispatch, a wrong number calls a different native member or
        /// fails. ID is read-only here, so managed code cannot change it.
        /// </summary>
        [DispId(11)]
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }
        /// <summary>
        /// Class returns a KAQWAClassID enum that crosses as the enum's underlying integer. A
        /// number from the native side that has no named member still arrives as that raw value,
        /// with no exception.
        /// </summary>
        [DispId(12)]
        public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }
        /// <summary>
        /// Name is marshaled as a BSTR in both directions: the getter builds a managed string from
        /// the native BSTR, and the setter converts the managed string to a BSTR for the call. In
        /// marks the value as input only, so nothing is copied back after the set.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }
        /// <summary>
        /// IsPropagated and IsLinked expose only getters, so these flags can be read but not
        /// changed from managed code; LinkedItemName at DispId 23 is likewise read-only.
        /// </summary>
        [DispId(24)]
        public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; }
        [DispId(25)]
        public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; }
        [DispId(23)]
        public virtual extern string LinkedItemName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] get; }
        /// <summary>
        /// NameSuffix and Hash use the same two-way BSTR marshaling as Name, so an empty managed
        /// string and null both reach the native setter without a managed-side check.
        /// </summary>
        [DispId(5)]
        public virtual extern string NameSuffix { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; }
        [DispId(6)]
        public virtual extern string Hash { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }
        /// <summary>
        /// Image is read-write on the class with BSTR marshaling both ways, while SelectedImage,
        /// declared right after it, has only a getter.
        /// </summary>
        [DispId(13)]
        public virtual extern string Image { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] set; }
        [DispId(14)]
        public virtual extern string SelectedImage { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }
        /// <summary>
        /// ChildrenCount is a signed int returned straight from the native call; the wrapper adds
        /// no check, so any value, negative included, reaches the caller unchanged.
        /// </summary>
        [DispId(15)]
        public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }
        /// <summary>
        /// The Visibility setter carries In but no MarshalAs, so the string uses the runtime's
        /// default marshaling for COM interface parameters, which is BSTR and matches the getter.
        /// </summary>
        [DispId(2)]
        public virtual extern string Visibility { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }
        /// <summary>
        /// ButtonPress forwards an integer and an object. pDisp is marshaled as IDispatch, so the
        /// passed object must be able to supply that interface, either as a COM object or through
        /// the COM-callable wrapper of a managed object. Its DispId 0x13 is 19.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        public virtual extern void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// UpdateType, ShowIfBetaOnly and the read-only UptoDateState carry enum and bool values.
        /// Enums cross as their underlying integer, and bool on COM interfaces marshals by default
        /// as VARIANT_BOOL, so the native side sees 0 for false and -1 for true.
        /// </summary>
        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; }
        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] set; }
        [DispId(20)]
        public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }
        /// <summary>
        /// 0x15 and 0x16 are 21 and 22, so the common-helper IDs shown fall between 1 and 25 with
        /// gaps. That range stays clear of the 56 used by PropertiesCount and the block from 101 up
        /// used by the force sets and table members.
        /// </summary>
        [DispId(0x15)]
        public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; }
        [DispId(0x16)]
        public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; }
        /// <summary>
        /// get_Children is written as a method rather than an indexed property, and it returns its
        /// object marshaled as a VARIANT (UnmanagedType.Struct on object). The result may therefore
        /// be a COM object, a boxed value or null, depending on what the native side places in the
        /// VARIANT. The index goes to the native call with no managed bounds check. 0x11 is 17.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);
        /// <summary>
        /// This and the following table handlers take sender and arguments as bare IUnknown
        /// pointers, so any COM object, or a managed object through its COM-callable wrapper, can
        /// be passed. The receiver has to query them for a more specific interface before using
        /// them. 0x97 is 151, just above the last force-set ID of 150.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x97)]
        public virtual extern void OnAfterTableEdit([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa3)]
        public virtual extern void OnBeforeTablePaste([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        /// <summary>
        /// OnAfterTablePaste is the only table handler whose ID is written in decimal. 160 is 0xa0,
        /// which fills the gap between IsXFTImported at 0x9f and OnTableGotFocus at 0xa1, so the
        /// IDs from 151 to 169 form an unbroken run with no repeat.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(160)]
        public virtual extern void OnAfterTablePaste([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa1)]
        public virtual extern void OnTableGotFocus([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa2)]
        public virtual extern void OnTableLostFocus([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa4)]
        public virtual extern void OnBeforeTableDelete([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa5)]
        public virtual extern void OnAfterTableDelete([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        /// <summary>
        /// SetupTable and CloseTable take no arguments and return nothing. A failing HRESULT from
        /// the native call therefore surfaces only as a managed exception mapped from that HRESULT,
        /// with no return value to test.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x98)]
        public virtual extern void SetupTable();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x99)]
        public virtual extern void CloseTable();
        /// <summary>
        /// StructureForceFile is a plain BSTR property, and the wrapper does no path checking, so
        /// an empty or malformed value goes to the native object unchanged.
        /// </summary>
        [DispId(0x9a)]
        public virtual extern string StructureForceFile { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9a)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9a)] set; }
        /// <summary>
        /// Because no property value is cached on the managed side, every read after StateCheck or
        /// any other call goes back to the native object and reflects its current state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9b)]
        public virtual extern void StateCheck();
        /// <summary>
        /// The XFT import settings (ImportXFTForceUnit, ImportXFTLengthUnit, NoOfStrsInXFT and
        /// IsXFTImported) are all read-write. Managed code can therefore set the count and the
        /// imported flag directly, and nothing in this wrapper ties them to the file or units.
        /// </summary>
        [DispId(0x9c)]
        public virtual extern KAQWAForceUnit ImportXFTForceUnit { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9c)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9c)] set; }
        [DispId(0x9d)]
        public virtual extern KAQWALengthUnit ImportXFTLengthUnit { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9d)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9d)] set; }
        /// <summary>
        /// NoOfStrsInXFT is a uint, so a negative count cannot be expressed from managed code, and
        /// values above int.MaxValue pass through unchanged because the wrapper does no conversion.
        /// </summary>
        [DispId(0x9e)]
        public virtual extern uint NoOfStrsInXFT { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9e)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9e)] set; }
        [DispId(0x9f)]
        public virtual extern bool IsXFTImported { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9f)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9f)] set; }
        /// <summary>
        /// The CSV import settings at IDs 166 to 169 (0xa6 to 0xa9) mirror the XFT ones: a file
        /// name, length and force units, and an IsImported flag. Each is read-write under the same
        /// marshaling rules as above.
        /// </summary>
        [DispId(0xa6)]
        public virtual extern string ImportCSVFileName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa6)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa6)] set; }
        [DispId(0xa7)]
        public virtual extern KAQWALengthUnit ImportCSVLengthUnit { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa7)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa7)] set; }
        [DispId(0xa8)]
        public virtual extern KAQWAForceUnit ImportCSVForceUnit { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa8)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa8)] set; }
        [DispId(0xa9)]
        public virtual extern bool IsImported { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa9)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa9)] set; }
        /// <summary>
        /// From here, the IAQWAObjectCommonHelper members are implemented explicitly and repeat the
        /// dispatch IDs of the public members above, so both forms reach the same native member. A
        /// change to one ID has to be made in both places, or calls through the two interfaces
        /// would reach different native members.
        /// </summary>
        [DispId(11)]
        extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }
        [DispId(12)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }
        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }
        [DispId(24)]
        extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; }
        [DispId(25)]
        extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; }
        [DispId(23)]
        extern string IAQWAObjectCommonHelper.LinkedItemName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] get; }
        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; }
        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }
        /// <summary>
        /// Unlike the public Image, this explicit Image declares no setter, so a caller holding the
        /// object as IAQWAObjectCommonHelper cannot assign it and must go through the class
        /// reference to set it.
        /// </summary>
        [DispId(13)]
        extern string IAQWAObjectCommonHelper.Image { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; }
        [DispId(14)]
        extern string IAQWAObjectCommonHelper.SelectedImage { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }
        [DispId(15)]
        extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }
        /// <summary>
        /// As on the public Visibility, the setter relies on default BSTR string marshaling rather
        /// than an explicit MarshalAs.
        /// </summary>
        [DispId(2)]
        extern string IAQWAObjectCommonHelper.Visibility { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }
        /// <summary>
        /// Called through the helper interface, ButtonPress uses the same ID 19 and the same
        /// IDispatch marshaling of pDisp as the public method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; }
        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] set; }
        [DispId(20)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }
        [DispId(0x15)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; }
        [DispId(0x16)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; }
        /// <summary>
        /// ParentID is the only member here without a DispId attribute, and no explicit
        /// IAQWAObjectCommonHelper counterpart is declared for it; it is a read-only uint.
        /// </summary>
        public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// ForceSet1 through ForceSet50 are fifty read-write uint properties at DispIds 101 to 150,
        /// so ForceSetN uses 100 + N; for example, ForceSet37 is 137. MethodCodeType.Runtime on
        /// their accessors has the runtime supply the body, which for this ComImport class forwards
        /// to the COM object like InternalCall elsewhere. Adding or renumbering one means keeping
        /// that 100 + N mapping in step with the native IDs.
        /// </summary>
        [DispId(101)]
        public virtual extern uint ForceSet1 { [DispId(101)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(101)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(102)]
        public virtual extern uint ForceSet2 { [DispId(102)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(102)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(103)]
        public virtual extern uint ForceSet3 { [DispId(103)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(103)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(104)]
        public virtual extern uint ForceSet4 { [DispId(104)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(104)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(105)]
        public virtual extern uint ForceSet5 { [DispId(105)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(105)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(106)]
        public virtual extern uint ForceSet6 { [DispId(106)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(106)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(107)]
        public virtual extern uint ForceSet7 { [DispId(107)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(107)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(108)]
        public virtual extern uint ForceSet8 { [DispId(108)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(108)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(109)]
        public virtual extern uint ForceSet9 { [DispId(109)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(109)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Each force-set value passes as a uint with no range check, so 0 and uint.MaxValue both
        /// reach the native object unchanged.
        /// </summary>
        [DispId(110)]
        public virtual extern uint ForceSet10 { [DispId(110)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(110)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(111)]
        public virtual extern uint ForceSet11 { [DispId(111)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(111)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(112)]
        public virtual extern uint ForceSet12 { [DispId(112)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(112)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(113)]
        public virtual extern uint ForceSet13 { [DispId(113)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(113)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(114)]
        public virtual extern uint ForceSet14 { [DispId(114)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(114)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(115)]
        public virtual extern uint ForceSet15 { [DispId(115)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(115)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(116)]
        public virtual extern uint ForceSet16 { [DispId(116)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(116)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(117)]
        public virtual extern uint ForceSet17 { [DispId(117)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(117)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(118)]
        public virtual extern uint ForceSet18 { [DispId(118)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(118)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(119)]
        public virtual extern uint ForceSet19 { [DispId(119)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(119)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(120)]
        public virtual extern uint ForceSet20 { [DispId(120)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(120)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(121)]
        public virtual extern uint ForceSet21 { [DispId(121)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(121)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(122)]
        public virtual extern uint ForceSet22 { [DispId(122)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(122)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(123)]
        public virtual extern uint ForceSet23 { [DispId(123)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(123)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(124)]
        public virtual extern uint ForceSet24 { [DispId(124)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(124)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(125)]
        public virtual extern uint ForceSet25 { [DispId(125)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(125)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(126)]
        public virtual extern uint ForceSet26 { [DispId(126)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(126)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(127)]
        public virtual extern uint ForceSet27 { [DispId(127)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(127)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(128)]
        public virtual extern uint ForceSet28 { [DispId(128)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(128)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(129)]
        public virtual extern uint ForceSet29 { [DispId(129)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(129)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(130)]
        public virtual extern uint ForceSet30 { [DispId(130)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(130)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(131)]
        public virtual extern uint ForceSet31 { [DispId(131)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(131)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(132)]
        public virtual extern uint ForceSet32 { [DispId(132)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(132)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(133)]
        public virtual extern uint ForceSet33 { [DispId(133)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(133)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(134)]
        public virtual extern uint ForceSet34 { [DispId(134)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(134)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(135)]
        public virtual extern uint ForceSet35 { [DispId(135)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(135)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(136)]
        public virtual extern uint ForceSet36 { [DispId(136)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(136)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(137)]
        public virtual extern uint ForceSet37 { [DispId(137)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(137)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(138)]
        public virtual extern uint ForceSet38 { [DispId(138)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(138)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(139)]
        public virtual extern uint ForceSet39 { [DispId(139)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(139)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(140)]
        public virtual extern uint ForceSet40 { [DispId(140)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(140)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(141)]
        public virtual extern uint ForceSet41 { [DispId(141)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(141)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(142)]
        public virtual extern uint ForceSet42 { [DispId(142)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(142)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(143)]
        public virtual extern uint ForceSet43 { [DispId(143)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(143)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(144)]
        public virtual extern uint ForceSet44 { [DispId(144)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(144)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(145)]
        public virtual extern uint ForceSet45 { [DispId(145)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(145)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(146)]
        public virtual extern uint ForceSet46 { [DispId(146)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(146)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(147)]
        public virtual extern uint ForceSet47 { [DispId(147)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(147)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(148)]
        public virtual extern uint ForceSet48 { [DispId(148)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(148)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(149)]
        public virtual extern uint ForceSet49 { [DispId(149)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(149)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        /// <summary>
        /// ForceSet50 at 150 ends the block. The next ID in use, 151 (0x97), belongs to
        /// OnAfterTableEdit, so extending the block past fifty would collide with it.
        /// </summary>
        [DispId(150)]
        public virtual extern uint ForceSet50 { [DispId(150)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(150)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        /// <summary>
        /// PropertiesCount is a read-only signed int at DispId 56, which lies outside both the
        /// common-helper range and the 101 to 169 block, so it shares no ID with any member
        /// declared here.
        /// </summary>
        [DispId(56)]
        public virtual extern int PropertiesCount { [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    }
}
