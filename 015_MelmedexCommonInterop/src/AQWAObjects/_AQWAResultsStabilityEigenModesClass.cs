/*
 * Exposes a COM object's eigenmode stability results to managed code as a class whose members have
 * no managed bodies. The runtime forwards each extern property and method to the COM object, and
 * strings cross as BSTRs. The members fall into two groups. The general object members use
 * dispatch IDs 1–30, and most of them also appear as explicit IAQWAObjectCommonHelper members
 * under the same IDs. The result members use IDs 100–122 and cover scan settings, per-mode values
 * indexed by mode, structure and degree of freedom, indexed values read by Idx, animation and plot
 * text. The class declares no fields, so every value read or set here is held by the COM object.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// The GUID is the class ID. Constructing this class with new makes the runtime create the COM
    /// object registered under that ID, and a creation failure such as a missing registration
    /// surfaces as a COMException. FCanCreate marks the class as creatable. ClassInterfaceType.None
    /// means no class interface is generated, so COM clients reach the object through the
    /// interfaces it implements.
    /// </summary>
    [System.Runtime.InteropServices.Guid("ccd1dcad-2acd-41f2-85a5-e52e14fa2798")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImport()]
    public class _AQWAResultsStabilityEigenModesClass :
        Melmedex.Common.Interop.AQWAObjects.IAQWAResultsStabilityEigenModes,
        Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Dispatch ID 11 is shared with the explicit IAQWAObjectCommonHelper.ID below. Late-bound
        /// callers find members by these numbers, so changing one ID on its own sends their calls
        /// to a different member. The getter is read-only, so managed code cannot assign an ID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern uint ID
        {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The enum crosses the boundary as its underlying integer. A value that KAQWAClassID does
        /// not name still arrives as a cast enum value; no exception is thrown.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern KAQWAClassID Class
        {
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Both accessors marshal as BSTR. The getter copies the returned BSTR into a new managed
        /// string and the marshaler frees the BSTR. The setter copies the managed string into a
        /// temporary BSTR that is released after the call, and a null string goes across as a null
        /// BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only, on dispatch ID 24, matching the helper view. The bool has no MarshalAs, so
        /// the interop layer's default COM boolean conversion applies in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern bool IsPropagated
        {
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only BSTR on dispatch ID 23, also reachable through the helper interface with the
        /// same ID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern string LinkedItemName
        {
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Follows the same BSTR rules as Name, with a getter and setter on dispatch ID 5. The
        /// helper view also declares both accessors, so either reference can change it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern string NameSuffix
        {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Any checking or reformatting of a new Hash value can only happen inside the COM object,
        /// because the setter has no managed body; a failure HRESULT there is raised as an
        /// exception here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern string Hash
        {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// This public view has a setter on dispatch ID 13. The explicit helper Image below
        /// declares only a getter, so code holding the object as IAQWAObjectCommonHelper must use a
        /// reference of this class type to assign it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern string Image
        {
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only in both this view and the helper view, both on dispatch ID 14.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern string SelectedImage
        {
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This count is an int, while the result counts further down are uint. It pairs with
        /// get_Children, whose index is also an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern int ChildrenCount
        {
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// pDisp is marshaled as an IDispatch pointer: a COM object passes its own IDispatch, a
        /// managed object is wrapped so COM can call into it, and null passes a null pointer. The
        /// dispid argument uses the same numbering as the DispId attributes in this class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ButtonPress(
                        [System.Runtime.InteropServices.In] int dispid,
                        [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// The enum value is passed by value with [In] on set. Nothing comes back through the
        /// parameter, so a caller must read the property again to see what the COM object holds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern KAQWAUpdateType UpdateType
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// A plain bool flag with getter and setter on dispatch ID 7, mirrored by the helper view.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern bool ShowIfBetaOnly
        {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-only KAQWAIconState on dispatch ID 20; like Class, an unnamed underlying value
        /// still arrives as a cast enum value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern KAQWAIconState UptoDateState
        {
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only bool on dispatch ID 21, also declared in the helper view.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern bool IsAnalysisSpecific
        {
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only bool on dispatch ID 22, also declared in the helper view.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern bool IsHiddenFromTree
        {
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This is a COM property getter that takes an argument, so C# sees it as a method named
        /// get_ParamNameByDispid. Its argument is a dispatch ID in the same numbering as the
        /// attributes here, such as 101 on ScanStartFreq, and the result comes back as a BSTR
        /// copied into a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// This takes the same kind of dispatch ID key as get_ParamNameByDispid but returns a
        /// KAQWAType enum value instead of a string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern KAQWAType get_UnitType([System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// The VARIANT result is marshaled into object, so the caller must test its runtime type.
        /// An empty VARIANT arrives as null, and an interface pointer arrives as a runtime-callable
        /// wrapper. The index is an int, sized against ChildrenCount.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Children([System.Runtime.InteropServices.In] int i);

        /// <summary>
        /// Takes no arguments and returns nothing. The only feedback from a failure is an exception
        /// mapped from the COM object's HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearResults();

        /// <summary>
        /// This is the first result-specific member; the scan and mode members that follow use
        /// dispatch IDs 101–122.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        public virtual extern bool UseAdvancedOptions
        {
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// A double passed by value on set. Start and end frequency have separate setters, so the
        /// COM object sees one change per call, and any check of start against end happens on its
        /// side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern double ScanStartFreq
        {
            [System.Runtime.InteropServices.DispIdAttribute(101)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(101)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Pairs with ScanStartFreq on the next dispatch ID. Setting it does not touch the start
        /// value from managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        public virtual extern double ScanEndFreq
        {
            [System.Runtime.InteropServices.DispIdAttribute(102)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(102)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// A double with getter and setter on dispatch ID 103, passed by value with [In] on set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        public virtual extern double ScanRelativePrecision
        {
            [System.Runtime.InteropServices.DispIdAttribute(103)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(103)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-only uint, so managed code can observe this limit but not set it through this
        /// class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        public virtual extern uint MaxNumberOfScanningPoints
        {
            [System.Runtime.InteropServices.DispIdAttribute(121)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only uint on dispatch ID 118, so it has no setter either.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(118)]
        public virtual extern uint NumberOfScanningPoints
        {
            [System.Runtime.InteropServices.DispIdAttribute(118)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// A bool with getter and setter on dispatch ID 117, using the default COM boolean
        /// conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        public virtual extern bool UseLinearizedStiffness
        {
            [System.Runtime.InteropServices.DispIdAttribute(117)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(117)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// A read-only uint count of structures. Its type matches the StructIdx parameter of
        /// GetStructureName.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        public virtual extern uint NumberOfStructures
        {
            [System.Runtime.InteropServices.DispIdAttribute(104)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The index is a uint. A negative C# int cast to uint wraps, so -1 becomes 4294967295 and
        /// reaches the COM object as a huge index rather than a negative one. An index the COM
        /// object rejects shows up as an exception, provided it returns a failure HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetStructureName([System.Runtime.InteropServices.In] uint StructIdx);

        /// <summary>
        /// A read-only uint count of modes, the same type as the ModeIdx parameters on the per-mode
        /// methods below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        public virtual extern uint NumberOfModes
        {
            [System.Runtime.InteropServices.DispIdAttribute(106)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes one uint mode index and returns a double. The value comes straight from the COM
        /// object, with no managed conversion beyond the double itself.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetModeFrequency([System.Runtime.InteropServices.In] uint ModeIdx);

        /// <summary>
        /// Same ModeIdx signature as GetModeFrequency, but on dispatch ID 122.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(122)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetModePeriod([System.Runtime.InteropServices.In] uint ModeIdx);

        /// <summary>
        /// Same ModeIdx signature as GetModeFrequency, returning a double from dispatch ID 108.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetModeDamping([System.Runtime.InteropServices.In] uint ModeIdx);

        /// <summary>
        /// Returns a bool per mode index, marshaled with the default COM boolean conversion because
        /// no MarshalAs is given.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(119)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetModeStability([System.Runtime.InteropServices.In] uint ModeIdx);

        /// <summary>
        /// Three independent uint indices select one double: ModeIdx, Struct and DOF. Each index
        /// has the same wrap-around on a negative cast as GetStructureName's.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetModeAmplitude(
                        [System.Runtime.InteropServices.In] uint ModeIdx,
                        [System.Runtime.InteropServices.In] uint Struct,
                        [System.Runtime.InteropServices.In] uint DOF);

        /// <summary>
        /// Takes the same three indices as GetModeAmplitude, returning a double from dispatch ID
        /// 110.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetModePhase(
                        [System.Runtime.InteropServices.In] uint ModeIdx,
                        [System.Runtime.InteropServices.In] uint Struct,
                        [System.Runtime.InteropServices.In] uint DOF);

        /// <summary>
        /// A read-only uint that sizes nothing directly in this class. GetQCFrequency and
        /// GetQCDistance take a uint Idx of the same type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        public virtual extern uint NumberOfIteration
        {
            [System.Runtime.InteropServices.DispIdAttribute(111)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes one uint index and returns a double from dispatch ID 112.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetQCFrequency([System.Runtime.InteropServices.In] uint Idx);

        /// <summary>
        /// Takes the same uint Idx as GetQCFrequency, returning a double from dispatch ID 113.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetQCDistance([System.Runtime.InteropServices.In] uint Idx);

        /// <summary>
        /// Takes a uint mode number and returns nothing, so it reports nothing to the caller beyond
        /// an exception on a failure HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(114)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Animate([System.Runtime.InteropServices.In] uint Mode);

        /// <summary>
        /// Takes no argument and returns nothing, on dispatch ID 115.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StopAnimation();

        /// <summary>
        /// Returns one BSTR copied into a managed string. Its layout is decided by the COM object,
        /// so a caller that parses it depends on that format.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(116)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetDataToPlot();

        /// <summary>
        /// Takes the same three indices as GetModeAmplitude but returns a BSTR string instead of a
        /// double.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetModeAmplitudeColor(
                        [System.Runtime.InteropServices.In] uint ModeIdx,
                        [System.Runtime.InteropServices.In] uint Struct,
                        [System.Runtime.InteropServices.In] uint DOF);

        /// <summary>
        /// The explicit helper members are reached only through an IAQWAObjectCommonHelper
        /// reference. On a COM import class that cast performs QueryInterface, and if the object
        /// does not expose the interface the cast throws InvalidCastException.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        extern uint IAQWAObjectCommonHelper.ID
        {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; }

        /// <summary>
        /// Read-only through the helper, on the same dispatch ID 12 as the public Class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class
        {
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; }

        /// <summary>
        /// Readable and writable through the helper, with the same BSTR marshaling as the public
        /// Name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        extern string IAQWAObjectCommonHelper.Name
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set; }

        /// <summary>
        /// The helper copy of IsPropagated, read-only on dispatch ID 24.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        extern bool IAQWAObjectCommonHelper.IsPropagated
        {
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; }

        /// <summary>
        /// Public read-only bool. Unlike the helper members around it, it is not an explicit
        /// interface member, so it is callable on a reference of this class type.
        /// </summary>
        public virtual extern bool IsLinked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only through the helper on dispatch ID 23, matching the public LinkedItemName.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        extern string IAQWAObjectCommonHelper.LinkedItemName
        {
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; }

        /// <summary>
        /// Get and set both marshal as BSTR, as in the public NameSuffix.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix
        {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set; }

        /// <summary>
        /// Get and set both marshal as BSTR, matching the public Hash on dispatch ID 6.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        extern string IAQWAObjectCommonHelper.Hash
        {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set; }

        /// <summary>
        /// Getter only in the helper view, unlike the public Image, which also has a setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        extern string IAQWAObjectCommonHelper.Image
        {
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; }

        /// <summary>
        /// Getter only on dispatch ID 14, as in the public view.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        extern string IAQWAObjectCommonHelper.SelectedImage
        {
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; }

        /// <summary>
        /// Returns the same int count as the public ChildrenCount through the helper interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        extern int IAQWAObjectCommonHelper.ChildrenCount
        {
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; }

        /// <summary>
        /// Public string with getter and setter. Only the getter carries an explicit BSTR
        /// MarshalAs, and neither accessor has a DispId attribute.
        /// </summary>
        public virtual extern string Visibility
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The helper form of ButtonPress, with the same IDispatch marshaling of pDisp.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IAQWAObjectCommonHelper.ButtonPress(
                        [System.Runtime.InteropServices.In] int dispid,
                        [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Enum get and set through the helper on dispatch ID 4.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set; }

        /// <summary>
        /// Bool get and set through the helper on dispatch ID 7.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set; }

        /// <summary>
        /// Read-only enum through the helper on dispatch ID 20.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState
        {
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; }

        /// <summary>
        /// Read-only bool through the helper on dispatch ID 21.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; }

        /// <summary>
        /// Read-only bool through the helper on dispatch ID 22.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; }

        /// <summary>
        /// Public read-only uint, the same type as ID, declared without a DispId attribute.
        /// </summary>
        public virtual extern uint ParentID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
