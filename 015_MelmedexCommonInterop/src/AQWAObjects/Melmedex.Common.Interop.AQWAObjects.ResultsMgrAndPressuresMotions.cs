/*
 * Declares two dual COM interfaces, IAQWAResultsMgr and IAQWAResultsPressuresMotions, through
 * which .NET code calls a native component via the runtime callable wrapper. The DispId on each
 * member lets the same call be made late-bound through IDispatch. The order of declaration fixes
 * the early-bound vtable slot, so members and accessors must keep their current order, and new
 * members can only be appended. No member uses PreserveSig, so the native HRESULT is hidden: a
 * failure code surfaces as a .NET exception, and the managed return value is the native out/retval
 * parameter.
 */
namespace Melmedex.Common.Interop.AQWAObjects {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The Guid is the IID that the runtime passes to QueryInterface when an RCW is cast to this
    /// interface, so changing it makes such casts throw InvalidCastException. Because the interface
    /// is dual, its native vtable begins with the IUnknown and IDispatch slots, which the runtime
    /// supplies. The slots declared here follow those.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("fa11394a-4e7a-4b21-b0cf-e4165a626142")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAQWAResultsMgr {
        
        /// <summary>
        /// The native getter hands back an IDispatch pointer, which arrives as a plain object
        /// wrapping the native instance, or null for a null pointer. Callers must cast it to a
        /// concrete interface, which performs a QueryInterface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
        object Results {
            // InternalCall on the accessor means there is no managed body. The runtime forwards
            // the call to the native object's vtable slot.
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// UnmanagedType.Interface passes the pointer for the IAQWAAnalysis IID itself rather than
        /// an IDispatch. A managed implementation is exposed through a COM callable wrapper, and
        /// null goes across as a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Attach([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] IAQWAAnalysis pDispAnalysis);
        
        /// <summary>
        /// Attach takes a typed IAQWAAnalysis, but this getter returns only an IDispatch-marshaled
        /// object. A caller that needs IAQWAAnalysis must cast the result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
        object Analysis {
            [System.Runtime.InteropServices.DispIdAttribute(103)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Each of these read-only int properties declares just a getter, so it occupies a single
        /// vtable slot. Their DispIds run 106, 159, 139 and 142 out of numeric order; early-bound
        /// calls depend on the declaration order, not on these numbers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        int IniHydrostaticGetResult {
            [System.Runtime.InteropServices.DispIdAttribute(106)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(159)]
        int IniTimeDomainStatsGetResult {
            [System.Runtime.InteropServices.DispIdAttribute(159)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(139)]
        int IniFrequencyDomainStatsGetResult {
            [System.Runtime.InteropServices.DispIdAttribute(139)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(142)]
        int IniStabilityEigenModesGetResult {
            [System.Runtime.InteropServices.DispIdAttribute(142)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The BSTR result is copied into a managed string and freed by the marshaler.
        /// HydrostaticGetSingleResult2 takes the same two arguments but returns a float instead of
        /// a string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        string HydrostaticGetSingleResult(
                    [System.Runtime.InteropServices.InAttribute()] KAQWAResultHydrostatics component, 
                    [System.Runtime.InteropServices.InAttribute()] uint arrayComponent);
        
        /// <summary>
        /// The getter and setter are separate vtable slots, getter first as declared. The setter
        /// sends its argument as an IDispatch pointer obtained from whatever object is passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(125)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
        object TimeLineControl {
            [System.Runtime.InteropServices.DispIdAttribute(125)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(125)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Same accessor layout and IDispatch marshaling as TimeLineControl, under its own DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
        object GraphControl {
            [System.Runtime.InteropServices.DispIdAttribute(108)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(108)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Same accessor layout and IDispatch marshaling as the two control properties before it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(140)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
        object TableGraphControl {
            [System.Runtime.InteropServices.DispIdAttribute(140)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(140)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// ID is a 32-bit unsigned value, so a signed int must be cast before it can be passed. The
        /// same uint ID parameter recurs across the update, subtitle, legend and tank members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        void UpdateGraph([System.Runtime.InteropServices.InAttribute()] uint ID);
        
        /// <summary>
        /// One-way call with no result; a failing HRESULT is raised as an exception rather than
        /// returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(126)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        void UpdateTimeLine([System.Runtime.InteropServices.InAttribute()] uint ID);
        
        /// <summary>
        /// DispId 141 places this beside TableGraphControl (140) for late binding, while its vtable
        /// slot comes from its position here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(141)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        void UpdateTableGraph([System.Runtime.InteropServices.InAttribute()] uint ID);
        
        /// <summary>
        /// UpdateUnRenderedResults further down has the same uint ID signature but DispId 127 and a
        /// later slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        void UpdateRenderedResults([System.Runtime.InteropServices.InAttribute()] uint ID);
        
        /// <summary>
        /// Read-only int with a single getter slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        int NoOfHullResultPoints {
            [System.Runtime.InteropServices.DispIdAttribute(111)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// MarkerPos is a 32-bit float, so a double must be narrowed explicitly before the call,
        /// losing precision beyond about seven significant digits.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        void CallLoadDataSet([System.Runtime.InteropServices.InAttribute()] float MarkerPos);
        
        /// <summary>
        /// iFrame is signed, unlike the uint IDs used elsewhere in this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        void CallSetFrameMarker([System.Runtime.InteropServices.InAttribute()] int iFrame);
        
        /// <summary>
        /// Takes no arguments; any failure surfaces only as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ClearAllResults();
        
        /// <summary>
        /// The argument is typed object but marshaled as IDispatch. The runtime obtains an
        /// IDispatch from it: the native object for an RCW, or a COM callable wrapper for a managed
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(118)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        void UpdateResults([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)] object pAnalysisMgr);
        
        /// <summary>
        /// The get_ prefix marks a COM parameterized property. C# cannot declare a named property
        /// with arguments, so it is exposed as a plain method, and the same holds for the other
        /// get_ members here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(114)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        uint get_NoOfSubtitles([System.Runtime.InteropServices.InAttribute()] uint ID);
        
        /// <summary>
        /// Takes two unsigned arguments and returns a BSTR converted to a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(116)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        string get_Subtitle(
                    [System.Runtime.InteropServices.InAttribute()] uint ID, 
                    [System.Runtime.InteropServices.InAttribute()] uint Subtitle);
        
        /// <summary>
        /// The ID here is a signed int paired with a KAQWAClassID, unlike the uint IDs of the other
        /// members. The enum travels as its underlying integer value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        string get_StructureName(
                    [System.Runtime.InteropServices.InAttribute()] KAQWAClassID ResultType, 
                    [System.Runtime.InteropServices.InAttribute()] int ID);
        
        /// <summary>
        /// Write-only property: only the put accessor is declared, so C# code cannot read it
        /// through this interface and the vtable holds one slot for it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        bool NoUpdates {
            [System.Runtime.InteropServices.DispIdAttribute(121)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The float comes from the native out/retval parameter, while the HRESULT is consumed by
        /// the runtime. The arguments match HydrostaticGetSingleResult.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(122)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        float HydrostaticGetSingleResult2(
                    [System.Runtime.InteropServices.InAttribute()] KAQWAResultHydrostatics component, 
                    [System.Runtime.InteropServices.InAttribute()] uint arrayComponent);
        
        /// <summary>
        /// Takes no arguments and returns nothing; its effect is visible only through other
        /// members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(123)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetCurrentForPostData();
        
        /// <summary>
        /// COM interfaces marshal bool as VARIANT_BOOL by default, so the native two-byte value is
        /// converted, with any nonzero value read as true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(124)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool CanShowAnimationControls([System.Runtime.InteropServices.InAttribute()] uint ID);
        
        /// <summary>
        /// Same uint ID signature as UpdateRenderedResults, under DispId 127.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(127)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        void UpdateUnRenderedResults([System.Runtime.InteropServices.InAttribute()] uint ID);
        
        /// <summary>
        /// Returns a VARIANT_BOOL converted to bool; it takes no ID, unlike
        /// CanShowAnimationControls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(128)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool IsTimeAnimating();
        
        /// <summary>
        /// Readable and writable int. The getter and setter take consecutive slots, and the
        /// neighbouring animation members use DispIds 130 to 143 out of numeric order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(132)]
        int TimeAnimationCurrent {
            [System.Runtime.InteropServices.DispIdAttribute(132)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(132)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-only, with no setter slot, unlike TimeAnimationCurrent and TimeAnimationIncrement.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        int TimeAnimationEnd {
            [System.Runtime.InteropServices.DispIdAttribute(130)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Readable and writable int at DispId 143, declared after TimeAnimationEnd at 130.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(143)]
        int TimeAnimationIncrement {
            [System.Runtime.InteropServices.DispIdAttribute(143)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(143)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-only double returned as a native 8-byte floating value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(133)]
        double TimeAnimationStepDuration {
            [System.Runtime.InteropServices.DispIdAttribute(133)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Write-only IDispatch property. The runtime passes the native object behind an RCW, or a
        /// callable wrapper around a managed object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(131)]
        object TimeAnimationSliderObject {
            [System.Runtime.InteropServices.DispIdAttribute(131)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Write-only IDispatch property with the same marshaling as TimeAnimationSliderObject.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(135)]
        object TimeAnimationStaticBoxStepObject {
            [System.Runtime.InteropServices.DispIdAttribute(135)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Parameterized bool property exposed as a method; the result is converted from
        /// VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(136)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool get_UseLegendStyle([System.Runtime.InteropServices.InAttribute()] uint ID);

        /// <summary>
        /// Takes a double, a signed int and an unsigned int by value and returns a BSTR converted
        /// to a managed string. prec must be nonnegative by type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(137)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        string GetTimeAsBSTR(
                    [System.Runtime.InteropServices.InAttribute()] double TimeQuantum, 
                    [System.Runtime.InteropServices.InAttribute()] int N, 
                    [System.Runtime.InteropServices.InAttribute()] uint prec);
        
        /// <summary>
        /// Readable and writable int at DispId 148, declared before RecordLengthInSteps at 138.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(148)]
        int FinalRecordingStep {
            [System.Runtime.InteropServices.DispIdAttribute(148)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(148)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Readable and writable int with the same accessor layout as FinalRecordingStep.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(138)]
        int RecordLengthInSteps {
            [System.Runtime.InteropServices.DispIdAttribute(138)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(138)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Takes no arguments and returns a BSTR copied into a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(144)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        string GetCurrentTimeAsBSTR();
        
        /// <summary>
        /// No-argument string result, marshaled like GetCurrentTimeAsBSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(145)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        string GetVideoStopsAtAsBSTR();
        
        /// <summary>
        /// No-argument BSTR result under DispId 147.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(147)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        string GetTimeCaption();
        
        /// <summary>
        /// Write-only IDispatch property, marshaled like the other StepObject setters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(160)]
        object RunningTimeStaticBoxStepObject {
            [System.Runtime.InteropServices.DispIdAttribute(160)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Last declared member of this interface. A member added below it gets the next vtable
        /// slot without shifting existing ones.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(161)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool get_StructureHasInternalTanks([System.Runtime.InteropServices.InAttribute()] uint ID);
    }

    /// <summary>
    /// Separate IID and vtable. Its DispIds 121 and 122 repeat numbers used in IAQWAResultsMgr, but
    /// DispIds are scoped to one interface, so the two never collide.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9d817906-36ad-48c3-84fd-7b81292c26e4")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAQWAResultsPressuresMotions {

        /// <summary>
        /// Read-only unsigned ID with a single getter slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        uint ID {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only enum, marshaled as the enum's underlying integer type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        KAQWAClassID Class {
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// For the setter, the marshaler allocates a BSTR from the managed string for the call and
        /// frees it afterwards. The getter's BSTR is copied and freed the same way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only flag converted from VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        bool IsPropagated {
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only flag converted from VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        bool IsLinked {
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only BSTR, with no setter slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        string LinkedItemName {
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Readable and writable string, marshaled as a BSTR in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        string NameSuffix {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Readable and writable BSTR with the same layout as NameSuffix.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        string Hash {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Readable and writable BSTR property, getter slot before setter slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        string Image {
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only BSTR, unlike Image, which also has a setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        string SelectedImage {
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only int count. The matching accessor get_Children takes a signed int i.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        int ChildrenCount {
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The first argument is a plain int named dispid. The second goes across as an IDispatch
        /// pointer, or as null if null is passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ButtonPress(
                    [System.Runtime.InteropServices.InAttribute()] int dispid, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Readable and writable enum, passed as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        KAQWAUpdateType UpdateType {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Readable and writable bool, marshaled as VARIANT_BOOL in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        bool ShowIfBetaOnly {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Parameterized string property taking an int dispid, exposed as a method; the BSTR result
        /// is copied and freed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        string get_ParamNameByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// Parameterized enum property taking the same int dispid argument as
        /// get_ParamNameByDispid.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        KAQWAType get_UnitType([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// Read-only enum with a single getter slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        KAQWAIconState UptoDateState {
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only flag converted from VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        bool IsAnalysisSpecific {
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only flag converted from VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        bool IsHiddenFromTree {
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// UnmanagedType.Struct means the native result is a VARIANT. It arrives as null for an
        /// empty VARIANT, as a wrapper for an interface pointer, or as a boxed value otherwise, so
        /// callers must test the type before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        object get_Children([System.Runtime.InteropServices.InAttribute()] int i);
        
        /// <summary>
        /// Takes no arguments; a failure surfaces only as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ClearResults();
        
        /// <summary>
        /// Read-only double under DispId 121, which is separate from IAQWAResultsMgr's 121.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        double Min {
            [System.Runtime.InteropServices.DispIdAttribute(121)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only double under DispId 122, declared after Min, so its vtable slot follows Min's.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(122)]
        double Max {
            [System.Runtime.InteropServices.DispIdAttribute(122)]
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
