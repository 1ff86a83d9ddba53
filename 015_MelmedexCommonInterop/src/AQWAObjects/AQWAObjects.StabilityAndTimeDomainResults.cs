/*
 * Declares two COM interfaces through which managed code calls objects of an unmanaged component;
 * no member has a body, because the runtime supplies every call through a runtime-callable
 * wrapper. Both interfaces share a block of members with matching DispIds from 1 to 30: identity,
 * naming, tree-display flags, update state, child access and ClearResults. Each interface then
 * adds its own members, numbered 100 and above. A caller gets an object elsewhere and casts it to
 * one of these interfaces, which makes the runtime query for the interface's Guid. After that,
 * each call goes through the vtable or IDispatch, and a failing HRESULT is raised as an exception.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport with this Guid binds the interface to the IID the component exposes; casting a
    /// wrapper that does not support that IID throws InvalidCastException. InterfaceIsDual means
    /// the vtable slots follow the declaration order below, while late-bound callers reach members
    /// by DispId. Reordering, inserting or removing a member, or moving a getter relative to its
    /// setter, shifts every later vtable slot.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("13b257e2-fd4e-47bb-8feb-54fb490c1d6a")]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAResultsStabilityEigenModes
    {
        // Properties
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        uint ID { [global::System.Runtime.InteropServices.DispIdAttribute(11)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}

        /// <summary>
        /// The value is marshaled as the underlying integer of the enum type. A value the enum does
        /// not name still arrives, cast into the enum, and no exception is thrown.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        KAQWAClassID Class { [global::System.Runtime.InteropServices.DispIdAttribute(12)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}

        /// <summary>
        /// This is a read-write string marshaled as a BSTR in both directions. The marshaler turns
        /// the returned BSTR into a managed string and frees it, so callers never handle the native
        /// buffer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name { [global::System.Runtime.InteropServices.DispIdAttribute(1)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;
 // The setter carries the same DispId 1 as the getter. Over IDispatch the two are told apart only
 // by the property-get or property-put invoke flag, not by separate ids.
 [global::System.Runtime.InteropServices.DispIdAttribute(1)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// On COM interfaces a bool is marshaled as VARIANT_BOOL by default, so any nonzero native
        /// value reads as true.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        bool IsPropagated { [global::System.Runtime.InteropServices.DispIdAttribute(24)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}

        /// <summary>
        /// This string is read-only; only a getter occupies a vtable slot here. Its DispId, 23,
        /// sits between 22 and 24 even though it is declared after IsPropagated.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        string LinkedItemName { [global::System.Runtime.InteropServices.DispIdAttribute(23)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;}

        /// <summary>
        /// This is a read-write BSTR property; like Name, the setter's parameter is marked In, so
        /// nothing is copied back to the caller after the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        string NameSuffix { [global::System.Runtime.InteropServices.DispIdAttribute(5)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;
 [global::System.Runtime.InteropServices.DispIdAttribute(5)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// Hash is writable as well as readable. It shares the same BSTR marshaling and the same
        /// single-DispId getter/setter pairing as Name and NameSuffix.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        string Hash { [global::System.Runtime.InteropServices.DispIdAttribute(6)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;
 [global::System.Runtime.InteropServices.DispIdAttribute(6)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// Image is read-write, unlike SelectedImage below, which exposes only a getter. Adding a
        /// setter to SelectedImage would insert a vtable slot and shift every later member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        string Image { [global::System.Runtime.InteropServices.DispIdAttribute(13)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;
 [global::System.Runtime.InteropServices.DispIdAttribute(13)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// This property is get-only and uses DispId 14, next to Image's 13.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        string SelectedImage { [global::System.Runtime.InteropServices.DispIdAttribute(14)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;}

        /// <summary>
        /// The count is a signed int, and get_Children takes a signed int index, unlike the uint
        /// indices this interface uses for modes and structures.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        int ChildrenCount { [global::System.Runtime.InteropServices.DispIdAttribute(15)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}

        // Methods

        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void ButtonPress([global::System.Runtime.InteropServices.In] int dispid, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// ButtonPress, declared just above under the Methods heading, still takes the vtable slot
        /// between ChildrenCount and this property. The slot order follows the declarations, not
        /// the headings, so UpdateType comes after ButtonPress in the table.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        KAQWAUpdateType UpdateType { [global::System.Runtime.InteropServices.DispIdAttribute(4)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;
 // The setter takes the enum by value as an In parameter. A value outside the named members is
 // passed through unchanged as its integer.
 [global::System.Runtime.InteropServices.DispIdAttribute(4)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// This is a read-write flag marshaled as VARIANT_BOOL in both directions. Its getter and
        /// setter take two consecutive vtable slots under DispId 7.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        bool ShowIfBetaOnly { [global::System.Runtime.InteropServices.DispIdAttribute(7)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;
 [global::System.Runtime.InteropServices.DispIdAttribute(7)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// This is a read-only enum. In this interface it sits before IsAnalysisSpecific and after
        /// ShowIfBetaOnly; the time-domain interface places it after get_UnitType instead, so the
        /// two vtables differ in this region.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        KAQWAIconState UptoDateState { [global::System.Runtime.InteropServices.DispIdAttribute(20)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}

        /// <summary>
        /// This is a read-only flag with DispId 21. Along with IsHiddenFromTree it is reported by
        /// the object; it cannot be set through this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        bool IsAnalysisSpecific { [global::System.Runtime.InteropServices.DispIdAttribute(21)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}

        /// <summary>
        /// This is a read-only flag, with no setter slot.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        bool IsHiddenFromTree { [global::System.Runtime.InteropServices.DispIdAttribute(22)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}

        /// <summary>
        /// This is declared as an ordinary method taking the dispid as an In argument, so C#
        /// callers invoke it directly rather than as a property. The native BSTR result becomes a
        /// managed string. A failing HRESULT, for example for a dispid the object rejects, surfaces
        /// as a COMException.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_ParamNameByDispid([global::System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// This takes a dispid like get_ParamNameByDispid and returns an enum value marshaled as
        /// its underlying integer. The two methods can be called with the same dispid to get a
        /// parameter's name and its unit type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        KAQWAType get_UnitType([global::System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// The return is marshaled as a VARIANT (UnmanagedType.Struct), so the managed object may
        /// be a wrapper for a COM object, a boxed value or null. Callers must cast it to a concrete
        /// interface. The index is a signed int, matching ChildrenCount.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_Children([global::System.Runtime.InteropServices.In] int i);

        /// <summary>
        /// This takes no arguments and returns nothing managed. Only the HRESULT can signal
        /// failure, which the runtime raises as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void ClearResults();

        /// <summary>
        /// DispIds from 100 upward belong to members specific to this interface. They are
        /// independent of the other interface, which reuses 106 and 107 for Min and Max.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        bool UseAdvancedOptions { [global::System.Runtime.InteropServices.DispIdAttribute(100)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;
 [global::System.Runtime.InteropServices.DispIdAttribute(100)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// This is a read-write double passed by value, marshaled as a native 8-byte double, with
        /// no conversion.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        double ScanStartFreq { [global::System.Runtime.InteropServices.DispIdAttribute(101)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;
 [global::System.Runtime.InteropServices.DispIdAttribute(101)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// This is read-write like ScanStartFreq. Nothing in the declaration ties it to
        /// ScanStartFreq, so any ordering check between the two rests with the component.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(102)]
        double ScanEndFreq { [global::System.Runtime.InteropServices.DispIdAttribute(102)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;
 [global::System.Runtime.InteropServices.DispIdAttribute(102)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// This is a read-write double with DispId 103, the last of the consecutive 100–103 run.
        /// Members after it use DispIds that no longer follow declaration order.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(103)]
        double ScanRelativePrecision { [global::System.Runtime.InteropServices.DispIdAttribute(103)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;
 [global::System.Runtime.InteropServices.DispIdAttribute(103)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// This is declared with DispId 121, before NumberOfScanningPoints at 118. IDispatch
        /// callers go by DispId, while vtable callers depend on this declaration position, so
        /// moving the member changes only the early-bound layout.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(121)]
        uint MaxNumberOfScanningPoints { [global::System.Runtime.InteropServices.DispIdAttribute(121)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}

        /// <summary>
        /// This is read-only and unsigned, so it can never read as negative. A value above
        /// int.MaxValue would overflow if a caller cast it to int without checking.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(118)]
        uint NumberOfScanningPoints { [global::System.Runtime.InteropServices.DispIdAttribute(118)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}

        /// <summary>
        /// This read-write flag has DispId 117, although it is declared before NumberOfStructures
        /// at 104.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(117)]
        bool UseLinearizedStiffness { [global::System.Runtime.InteropServices.DispIdAttribute(117)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;
 [global::System.Runtime.InteropServices.DispIdAttribute(117)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// This is an unsigned count. GetStructureName, and the Struct argument of the per-mode
        /// queries, take unsigned indices of the same type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(104)]
        uint NumberOfStructures { [global::System.Runtime.InteropServices.DispIdAttribute(104)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}

        /// <summary>
        /// The index is a uint passed In. A C# caller who casts -1 to uint sends 4294967295, not a
        /// negative number. The returned BSTR becomes a managed string, and an index the object
        /// rejects surfaces as an exception from the HRESULT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(105)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetStructureName([global::System.Runtime.InteropServices.In] uint StructIdx);

        /// <summary>
        /// This is read-only and unsigned. The ModeIdx argument of each GetMode... method is a uint
        /// of the same type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(106)]
        uint NumberOfModes { [global::System.Runtime.InteropServices.DispIdAttribute(106)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}

        /// <summary>
        /// This takes one uint mode index and returns a double. It sits at DispId 107, directly
        /// after NumberOfModes at 106.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(107)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        double GetModeFrequency([global::System.Runtime.InteropServices.In] uint ModeIdx);

        /// <summary>
        /// This carries DispId 122 but is declared between GetModeFrequency (107) and
        /// GetModeDamping (108). Its vtable slot is therefore the one after GetModeFrequency,
        /// whatever its DispId.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(122)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        double GetModePeriod([global::System.Runtime.InteropServices.In] uint ModeIdx);

        /// <summary>
        /// This has the same single-index signature as GetModeFrequency and GetModePeriod. All
        /// three marshal the index as an unsigned 32-bit value and return a raw double.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(108)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        double GetModeDamping([global::System.Runtime.InteropServices.In] uint ModeIdx);

        /// <summary>
        /// The bool result is converted from VARIANT_BOOL; the index follows the same uint
        /// convention as the other per-mode getters.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(119)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetModeStability([global::System.Runtime.InteropServices.In] uint ModeIdx);

        /// <summary>
        /// This takes three unsigned indices, mode, structure and DOF, in that order. GetModePhase
        /// and GetModeAmplitudeColor use the same order, so swapping arguments compiles silently
        /// and reads another entry.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(109)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        double GetModeAmplitude([global::System.Runtime.InteropServices.In] uint ModeIdx, [global::System.Runtime.InteropServices.In] uint Struct, [global::System.Runtime.InteropServices.In] uint DOF);

        /// <summary>
        /// This has the same argument order and types as GetModeAmplitude and returns a double.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(110)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        double GetModePhase([global::System.Runtime.InteropServices.In] uint ModeIdx, [global::System.Runtime.InteropServices.In] uint Struct, [global::System.Runtime.InteropServices.In] uint DOF);

        /// <summary>
        /// This is a read-only unsigned count with DispId 111.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(111)]
        uint NumberOfIteration { [global::System.Runtime.InteropServices.DispIdAttribute(111)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}

        /// <summary>
        /// The Idx argument is an unsigned 32-bit value. The QC getters here and below share this
        /// single-index form.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(112)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        double GetQCFrequency([global::System.Runtime.InteropServices.In] uint Idx);

        /// <summary>
        /// This has the same signature as GetQCFrequency, uint in and double out, at the next
        /// DispId.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(113)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        double GetQCDistance([global::System.Runtime.InteropServices.In] uint Idx);

        /// <summary>
        /// This takes a uint and returns nothing managed, so only an exception from the HRESULT
        /// reports failure.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(114)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Animate([global::System.Runtime.InteropServices.In] uint Mode);

        /// <summary>
        /// This takes no arguments. Its vtable slot directly follows Animate.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(115)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void StopAnimation();

        /// <summary>
        /// This returns a BSTR converted to a managed string. The declaration fixes no format for
        /// the text.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(116)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDataToPlot();

        /// <summary>
        /// This has the same three-index order as GetModeAmplitude but returns a BSTR string
        /// instead of a double. It is the last member, so adding new members after it leaves every
        /// existing vtable slot in place.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(120)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetModeAmplitudeColor([global::System.Runtime.InteropServices.In] uint ModeIdx, [global::System.Runtime.InteropServices.In] uint Struct, [global::System.Runtime.InteropServices.In] uint DOF);
    }

    /// <summary>
    /// This is a separate dual COM interface with its own IID. Its common members reuse the DispIds
    /// of the interface above, but its vtable layout is its own. IsLinked and the placement of
    /// UptoDateState differ, so a wrapper cast to one interface cannot be called through the
    /// other's slots.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("a6d38889-5ce2-4340-80a2-dd02204abaf5")]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAResultsTimeDomainPressures
    {
        // Properties
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        uint ID { [global::System.Runtime.InteropServices.DispIdAttribute(11)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}

        /// <summary>
        /// The enum is marshaled as its underlying integer. It has the same DispId 12 as in the
        /// eigenmode interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        KAQWAClassID Class { [global::System.Runtime.InteropServices.DispIdAttribute(12)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}

        /// <summary>
        /// This is a read-write BSTR property whose getter and setter share DispId 1, told apart
        /// over IDispatch by the invoke flag.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name { [global::System.Runtime.InteropServices.DispIdAttribute(1)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;
 // The setter's In parameter is marshaled as a BSTR; the native copy belongs to the call and is
 // not returned.
 [global::System.Runtime.InteropServices.DispIdAttribute(1)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// This is a read-only flag marshaled as VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        bool IsPropagated { [global::System.Runtime.InteropServices.DispIdAttribute(24)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}

        /// <summary>
        /// IsLinked (DispId 25) exists only in this interface, so every member after it is one
        /// vtable slot further on than its counterpart in the eigenmode interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        bool IsLinked { [global::System.Runtime.InteropServices.DispIdAttribute(25)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}

        /// <summary>
        /// This is a read-only BSTR with DispId 23, declared after the DispId 25 member above.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        string LinkedItemName { [global::System.Runtime.InteropServices.DispIdAttribute(23)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;}

        /// <summary>
        /// This is read-write with two vtable slots, getter then setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        string NameSuffix { [global::System.Runtime.InteropServices.DispIdAttribute(5)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;
 [global::System.Runtime.InteropServices.DispIdAttribute(5)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// This read-write BSTR is marshaled like Name and NameSuffix.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        string Hash { [global::System.Runtime.InteropServices.DispIdAttribute(6)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;
 [global::System.Runtime.InteropServices.DispIdAttribute(6)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// This read-write string is paired with the read-only SelectedImage that follows.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        string Image { [global::System.Runtime.InteropServices.DispIdAttribute(13)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;
 [global::System.Runtime.InteropServices.DispIdAttribute(13)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// This property is get-only, so it takes a single vtable slot.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        string SelectedImage { [global::System.Runtime.InteropServices.DispIdAttribute(14)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;}

        /// <summary>
        /// This is a signed count matching the signed index of get_Children.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        int ChildrenCount { [global::System.Runtime.InteropServices.DispIdAttribute(15)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}

        // Methods

        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void ButtonPress([global::System.Runtime.InteropServices.In] int dispid, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// This sits after ButtonPress in the vtable, as in the other interface. The enum travels
        /// as its underlying integer in both directions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        KAQWAUpdateType UpdateType { [global::System.Runtime.InteropServices.DispIdAttribute(4)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;
 // The setter shares DispId 4 with the getter and takes its value as an In parameter.
 [global::System.Runtime.InteropServices.DispIdAttribute(4)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// This is a read-write VARIANT_BOOL flag with two consecutive vtable slots.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        bool ShowIfBetaOnly { [global::System.Runtime.InteropServices.DispIdAttribute(7)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;
 [global::System.Runtime.InteropServices.DispIdAttribute(7)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// This is an ordinary method with a dispid argument and a BSTR result. In this interface
        /// it comes before UptoDateState, the reverse of the eigenmode interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_ParamNameByDispid([global::System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// This returns the enum as its underlying integer for the given dispid. An id the object
        /// rejects surfaces as an exception from the HRESULT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        KAQWAType get_UnitType([global::System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// This is declared after the two dispid lookups here but before them in the eigenmode
        /// interface. Its DispId, 20, is the same in both, so only early-bound slot positions
        /// differ.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        KAQWAIconState UptoDateState { [global::System.Runtime.InteropServices.DispIdAttribute(20)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}

        /// <summary>
        /// This is a read-only flag with DispId 21.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        bool IsAnalysisSpecific { [global::System.Runtime.InteropServices.DispIdAttribute(21)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}

        /// <summary>
        /// This is a read-only flag, the last property in the shared block.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        bool IsHiddenFromTree { [global::System.Runtime.InteropServices.DispIdAttribute(22)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}

        /// <summary>
        /// The VARIANT result arrives as an object that may wrap a COM object, hold a boxed value
        /// or be null. Callers cast it to the expected interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_Children([global::System.Runtime.InteropServices.In] int i);

        /// <summary>
        /// This takes no arguments; failure is reported only through the HRESULT, as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void ClearResults();

        /// <summary>
        /// This is read-only and uses DispId 106, which the eigenmode interface gives to
        /// NumberOfModes. DispIds are scoped per interface, so the two never collide.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(106)]
        double Min { [global::System.Runtime.InteropServices.DispIdAttribute(106)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}

        /// <summary>
        /// This is read-only with DispId 107 and is the last vtable slot of this interface. No
        /// declaration ties it to Min, so whether Max is at least Min depends on the component.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(107)]
        double Max { [global::System.Runtime.InteropServices.DispIdAttribute(107)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}


    }

}
