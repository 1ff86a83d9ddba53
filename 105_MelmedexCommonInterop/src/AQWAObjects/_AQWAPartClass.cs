/*
 * Wraps a COM part object for managed code. Constructing this class makes the runtime activate the
 * COM class named by the Guid attribute, and every member is an extern InternalCall that the
 * runtime forwards to that object. The class declares no fields, so each get, set or call is a
 * round trip to the COM object. The upper block holds the public members that implement IAQWAPart.
 * The lower block implements IAQWAObjectCommonHelper explicitly, reusing the same DispIds, so both
 * references reach the same COM members. Failed HRESULTs come back as exceptions, not as return
 * codes.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// With ClassInterfaceType.None the runtime generates no class interface, so COM sees this type
    /// only through the interfaces it implements. The Guid is the class identifier used when the
    /// object is created with new, and the combination with ComImport is what makes the constructor
    /// a COM activation rather than a managed allocation.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("921DE469-C415-41E3-8409-9609EDB04962")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class _AQWAPartClass : IAQWAPart, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Read-only uint. DispId 51 is reused by the explicit helper implementation further down,
        /// so late-bound callers get the same value whichever reference they hold.
        /// </summary>
        [DispId(51)]
        public virtual extern uint ID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Read-only enum value; enums cross the COM boundary as their underlying integer, so a
        /// value the managed enum does not name still arrives unchanged.
        /// </summary>
        [DispId(52)]
        public virtual extern KAQWAClassID Class { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Both directions marshal as BSTR: the setter has the runtime build a BSTR for the call
        /// and free it afterwards, and the getter copies the returned BSTR into a managed string
        /// and frees it, so the caller owns nothing unmanaged.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(64)]
        public virtual extern bool IsPropagated { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Read-only flag. Its DispId 65 sits next to LinkedItemName's 63 and IsPropagated's 64,
        /// and DispIds are looked up by number, not by where a member is declared.
        /// </summary>
        [DispId(65)]
        public virtual extern bool IsLinked { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [DispId(63)]
        public virtual extern string LinkedItemName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Read and written separately from Name under its own DispId 5; nothing in this class
        /// combines the two strings.
        /// </summary>
        [DispId(5)]
        public virtual extern string NameSuffix { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(6)]
        public virtual extern string Hash { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Readable and writable here, but the helper implementation of Image under the same DispId
        /// 53 declares only a getter. Code that needs to set it must hold this class or an
        /// IAQWAPart reference.
        /// </summary>
        [DispId(53)]
        public virtual extern string Image { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Read-only BSTR, copied into a managed string on each read with no caching.
        /// </summary>
        [DispId(54)]
        public virtual extern string SelectedImage { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Read-only int. Each read asks the COM object again, so a value read before a change to
        /// the tree can be stale by the time get_Children is called.
        /// </summary>
        [DispId(55)]
        public virtual extern int ChildrenCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [DispId(56)]
        public virtual extern int PropertiesCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The getter marshals a BSTR explicitly. The setter marks its value only as In, so it uses
        /// the runtime's default string marshaling for COM calls.
        /// </summary>
        [DispId(2)]
        public virtual extern string Visibility { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        /// <summary>
        /// Has a public getter and setter under DispId 3, which does not appear among the explicit
        /// helper members below.
        /// </summary>
        [DispId(3)]
        public virtual extern string Activity { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        /// <summary>
        /// Takes a DispId and an object that the runtime passes as an IDispatch pointer. When a
        /// managed object is passed, the runtime hands over a COM-callable wrapper for it, so the
        /// COM side can call back into that object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(59)]
        public virtual extern void ButtonPress([In()] int dispid, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// Enum property with get and set; the setter passes the underlying integer, so the managed
        /// side does no range check on the value.
        /// </summary>
        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        /// <summary>
        /// Boolean get and set under DispId 7, also implemented explicitly for the helper
        /// interface.
        /// </summary>
        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        /// <summary>
        /// Read-only enum under DispId 60; it has no setter in either block.
        /// </summary>
        [DispId(60)]
        public virtual extern KAQWAIconState UptoDateState { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [DispId(61)]
        public virtual extern bool IsAnalysisSpecific { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [DispId(62)]
        public virtual extern bool IsHiddenFromTree { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// This indexed COM property is exposed as a method, because a C# property cannot take an
        /// argument. The dispid argument passes straight through, and the resulting BSTR is copied
        /// into a managed string and freed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In()] int dispid);

        /// <summary>
        /// Another indexed property exposed as a method, keyed by a DispId. Any validation of that
        /// number happens on the COM side, not here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern KAQWAType get_UnitType([In()] int dispid);

        /// <summary>
        /// The return type is marshaled as a VARIANT (UnmanagedType.Struct on object), so the
        /// caller receives a boxed value or a wrapper and must cast it. No bounds check is made on
        /// i in managed code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(57)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In()] int i);

        /// <summary>
        /// From here down to the end of the public members, every DispId is above 100, and none of
        /// them is repeated in the explicit helper block. These members are reachable only through
        /// this class or IAQWAPart.
        /// </summary>
        [DispId(101)]
        public virtual extern uint AttachedWBPartID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        /// <summary>
        /// Enum get and set; as with the other enums, the integer is passed through unchecked.
        /// </summary>
        [DispId(103)]
        public virtual extern KAQWAFixity Fixity { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(104)]
        public virtual extern KAQWAGenILid GenILid { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        /// <summary>
        /// Declared between DispIds 104 and 105 although it carries 142. Late-bound callers find it
        /// by number, so moving the declaration does not change how it is dispatched.
        /// </summary>
        [DispId(142)]
        public virtual extern KAQWAAutoOrManual ILidSizeDefinition { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        /// <summary>
        /// Plain double get and set; this class enforces no range and no order relative to
        /// ILidSizeDefinition.
        /// </summary>
        [DispId(143)]
        public virtual extern double ILidSize { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        /// <summary>
        /// Read-only double with no setter, unlike the FixedX, FixedY and FixedZ group that
        /// follows.
        /// </summary>
        [DispId(105)]
        public virtual extern double FIDDRX { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [DispId(106)]
        public virtual extern double FIDDRY { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Double get and set; X, Y and Z are separate round trips, so writing all three is not
        /// atomic from the managed side.
        /// </summary>
        [DispId(111)]
        public virtual extern double FixedX { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(112)]
        public virtual extern double FixedY { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(113)]
        public virtual extern double FixedZ { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        /// <summary>
        /// Double get and set under DispId 114.
        /// </summary>
        [DispId(114)]
        public virtual extern double CurrentCalculationDepth { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        /// <summary>
        /// DragFactor, MassFactor and SlamFactor are independent double properties with consecutive
        /// DispIds 116 to 118.
        /// </summary>
        [DispId(116)]
        public virtual extern double DragFactor { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(117)]
        public virtual extern double MassFactor { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(118)]
        public virtual extern double SlamFactor { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        /// <summary>
        /// Enum get and set under DispId 125.
        /// </summary>
        [DispId(125)]
        public virtual extern KAQWASubmerged Submerged { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        /// <summary>
        /// Boolean and double pairs with their own DispIds. This class imposes no order between
        /// setting OverrideGMX and GMX, and each setter is a separate call.
        /// </summary>
        [DispId(126)]
        public virtual extern bool OverrideGMX { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(127)]
        public virtual extern double GMX { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(128)]
        public virtual extern bool OverrideGMY { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(129)]
        public virtual extern double GMY { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        /// <summary>
        /// Takes no arguments and returns nothing, so the caller learns of a failure only through
        /// the exception raised from a failed HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(130)]
        public virtual extern void StateCheck();

        /// <summary>
        /// Read-only doubles. DispIds 187 and 188 are declared before 132 here, and the order has
        /// no effect on dispatch.
        /// </summary>
        [DispId(187)]
        public virtual extern double StructuralMass { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [DispId(188)]
        public virtual extern double InternalTankMass { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Read-only; this class does not compute it from the two masses above. Each read asks the
        /// COM object.
        /// </summary>
        [DispId(132)]
        public virtual extern double TotalMass { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Three read-only doubles with consecutive DispIds 133 to 135, each fetched by its own
        /// call.
        /// </summary>
        [DispId(133)]
        public virtual extern double COG_X { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [DispId(134)]
        public virtual extern double COG_Y { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [DispId(135)]
        public virtual extern double COG_Z { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Six read-only doubles with DispIds 169 to 174, with no setters. Reading all six makes
        /// six separate COM calls.
        /// </summary>
        [DispId(169)]
        public virtual extern double Ixx { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [DispId(170)]
        public virtual extern double Ixy { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [DispId(171)]
        public virtual extern double Ixz { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [DispId(172)]
        public virtual extern double Iyy { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [DispId(173)]
        public virtual extern double Iyz { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [DispId(174)]
        public virtual extern double Izz { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Enum get and set; NeutralAxisPosDef uses DispId 158, though it is declared next to this
        /// one.
        /// </summary>
        [DispId(152)]
        public virtual extern KAQWANeutralAxis NeutralAxis { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(158)]
        public virtual extern KAQWANeutralAxisPosDef NeutralAxisPosDef { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        /// <summary>
        /// X, Y and Z are writable doubles with DispIds 153 to 155, each set independently.
        /// </summary>
        [DispId(153)]
        public virtual extern double NeutralAxisX { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(154)]
        public virtual extern double NeutralAxisY { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(155)]
        public virtual extern double NeutralAxisZ { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        /// <summary>
        /// Enum get and set under DispId 156.
        /// </summary>
        [DispId(156)]
        public virtual extern KAQWADoSFBMCalcs DoSFBMCalcs { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        /// <summary>
        /// Raw uint get and set. The value is passed through unchanged, with no conversion to a
        /// managed colour type.
        /// </summary>
        [DispId(157)]
        public virtual extern uint PartColour { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        /// <summary>
        /// The explicit IAQWAObjectCommonHelper implementations begin here. They can be called only
        /// through a reference of that interface type, and each one reuses the DispId of its public
        /// twin above, so both routes reach the same COM member.
        /// </summary>
        [DispId(51)]
        extern uint Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [DispId(52)]
        extern Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Class { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [DispId(1)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(64)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsPropagated { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [DispId(65)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsLinked { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [DispId(63)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.LinkedItemName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.NameSuffix { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(6)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Hash { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Getter only in this view, so setting Image through a helper reference does not compile.
        /// </summary>
        [DispId(53)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Image { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(54)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.SelectedImage { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(55)]
        extern int Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ChildrenCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [DispId(56)]
        extern int Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.PropertiesCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Mirrors the public Visibility: a BSTR getter, and a setter marked only In.
        /// </summary>
        [DispId(2)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Visibility { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        /// <summary>
        /// Same signature and DispId 59 as the public ButtonPress. The pDisp argument is again
        /// passed as an IDispatch pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(59)]
        extern void Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ButtonPress([In()] int dispid, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [DispId(4)]
        extern Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UpdateType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(7)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ShowIfBetaOnly { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In()] set; }
        [DispId(60)]
        extern Melmedex.Common.Interop.AQWAObjects.KAQWAIconState Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UptoDateState { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [DispId(61)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsAnalysisSpecific { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [DispId(62)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsHiddenFromTree { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only uint. Unlike every other member of this class, it carries no DispId attribute.
        /// </summary>
        public virtual extern uint ParentID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]get; }
    }
}
