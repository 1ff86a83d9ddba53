/*
 * Declares the managed face of a dual COM interface for a cable item. It lets .NET code read and
 * write that item's settings on a COM object through either its vtable or IDispatch. The interface
 * holds no state: every getter fetches a value from the object behind it and every setter hands
 * one to that object. Each accessor and method is marked as implemented by the runtime, which
 * forwards the call, marshals strings as BSTRs, bool as VARIANT_BOOL and enums as integers, and
 * raises an exception for a failing HRESULT. Members numbered below 101 describe the item in
 * general terms, and those from 101 on cover cable, catenary-section, tether and pulley settings,
 * several of them in numbered families that follow fixed DispId patterns.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport tells the CLR that no managed class implements this interface. Casting a COM
    /// object's runtime callable wrapper to it makes the runtime call QueryInterface with the Guid
    /// above, and an object that does not answer to that Guid makes the cast throw
    /// InvalidCastException. InterfaceIsDual lays out the vtable as IUnknown's three slots, then
    /// IDispatch's four, then one slot per accessor and method in declaration order. Moving,
    /// removing or inserting a member therefore sends early-bound calls to the wrong slot.
    /// </summary>
    [ComImport, Guid("13532cbd-4ced-4826-8d63-a22dbd7e42a8"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWACable
    {
        /// <summary>
        /// The DispId sits on the property and again on each accessor, and both carry the same
        /// number here. IDispatch callers, such as C# dynamic code, find a member by this number,
        /// while early-bound callers use its vtable slot. That is why the numbers can run out of
        /// declaration order (11, 12, 1, 24…) without harm. Renumbering breaks late-bound callers
        /// and reordering breaks early-bound ones. ID has only a getter, so this interface offers
        /// no way to assign it.
        /// </summary>
        [DispId(11)]
        uint ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)] get; }

        /// <summary>
        /// Enum values cross COM as the enum's underlying integer, and C# lets an enum hold a
        /// number it does not name. A Class value that KAQWAClassID does not define therefore still
        /// arrives as that raw number instead of failing, so a switch over it needs a default
        /// branch.
        /// </summary>
        [DispId(12)]
        KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)] get; }

        /// <summary>
        /// On get, the marshaler copies the returned BSTR into a managed string and frees the BSTR.
        /// On set, it builds a temporary BSTR from the managed string for the duration of the call,
        /// and a null string goes across as a null BSTR. The COM object decides whether an empty or
        /// duplicate name is accepted, and a refusal reported through a failing HRESULT comes back
        /// as an exception.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// A bool on a COM interface marshals by default as a two-byte VARIANT_BOOL, with -1 for
        /// true and 0 for false; the runtime converts it, so callers see an ordinary bool.
        /// IsPropagated has no setter, so only the COM object changes it.
        /// </summary>
        [DispId(24)]
        bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(24)] get; }

        /// <summary>
        /// IsLinked and LinkedItemName are separate cross-COM calls, so a caller reading both
        /// cannot assume they reflect one moment if something else changes the object between the
        /// two calls.
        /// </summary>
        [DispId(25)]
        bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(25)] get; }

        /// <summary>
        /// This is a read-only BSTR result that the marshaler copies into a managed string and then
        /// frees; nothing in this declaration fixes what it holds when IsLinked is false.
        /// </summary>
        [DispId(23)]
        string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(23)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// The interface gives no link between NameSuffix and Name; whether setting one changes
        /// what the other returns is up to the COM object.
        /// </summary>
        [DispId(5)]
        string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Hash is a settable string marshaled as a BSTR in both directions, like Name. The
        /// interface does not compute it, so whatever a caller assigns is passed to the object,
        /// which decides whether to keep it.
        /// </summary>
        [DispId(6)]
        string Hash { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Image is read-write while SelectedImage just below is read-only, so code that assigns
        /// Image has no matching way to assign SelectedImage and can only read it back from the
        /// object.
        /// </summary>
        [DispId(13)]
        string Image { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(14)]
        string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// ChildrenCount is a signed int read fresh on each access and pairs with get_Children
        /// below, which takes an int index. Whether indices start at zero or one is set by the
        /// object, not by this declaration, so a loop over children must follow the object's
        /// convention; a count of zero means such a loop makes no calls.
        /// </summary>
        [DispId(15)]
        int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)] get; }

        /// <summary>
        /// Unlike Name, the Visibility setter has [param: In] but no MarshalAs. String parameters
        /// on a COM interface still default to BSTR, so it crosses exactly as Name's setter does,
        /// and adding MarshalAs(BStr) would not change behavior.
        /// </summary>
        [DispId(2)]
        string Visibility { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [param: In] set; }

        /// <summary>
        /// ButtonPress is a method with DispId 19 rather than a property. The int goes across by
        /// value, and pDisp is marshaled as an IDispatch pointer. A managed object passed here
        /// reaches the COM side through a COM callable wrapper the runtime creates, a COM object
        /// passes its own IDispatch, and null becomes a null pointer. With no PreserveSig
        /// attribute, a failing HRESULT from the call is thrown as an exception rather than
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(19)]
        void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// UpdateType is a read-write enum. The setter's [param: In] only states the direction, and
        /// the value crosses as its underlying integer, so a number cast into KAQWAUpdateType
        /// outside its named members still compiles and is left to the object to accept or reject.
        /// </summary>
        [DispId(4)]
        KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [param: In] set; }

        /// <summary>
        /// ShowIfBetaOnly is a settable bool that crosses as VARIANT_BOOL in both directions, with
        /// a managed true sent as -1.
        /// </summary>
        [DispId(7)]
        bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] [param: In] set; }

        /// <summary>
        /// UptoDateState reads a KAQWAIconState enum and has no setter, so its value comes entirely
        /// from the object each time it is read.
        /// </summary>
        [DispId(20)]
        KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)] get; }

        /// <summary>
        /// IsAnalysisSpecific and IsHiddenFromTree below are read-only flags; this interface gives
        /// no way to set either, and each read is a separate call into the object.
        /// </summary>
        [DispId(21)]
        bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(21)] get; }

        [DispId(22)]
        bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(22)] get; }

        /// <summary>
        /// The get_ prefix is the accessor name form, and C# code calls this as an ordinary method.
        /// Its int argument is named dispid, the same kind of number the DispId attributes on this
        /// interface carry, and the BSTR it returns is copied into a managed string. For a number
        /// the object does not know, the object decides the outcome: either a value, or a failing
        /// HRESULT that is thrown as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// get_UnitType takes the same kind of dispid argument but returns a KAQWAType enum instead
        /// of a string. A caller holding one DispId can ask for both a name and a unit type, each
        /// in its own cross-COM call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// MarshalAs(Struct) marks the result as a VARIANT, which the runtime unpacks into a
        /// managed object. A VT_DISPATCH or VT_UNKNOWN value becomes a runtime callable wrapper,
        /// numbers and strings become boxed values, and VT_EMPTY becomes null. Callers must check
        /// for null and cast to the interface they expect; a cast to an interface the child does
        /// not support throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(17)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);

        /// <summary>
        /// From DispId 101 the members describe the cable. Type and Connectivity take 101 and 102,
        /// followed by the two connection points at 103 and 104 and StartFixedPoint at 105. Type
        /// and Connectivity are read-write enums that cross COM as integers.
        /// </summary>
        [DispId(101)]
        KAQWACableType Type { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(101)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(101)] [param: In] set; }

        [DispId(102)]
        KAQWACableConnectionType Connectivity { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(102)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(102)] [param: In] set; }

        /// <summary>
        /// StartConnectionPoint and EndConnectionPoint are strings, while StartFixedPoint and
        /// EndFixedPoint below are uint, so the two kinds of endpoint are set through different
        /// types. These string setters, like Visibility's, rely on the default BSTR marshaling.
        /// </summary>
        [DispId(103)]
        string StartConnectionPoint { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(103)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(103)] [param: In] set; }

        [DispId(104)]
        string EndConnectionPoint { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(104)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(104)] [param: In] set; }

        /// <summary>
        /// StartFixedPoint is 105 but EndFixedPoint is 172, so matching start and end members are
        /// not one DispId apart, and code that reaches members by number has to look up each one
        /// instead of adding an offset. Both are uint, so a negative value cannot be passed, while
        /// values above int.MaxValue can.
        /// </summary>
        [DispId(105)]
        uint StartFixedPoint { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(105)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(105)] [param: In] set; }

        [DispId(172)]
        uint EndFixedPoint { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(172)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(172)] [param: In] set; }

        /// <summary>
        /// GetGeometricDistance returns text rather than a double. Any numeric use needs parsing
        /// with a format that matches what the object writes, and a failing HRESULT from the call
        /// surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(173)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGeometricDistance();

        /// <summary>
        /// Stiffness and the other double members cross COM as eight-byte IEEE values with no
        /// conversion, so NaN and infinities pass through to the object unchecked by this
        /// declaration. Any range rule, such as refusing a negative value, is enforced by the
        /// object if at all.
        /// </summary>
        [DispId(106)]
        double Stiffness { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(106)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(106)] [param: In] set; }

        [DispId(107)]
        double UnstretchedLength { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(107)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(107)] [param: In] set; }

        /// <summary>
        /// UseDynamics is a VARIANT_BOOL flag at 108. CatenaryElements, the next member at 109, is
        /// a uint count, so zero is the smallest value a caller can set.
        /// </summary>
        [DispId(108)]
        bool UseDynamics { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(108)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(108)] [param: In] set; }

        [DispId(109)]
        uint CatenaryElements { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(109)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(109)] [param: In] set; }

        /// <summary>
        /// PolyCoefA through PolyCoefE take consecutive DispIds in letter order, with A at 110
        /// rising by one to E at 114 (110 + 4). The next cable member, AsympStiff, jumps to 124.
        /// </summary>
        [DispId(110)]
        double PolyCoefA { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(110)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(110)] [param: In] set; }

        [DispId(111)]
        double PolyCoefB { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(111)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(111)] [param: In] set; }

        [DispId(112)]
        double PolyCoefC { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(112)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(112)] [param: In] set; }

        [DispId(113)]
        double PolyCoefD { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(113)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(113)] [param: In] set; }

        [DispId(114)]
        double PolyCoefE { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(114)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(114)] [param: In] set; }

        /// <summary>
        /// AsympStiff and AsympOffset sit at 124 and 125. No member in this interface is numbered
        /// 115 to 123, so those numbers are free of collisions on the dispatch side.
        /// </summary>
        [DispId(124)]
        double AsympStiff { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(124)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(124)] [param: In] set; }

        [DispId(125)]
        double AsympOffset { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(125)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(125)] [param: In] set; }

        /// <summary>
        /// The end-connection offsets are 126 (negative) and 127 (positive), while the matching
        /// start-connection pair is 174 and 175 further down. The two ends follow the same
        /// negative-then-positive order but start from different base numbers.
        /// </summary>
        [DispId(126)]
        double EndConnectionNegativeDZ { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(126)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(126)] [param: In] set; }

        [DispId(127)]
        double EndConnectionPositiveDZ { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(127)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(127)] [param: In] set; }

        /// <summary>
        /// WriteSSCB is a settable bool at 177. It is declared between the end and start connection
        /// offsets, yet its DispId is above theirs, another case where declaration order and
        /// dispatch number diverge.
        /// </summary>
        [DispId(177)]
        bool WriteSSCB { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(177)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(177)] [param: In] set; }

        [DispId(174)]
        double StartConnectionNegativeDZ { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(174)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(174)] [param: In] set; }

        [DispId(175)]
        double StartConnectionPositiveDZ { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(175)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(175)] [param: In] set; }

        /// <summary>
        /// StartConnectionMaxRadius, at 176, follows the start-connection offsets at 174 and 175
        /// and, like them, is a double.
        /// </summary>
        [DispId(176)]
        double StartConnectionMaxRadius { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(176)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(176)] [param: In] set; }

        /// <summary>
        /// BedSlope at 128 is a double. NoOfZCoords and NoOfXCoords after it are uint counts at 129
        /// and 130, so neither can be set negative.
        /// </summary>
        [DispId(128)]
        double BedSlope { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(128)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(128)] [param: In] set; }

        /// <summary>
        /// No member of this interface takes a coordinate index, so these counts are only read and
        /// written as plain numbers here; what changes inside the object when they are set is
        /// handled by the object.
        /// </summary>
        [DispId(129)]
        uint NoOfZCoords { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(129)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(129)] [param: In] set; }

        [DispId(130)]
        uint NoOfXCoords { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(130)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(130)] [param: In] set; }

        /// <summary>
        /// StateCheck, SetupTable and CloseTable (131, 133, 134) take no arguments and return
        /// nothing. Their only observable results are changes in what the object's getters return
        /// afterwards, or an exception built from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(131)]
        void StateCheck();

        /// <summary>
        /// SetupTable and CloseTable are separate calls, and this declaration imposes no order
        /// between them, so any sequence the object requires has to be kept by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(133)]
        void SetupTable();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(134)]
        void CloseTable();

        /// <summary>
        /// Catenary sections are numbered in triples: the section type, the section length, and the
        /// joint to the next section. For n from 1 to 9 the DispIds are 132 + 3n, 133 + 3n and 134
        /// + 3n. So section 1 uses 135, 136 and 137, and section 2 uses 138, 139 and 140.
        /// </summary>
        [DispId(136)]
        double CatSectionLength1 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(136)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(136)] [param: In] set; }

        [DispId(139)]
        double CatSectionLength2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(139)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(139)] [param: In] set; }

        [DispId(142)]
        double CatSectionLength3 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(142)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(142)] [param: In] set; }

        [DispId(145)]
        double CatSectionLength4 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(145)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(145)] [param: In] set; }

        [DispId(148)]
        double CatSectionLength5 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(148)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(148)] [param: In] set; }

        [DispId(151)]
        double CatSectionLength6 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(151)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(151)] [param: In] set; }

        [DispId(154)]
        double CatSectionLength7 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(154)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(154)] [param: In] set; }

        [DispId(157)]
        double CatSectionLength8 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(157)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(157)] [param: In] set; }

        [DispId(160)]
        double CatSectionLength9 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(160)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(160)] [param: In] set; }

        /// <summary>
        /// Section 10 ends the first run, with its type and length at 162 and 163. The joint that
        /// follows it, 10to11, starts the second run at 178 rather than 164, because 164 to 177
        /// belong to pulley, tension, fixed-point and connection members.
        /// </summary>
        [DispId(163)]
        double CatSectionLength10 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(163)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(163)] [param: In] set; }

        /// <summary>
        /// From section 11 on, the triples restart at 178. For n from 11 to 25, the joint into
        /// section n is 145 + 3n, the type is 146 + 3n and the length is 147 + 3n, so section 11
        /// uses 178, 179 and 180.
        /// </summary>
        [DispId(180)]
        double CatSectionLength11 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(180)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(180)] [param: In] set; }

        [DispId(183)]
        double CatSectionLength12 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(183)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(183)] [param: In] set; }

        [DispId(186)]
        double CatSectionLength13 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(186)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(186)] [param: In] set; }

        [DispId(189)]
        double CatSectionLength14 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(189)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(189)] [param: In] set; }

        [DispId(192)]
        double CatSectionLength15 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(192)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(192)] [param: In] set; }

        [DispId(195)]
        double CatSectionLength16 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(195)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(195)] [param: In] set; }

        [DispId(198)]
        double CatSectionLength17 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(198)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(198)] [param: In] set; }

        [DispId(201)]
        double CatSectionLength18 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(201)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(201)] [param: In] set; }

        [DispId(204)]
        double CatSectionLength19 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(204)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(204)] [param: In] set; }

        [DispId(207)]
        double CatSectionLength20 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(207)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(207)] [param: In] set; }

        [DispId(210)]
        double CatSectionLength21 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(210)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(210)] [param: In] set; }

        [DispId(213)]
        double CatSectionLength22 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(213)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(213)] [param: In] set; }

        [DispId(216)]
        double CatSectionLength23 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(216)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(216)] [param: In] set; }

        [DispId(219)]
        double CatSectionLength24 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(219)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(219)] [param: In] set; }

        /// <summary>
        /// CatSectionLength25 at 222 (147 + 3 × 25) is the last length. With 25 lengths, 25 types
        /// and 24 joints, the catenary block holds 74 properties.
        /// </summary>
        [DispId(222)]
        double CatSectionLength25 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(222)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(222)] [param: In] set; }

        /// <summary>
        /// Section types are uint values rather than an enum, so nothing in this declaration limits
        /// which numbers a caller may set; the object decides what each number means.
        /// </summary>
        [DispId(135)]
        uint CatSectionType1 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(135)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(135)] [param: In] set; }

        [DispId(138)]
        uint CatSectionType2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(138)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(138)] [param: In] set; }

        [DispId(141)]
        uint CatSectionType3 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(141)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(141)] [param: In] set; }

        [DispId(144)]
        uint CatSectionType4 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(144)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(144)] [param: In] set; }

        [DispId(147)]
        uint CatSectionType5 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(147)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(147)] [param: In] set; }

        [DispId(150)]
        uint CatSectionType6 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(150)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(150)] [param: In] set; }

        [DispId(153)]
        uint CatSectionType7 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(153)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(153)] [param: In] set; }

        [DispId(156)]
        uint CatSectionType8 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(156)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(156)] [param: In] set; }

        [DispId(159)]
        uint CatSectionType9 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(159)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(159)] [param: In] set; }

        /// <summary>
        /// CatSectionType10 at 162 is 132 + 3 × 10. CatSectionType11, the next declaration, jumps
        /// to 179 (146 + 3 × 11).
        /// </summary>
        [DispId(162)]
        uint CatSectionType10 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(162)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(162)] [param: In] set; }

        [DispId(179)]
        uint CatSectionType11 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(179)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(179)] [param: In] set; }

        [DispId(182)]
        uint CatSectionType12 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(182)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(182)] [param: In] set; }

        [DispId(185)]
        uint CatSectionType13 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(185)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(185)] [param: In] set; }

        [DispId(188)]
        uint CatSectionType14 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(188)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(188)] [param: In] set; }

        [DispId(191)]
        uint CatSectionType15 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(191)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(191)] [param: In] set; }

        [DispId(194)]
        uint CatSectionType16 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(194)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(194)] [param: In] set; }

        [DispId(197)]
        uint CatSectionType17 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(197)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(197)] [param: In] set; }

        [DispId(200)]
        uint CatSectionType18 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(200)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(200)] [param: In] set; }

        [DispId(203)]
        uint CatSectionType19 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(203)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(203)] [param: In] set; }

        [DispId(206)]
        uint CatSectionType20 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(206)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(206)] [param: In] set; }

        [DispId(209)]
        uint CatSectionType21 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(209)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(209)] [param: In] set; }

        [DispId(212)]
        uint CatSectionType22 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(212)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(212)] [param: In] set; }

        [DispId(215)]
        uint CatSectionType23 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(215)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(215)] [param: In] set; }

        [DispId(218)]
        uint CatSectionType24 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(218)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(218)] [param: In] set; }

        [DispId(221)]
        uint CatSectionType25 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(221)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(221)] [param: In] set; }

        /// <summary>
        /// There is one joint per pair of neighbouring sections, so 25 sections need 24 joint
        /// properties, from CatJointType1to2 at 137 to CatJointType24to25 at 220. Each is a uint
        /// whose meaning the object defines.
        /// </summary>
        [DispId(137)]
        uint CatJointType1to2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(137)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(137)] [param: In] set; }

        [DispId(140)]
        uint CatJointType2to3 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(140)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(140)] [param: In] set; }

        [DispId(143)]
        uint CatJointType3to4 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(143)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(143)] [param: In] set; }

        [DispId(146)]
        uint CatJointType4to5 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(146)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(146)] [param: In] set; }

        [DispId(149)]
        uint CatJointType5to6 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(149)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(149)] [param: In] set; }

        [DispId(152)]
        uint CatJointType6to7 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(152)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(152)] [param: In] set; }

        [DispId(155)]
        uint CatJointType7to8 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(155)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(155)] [param: In] set; }

        [DispId(158)]
        uint CatJointType8to9 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(158)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(158)] [param: In] set; }

        /// <summary>
        /// CatJointType9to10 at 161 (134 + 3 × 9) is the last joint in the first run; the next
        /// joint, 10to11, moves to 178.
        /// </summary>
        [DispId(161)]
        uint CatJointType9to10 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(161)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(161)] [param: In] set; }

        [DispId(178)]
        uint CatJointType10to11 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(178)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(178)] [param: In] set; }

        [DispId(181)]
        uint CatJointType11to12 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(181)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(181)] [param: In] set; }

        [DispId(184)]
        uint CatJointType12to13 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(184)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(184)] [param: In] set; }

        [DispId(187)]
        uint CatJointType13to14 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(187)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(187)] [param: In] set; }

        [DispId(190)]
        uint CatJointType14to15 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(190)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(190)] [param: In] set; }

        [DispId(193)]
        uint CatJointType15to16 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(193)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(193)] [param: In] set; }

        [DispId(196)]
        uint CatJointType16to17 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(196)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(196)] [param: In] set; }

        [DispId(199)]
        uint CatJointType17to18 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(199)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(199)] [param: In] set; }

        [DispId(202)]
        uint CatJointType18to19 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(202)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(202)] [param: In] set; }

        [DispId(205)]
        uint CatJointType19to20 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(205)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(205)] [param: In] set; }

        [DispId(208)]
        uint CatJointType20to21 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(208)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(208)] [param: In] set; }

        [DispId(211)]
        uint CatJointType21to22 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(211)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(211)] [param: In] set; }

        [DispId(214)]
        uint CatJointType22to23 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(214)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(214)] [param: In] set; }

        [DispId(217)]
        uint CatJointType23to24 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(217)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(217)] [param: In] set; }

        /// <summary>
        /// CatJointType24to25 at 220 is 145 + 3 × 25, the last joint in the second run and the last
        /// member of the catenary block in declaration order.
        /// </summary>
        [DispId(220)]
        uint CatJointType24to25 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(220)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(220)] [param: In] set; }

        /// <summary>
        /// Tether sections use plain consecutive numbers instead of triples: length n is 222 + n,
        /// so TetherSectionLength1 is 223 and TetherSectionLength24 is 246. There are 24 tether
        /// lengths against 25 catenary lengths, and no joint types for tether sections.
        /// </summary>
        [DispId(223)]
        double TetherSectionLength1 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(223)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(223)] [param: In] set; }

        [DispId(224)]
        double TetherSectionLength2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(224)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(224)] [param: In] set; }

        [DispId(225)]
        double TetherSectionLength3 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(225)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(225)] [param: In] set; }

        [DispId(226)]
        double TetherSectionLength4 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(226)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(226)] [param: In] set; }

        [DispId(227)]
        double TetherSectionLength5 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(227)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(227)] [param: In] set; }

        [DispId(228)]
        double TetherSectionLength6 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(228)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(228)] [param: In] set; }

        [DispId(229)]
        double TetherSectionLength7 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(229)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(229)] [param: In] set; }

        [DispId(230)]
        double TetherSectionLength8 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(230)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(230)] [param: In] set; }

        [DispId(231)]
        double TetherSectionLength9 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(231)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(231)] [param: In] set; }

        /// <summary>
        /// TetherSectionLength10 is 232 (222 + 10). Unlike the catenary block, the tether lengths
        /// have no break in their numbering.
        /// </summary>
        [DispId(232)]
        double TetherSectionLength10 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(232)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(232)] [param: In] set; }

        [DispId(233)]
        double TetherSectionLength11 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(233)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(233)] [param: In] set; }

        [DispId(234)]
        double TetherSectionLength12 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(234)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(234)] [param: In] set; }

        [DispId(235)]
        double TetherSectionLength13 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(235)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(235)] [param: In] set; }

        [DispId(236)]
        double TetherSectionLength14 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(236)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(236)] [param: In] set; }

        [DispId(237)]
        double TetherSectionLength15 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(237)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(237)] [param: In] set; }

        [DispId(238)]
        double TetherSectionLength16 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(238)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(238)] [param: In] set; }

        [DispId(239)]
        double TetherSectionLength17 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(239)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(239)] [param: In] set; }

        [DispId(240)]
        double TetherSectionLength18 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(240)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(240)] [param: In] set; }

        [DispId(241)]
        double TetherSectionLength19 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(241)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(241)] [param: In] set; }

        [DispId(242)]
        double TetherSectionLength20 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(242)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(242)] [param: In] set; }

        [DispId(243)]
        double TetherSectionLength21 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(243)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(243)] [param: In] set; }

        [DispId(244)]
        double TetherSectionLength22 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(244)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(244)] [param: In] set; }

        [DispId(245)]
        double TetherSectionLength23 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(245)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(245)] [param: In] set; }

        [DispId(246)]
        double TetherSectionLength24 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(246)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(246)] [param: In] set; }

        /// <summary>
        /// Tether section types follow straight after the lengths: type n is 246 + n, so
        /// TetherSectionType1 is 247 and TetherSectionType24 is 270. They are uint, so any
        /// non-negative number can be sent.
        /// </summary>
        [DispId(247)]
        uint TetherSectionType1 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(247)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(247)] [param: In] set; }

        [DispId(248)]
        uint TetherSectionType2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(248)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(248)] [param: In] set; }

        [DispId(249)]
        uint TetherSectionType3 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(249)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(249)] [param: In] set; }

        [DispId(250)]
        uint TetherSectionType4 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(250)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(250)] [param: In] set; }

        [DispId(251)]
        uint TetherSectionType5 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(251)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(251)] [param: In] set; }

        [DispId(252)]
        uint TetherSectionType6 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(252)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(252)] [param: In] set; }

        [DispId(253)]
        uint TetherSectionType7 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(253)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(253)] [param: In] set; }

        [DispId(254)]
        uint TetherSectionType8 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(254)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(254)] [param: In] set; }

        [DispId(255)]
        uint TetherSectionType9 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(255)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(255)] [param: In] set; }

        [DispId(256)]
        uint TetherSectionType10 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(256)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(256)] [param: In] set; }

        [DispId(257)]
        uint TetherSectionType11 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(257)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(257)] [param: In] set; }

        [DispId(258)]
        uint TetherSectionType12 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(258)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(258)] [param: In] set; }

        [DispId(259)]
        uint TetherSectionType13 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(259)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(259)] [param: In] set; }

        [DispId(260)]
        uint TetherSectionType14 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(260)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(260)] [param: In] set; }

        [DispId(261)]
        uint TetherSectionType15 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(261)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(261)] [param: In] set; }

        [DispId(262)]
        uint TetherSectionType16 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(262)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(262)] [param: In] set; }

        [DispId(263)]
        uint TetherSectionType17 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(263)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(263)] [param: In] set; }

        [DispId(264)]
        uint TetherSectionType18 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(264)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(264)] [param: In] set; }

        [DispId(265)]
        uint TetherSectionType19 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(265)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(265)] [param: In] set; }

        [DispId(266)]
        uint TetherSectionType20 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(266)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(266)] [param: In] set; }

        [DispId(267)]
        uint TetherSectionType21 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(267)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(267)] [param: In] set; }

        [DispId(268)]
        uint TetherSectionType22 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(268)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(268)] [param: In] set; }

        [DispId(269)]
        uint TetherSectionType23 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(269)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(269)] [param: In] set; }

        /// <summary>
        /// TetherSectionType24 at 270 closes the tether section block, which uses the 48 numbers
        /// from 223 to 270 with no gaps.
        /// </summary>
        [DispId(270)]
        uint TetherSectionType24 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(270)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(270)] [param: In] set; }

        /// <summary>
        /// The anchor settings take 271 to 274 in the order constraint, Z stiffness, RX stiffness,
        /// RY stiffness. The vessel settings below repeat that order at 275 to 278, so each vessel
        /// member's number is the anchor member's plus 4 (TetherAnchorStiffnessRX 273,
        /// TetherVesselStiffnessRX 277).
        /// </summary>
        [DispId(271)]
        KAQWATetherConstraint TetherAnchorConstraint { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(271)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(271)] [param: In] set; }

        [DispId(272)]
        double TetherAnchorStiffnessZ { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(272)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(272)] [param: In] set; }

        [DispId(273)]
        double TetherAnchorStiffnessRX { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(273)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(273)] [param: In] set; }

        [DispId(274)]
        double TetherAnchorStiffnessRY { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(274)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(274)] [param: In] set; }

        /// <summary>
        /// TetherVesselConstraint uses the same KAQWATetherConstraint enum as the anchor
        /// constraint, so both ends accept the same type and cross COM as the same integer
        /// encoding.
        /// </summary>
        [DispId(275)]
        KAQWATetherConstraint TetherVesselConstraint { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(275)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(275)] [param: In] set; }

        [DispId(276)]
        double TetherVesselStiffnessZ { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(276)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(276)] [param: In] set; }

        [DispId(277)]
        double TetherVesselStiffnessRX { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(277)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(277)] [param: In] set; }

        [DispId(278)]
        double TetherVesselStiffnessRY { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(278)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(278)] [param: In] set; }

        /// <summary>
        /// Tether node constraints come in four triples: a uint value, a KAQWATetherNodeConstraint
        /// type and a double gap. For n from 1 to 4 the DispIds are 276 + 3n, 277 + 3n and 278 +
        /// 3n, so node 1 uses 279, 280 and 281, and node 4 uses 288, 289 and 290.
        /// </summary>
        [DispId(279)]
        uint TetherNodeConstraint1 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(279)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(279)] [param: In] set; }

        [DispId(282)]
        uint TetherNodeConstraint2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(282)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(282)] [param: In] set; }

        [DispId(285)]
        uint TetherNodeConstraint3 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(285)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(285)] [param: In] set; }

        [DispId(288)]
        uint TetherNodeConstraint4 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(288)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(288)] [param: In] set; }

        /// <summary>
        /// The four constraint types are declared together after the four values, but their numbers
        /// (280, 283, 286, 289) interleave with them, so grouping by declaration does not match
        /// grouping by DispId.
        /// </summary>
        [DispId(280)]
        KAQWATetherNodeConstraint TetherNodeConstraintType1 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(280)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(280)] [param: In] set; }

        [DispId(283)]
        KAQWATetherNodeConstraint TetherNodeConstraintType2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(283)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(283)] [param: In] set; }

        [DispId(286)]
        KAQWATetherNodeConstraint TetherNodeConstraintType3 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(286)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(286)] [param: In] set; }

        [DispId(289)]
        KAQWATetherNodeConstraint TetherNodeConstraintType4 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(289)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(289)] [param: In] set; }

        /// <summary>
        /// Each gap is the third number of its node's triple: 281 for node 1 and 290 for node 4.
        /// </summary>
        [DispId(281)]
        double TetherNodeConstraintGap1 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(281)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(281)] [param: In] set; }

        [DispId(284)]
        double TetherNodeConstraintGap2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(284)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(284)] [param: In] set; }

        [DispId(287)]
        double TetherNodeConstraintGap3 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(287)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(287)] [param: In] set; }

        [DispId(290)]
        double TetherNodeConstraintGap4 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(290)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(290)] [param: In] set; }

        /// <summary>
        /// TetherElements takes 299, the highest DispId in the interface, yet it is declared before
        /// TetherGroupFactor at 291. It is a uint count, so zero is its smallest settable value.
        /// </summary>
        [DispId(299)]
        uint TetherElements { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(299)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(299)] [param: In] set; }

        /// <summary>
        /// TetherGroupFactor at 291 starts a run that rises by one through the declarations below
        /// to TetherLowerStopPosition at 298. Only this first member is a uint; the rest are
        /// doubles.
        /// </summary>
        [DispId(291)]
        uint TetherGroupFactor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(291)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(291)] [param: In] set; }

        [DispId(292)]
        double TetherAnchorCapArea { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(292)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(292)] [param: In] set; }

        [DispId(293)]
        double TetherVesselCapArea { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(293)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(293)] [param: In] set; }

        /// <summary>
        /// TetherFluidPressure and TetherFluidDensity (294 and 295) are plain doubles. This
        /// declaration attaches no unit to them, so the caller must supply values in whatever unit
        /// the object expects.
        /// </summary>
        [DispId(294)]
        double TetherFluidPressure { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(294)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(294)] [param: In] set; }

        [DispId(295)]
        double TetherFluidDensity { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(295)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(295)] [param: In] set; }

        [DispId(296)]
        double TetherImpactFactor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(296)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(296)] [param: In] set; }

        /// <summary>
        /// TetherImpactHalfLife (297) follows TetherImpactFactor (296); as far as this interface
        /// shows, the two are independent doubles set by separate calls.
        /// </summary>
        [DispId(297)]
        double TetherImpactHalfLife { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(297)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(297)] [param: In] set; }

        [DispId(298)]
        double TetherLowerStopPosition { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(298)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(298)] [param: In] set; }

        /// <summary>
        /// Pulley settings pair a vertex string with a friction double: vertex n is 162 + 2n and
        /// friction n is 163 + 2n. So pulley 1 uses 164 and 165, and pulley 2 uses 166 and 167. The
        /// vertex setters, like Visibility's, fall back on default BSTR marshaling.
        /// </summary>
        [DispId(164)]
        string PulleyVertex1 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(164)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(164)] [param: In] set; }

        [DispId(166)]
        string PulleyVertex2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(166)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(166)] [param: In] set; }

        /// <summary>
        /// PulleyFriction1 and PulleyFriction2 are declared together after both vertices, so their
        /// vtable slots are adjacent even though their DispIds, 165 and 167, are not.
        /// </summary>
        [DispId(165)]
        double PulleyFriction1 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(165)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(165)] [param: In] set; }

        [DispId(167)]
        double PulleyFriction2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(167)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(167)] [param: In] set; }

        /// <summary>
        /// The friction definitions at 170 and 171 are numbered consecutively, unlike the frictions
        /// beside them. Each is a KAQWAPulleyFrictionType enum that crosses COM as an integer.
        /// </summary>
        [DispId(170)]
        KAQWAPulleyFrictionType PulleyFrictionDefinition1 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(170)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(170)] [param: In] set; }

        [DispId(171)]
        KAQWAPulleyFrictionType PulleyFrictionDefinition2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(171)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(171)] [param: In] set; }

        /// <summary>
        /// TensionStart and TensionEnd at 168 and 169 are read-only strings, so they can be read
        /// but not assigned through this interface. Each read copies a fresh BSTR from the object
        /// into a new managed string.
        /// </summary>
        [DispId(168)]
        string TensionStart { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(168)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// TensionEnd is the last member declared, so it occupies the final vtable slot. A member
        /// added after it would take a slot beyond this layout unless the COM object defines one
        /// there.
        /// </summary>
        [DispId(169)]
        string TensionEnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(169)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
