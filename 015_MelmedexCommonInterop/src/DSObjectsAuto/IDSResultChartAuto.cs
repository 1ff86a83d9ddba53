/*
 * Gives managed code early-bound access to an unmanaged result-chart object through a dual COM
 * interface, with no logic of its own: every member is an InternalCall stub that the runtime
 * routes to the COM object, so all chart data, settings and selections live in that object and
 * nothing is cached on the managed side. Callers get the object elsewhere as a runtime callable
 * wrapper and cast it to this interface, which sends a QueryInterface for the GUID below. Strings
 * cross as BSTRs, child objects come back as IDispatch or interface pointers, enum-typed members
 * cross as their integer values, and a failing HRESULT from any call is thrown as an exception.
 * Declaration order fixes each accessor's and method's vtable slot, so members must not be
 * reordered, inserted in the middle or removed.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.MelvirenCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;

    /// <summary>
    /// Interface identifier sent in QueryInterface when a wrapper is cast to this type; if the
    /// unmanaged object does not answer to it the cast throws InvalidCastException, so it must stay
    /// equal to the identifier the object implements.
    /// </summary>
    [Guid("c1cca7db-688f-407c-a7b8-5af7e906cf3f")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSResultChartAuto
    {
        /// <summary>
        /// Read-write text carried as a BSTR both ways: the setter copies the managed string into a
        /// temporary BSTR for the call, and the getter copies the returned BSTR into a new managed
        /// string and frees it.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            set;
        }

        /// <summary>
        /// ID and Class are getter-only, so each takes a single vtable slot; adding a setter to
        /// either would shift every later slot by one and misroute all following calls.
        /// </summary>
        [DispId(2)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// The returned IDispatch pointer is wrapped as a plain object; callers reach its members
        /// by casting to a known interface or by late binding, and the wrapper keeps a COM
        /// reference until it is released or collected.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Same IDispatch marshaling as Parent: a new wrapper reference comes back on each read,
        /// not a value held by this interface.
        /// </summary>
        [DispId(5)]
        object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// ClearChartData and BuildChartData take no arguments and return nothing, so their effect
        /// can only be observed afterwards, for example through GetNumDataPoints, or through an
        /// exception when the unmanaged call reports a failing HRESULT.
        /// </summary>
        [DispId(135)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearChartData();

        [DispId(136)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BuildChartData();

        /// <summary>
        /// The integer is the COM method's retval parameter while the HRESULT itself is hidden; a
        /// count of zero is a real result, because a failed call throws instead of returning.
        /// </summary>
        [DispId(137)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetNumDataPoints();

        [DispId(138)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetNumDependents();

        /// <summary>
        /// Marshaled as Interface rather than IDispatch, so the result is already the typed
        /// collection interface and needs no cast; the same holds for the other collection getters
        /// below.
        /// </summary>
        [DispId(139)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl GetDependentNames();

        [DispId(140)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl GetDependentUnits();

        [DispId(141)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl GetIndependentValueColl();

        /// <summary>
        /// The index is passed by value as a 32-bit integer; any check on its range happens in the
        /// unmanaged object, and a rejected index surfaces as an exception from the failed HRESULT.
        /// </summary>
        [DispId(142)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl GetDependentValueColl([In] int index);

        /// <summary>
        /// Returns a plain int, so it is an integer code rather than a name; the unit collections
        /// above come back the same way, as integer collections.
        /// </summary>
        [DispId(143)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetIndependentUnit();

        /// <summary>
        /// Written as a get_ method with an argument because C# interfaces cannot declare
        /// parameterized properties other than indexers; like any other method it occupies one
        /// vtable slot in declaration order.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_XVal([In] int index);

        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_YVal([In] int index);

        /// <summary>
        /// Same shape as get_YVal, taking one int index and returning a double, but it has its own
        /// DispId, 47, and its own slot.
        /// </summary>
        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_YValImg([In] int index);

        /// <summary>
        /// The x index comes first and the y index second; both are int, so swapped arguments still
        /// compile and call sites must be checked against the parameter names.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_ZVal([In] int xindex, [In] int yindex);

        /// <summary>
        /// NumX, NumY and NumZ are getter-only ints read fresh from the object on each access, so
        /// their values follow whatever state the object is in at that moment.
        /// </summary>
        [DispId(16)]
        int NumX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
        }

        [DispId(17)]
        int NumY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
        }

        [DispId(18)]
        int NumZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
        }

        /// <summary>
        /// Each read makes the object allocate a new BSTR that the marshaler copies into a managed
        /// string and then frees, so reading these range strings repeatedly in a loop costs one
        /// allocation per read.
        /// </summary>
        [DispId(68)]
        string MinXBSTR
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(69)]
        string MaxXBSTR
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(70)]
        string MinYBSTR
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(71)]
        string MaxYBSTR
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(71)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Enum values cross as their underlying integers, so a value outside the declared members
        /// can be set or read back without any managed error.
        /// </summary>
        [DispId(79)]
        DSGeometryDefineByType GeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(79)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(79)]
            set;
        }

        /// <summary>
        /// Set-only, so nothing assigned here can be read back through this interface; the value is
        /// passed as an IDispatch pointer, which for a managed object means a COM-callable wrapper
        /// around it.
        /// </summary>
        [DispId(35)]
        object GeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(35)]
            set;
        }

        [DispId(77)]
        string GeometrySelectionString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(77)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(80)]
        string AttatchedSourceName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(80)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Unsigned, so values above int.MaxValue read back as large positive numbers; an unchecked
        /// cast to int would turn 4294967295 into -1, so keep these values as uint when storing
        /// them.
        /// </summary>
        [DispId(76)]
        uint ContactRegionID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(76)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(76)]
            set;
        }

        /// <summary>
        /// ChartType is a signed read-only int with DispId 25, while ResultChartType is an unsigned
        /// read-write value with DispId 27; they are separate members and one cannot stand in for
        /// the other.
        /// </summary>
        [DispId(25)]
        int ChartType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
        }

        [DispId(27)]
        uint ResultChartType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(27)]
            set;
        }

        [DispId(31)]
        uint SensitivityFor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(31)]
            set;
        }

        [DispId(28)]
        double TargetLife
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(28)]
            set;
        }

        /// <summary>
        /// Bool members on a COM interface use the default VARIANT_BOOL marshaling, where true is
        /// -1 and false is 0; the marshaler converts this both ways, so managed code only ever sees
        /// true or false.
        /// </summary>
        [DispId(26)]
        bool HasResults
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
        }

        [DispId(53)]
        DSStressStrainType StressStrainType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(53)]
            set;
        }

        /// <summary>
        /// DeformationType, AccelerationType and VelocityType further down all use the same enum
        /// type, so a value valid for one compiles for the others, yet each is stored under its own
        /// DispId and slot.
        /// </summary>
        [DispId(44)]
        DSDeformationHeatFluxType DeformationType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(44)]
            set;
        }

        [DispId(75)]
        DSDeformationHeatFluxType AccelerationType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(75)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(75)]
            set;
        }

        [DispId(45)]
        NormalOrientationType NormalOrientation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(45)]
            set;
        }

        [DispId(54)]
        ShearOrientationType ShearOrientation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(54)]
            set;
        }

        [DispId(43)]
        bool UseParentRange
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(43)]
            set;
        }

        /// <summary>
        /// MinFrequency and MaxFrequency are set independently; nothing in this interface keeps the
        /// minimum at or below the maximum, so any such rule belongs to the unmanaged object.
        /// </summary>
        [DispId(41)]
        double MinFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(41)]
            set;
        }

        [DispId(42)]
        double MaxFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(42)]
            set;
        }

        /// <summary>
        /// Read-write, unlike ActualFrequency further down, which only has a getter and so cannot
        /// be assigned through this interface.
        /// </summary>
        [DispId(87)]
        double RequestedFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(87)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(87)]
            set;
        }

        [DispId(60)]
        double Duration
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(60)]
            set;
        }

        [DispId(11)]
        string UnitString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Returns the new item as an IDispatch-wrapped object; the wrapper holds a COM reference
        /// to it until the wrapper is released or collected.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [DispId(10)]
        object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Parameters and ParameterSet are separate getters with DispIds 6 and 8, each returning
        /// its own IDispatch wrapper.
        /// </summary>
        [DispId(6)]
        object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(8)]
        object ParameterSet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Getter-only enum; its integer value is passed through unchecked, as with the other enum
        /// members.
        /// </summary>
        [DispId(7)]
        eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(29)]
        bool Show3D
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(29)]
            set;
        }

        /// <summary>
        /// LowerVariation, UpperVariation and NumFillPoints are plain ints with both accessors; no
        /// limits on their values are declared here.
        /// </summary>
        [DispId(32)]
        int LowerVariation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(32)]
            set;
        }

        [DispId(33)]
        int UpperVariation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(33)]
            set;
        }

        [DispId(34)]
        int NumFillPoints
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(34)]
            set;
        }

        [DispId(46)]
        int TimeHistoryDisplayType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(46)]
            set;
        }

        [DispId(36)]
        int AxisScaleType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(36)]
            set;
        }

        [DispId(30)]
        bool IsSolved
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            get;
        }

        /// <summary>
        /// XAxisSelection and XAxisSelectionUnchecked have different DispIds, 37 and 56, and
        /// separate slots, so writing one does not go through the other's entry point.
        /// </summary>
        [DispId(37)]
        uint XAxisSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(37)]
            set;
        }

        [DispId(38)]
        uint YAxisSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(38)]
            set;
        }

        /// <summary>
        /// Getter-only titles returned as BSTRs, so they cannot be set through this interface.
        /// </summary>
        [DispId(39)]
        string XAxisTitle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(40)]
        string YAxisTitle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The five values from MaxAmplitude to ImgAtMaxAmp are separate getters, so reading all of
        /// them takes five calls into the object, with nothing grouping them into one consistent
        /// snapshot.
        /// </summary>
        [DispId(48)]
        double MaxAmplitude
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(48)]
            get;
        }

        [DispId(49)]
        double FrequencyAtMaxAmp
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            get;
        }

        [DispId(50)]
        double PhaseAngleAtMaxAmp
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            get;
        }

        [DispId(51)]
        double RealAtMaxAmp
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
        }

        [DispId(52)]
        double ImgAtMaxAmp
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            get;
        }

        [DispId(55)]
        DSMultipleNodeType MultipleNodeType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(55)]
            set;
        }

        [DispId(56)]
        uint XAxisSelectionUnchecked
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(56)]
            set;
        }

        [DispId(57)]
        uint YAxisSelectionUnchecked
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(57)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(57)]
            set;
        }

        [DispId(58)]
        int ResponseType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            get;
        }

        /// <summary>
        /// LineProps, XAxisProps and YAxisProps are read-write BSTR strings; their content is
        /// whatever text the object produces or accepts, with no structure checked on the managed
        /// side.
        /// </summary>
        [DispId(61)]
        string LineProps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(61)]
            set;
        }

        [DispId(62)]
        string XAxisProps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(62)]
            set;
        }

        [DispId(63)]
        string YAxisProps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(63)]
            set;
        }

        /// <summary>
        /// The frequency is passed by value as a double; reading real, imaginary, phase and
        /// amplitude at one frequency takes four separate calls, one for each of these methods.
        /// </summary>
        [DispId(64)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetRealAtFrequency([In] double dFrequency);

        [DispId(65)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetImgAtFrequency([In] double dFrequency);

        [DispId(66)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetPhaseAtFrequency([In] double dFrequency);

        /// <summary>
        /// The second argument is a bool marshaled as VARIANT_BOOL, so true reaches the object as
        /// -1.
        /// </summary>
        [DispId(67)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetAmpAtFrequency([In] double dFrequency, [In] bool vbHarmRMS);

        /// <summary>
        /// The path is copied into a temporary BSTR for the duration of the call, and the returned
        /// BSTR is copied into a new managed string and freed.
        /// </summary>
        [DispId(72)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CreateTabbedFile([In] [MarshalAs(UnmanagedType.BStr)] string filePath);

        [DispId(73)]
        DSScopingType ScopedType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(73)]
            get;
        }

        /// <summary>
        /// Struct on an object return means the value arrives as a VARIANT, so the managed result
        /// can be a boxed number, a string, an array, a COM wrapper or null, and must be
        /// type-tested before use.
        /// </summary>
        [DispId(74)]
        object Prototypes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(74)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        [DispId(78)]
        DSResultTrackerXAxisDisplay ResultTrackerXAxisDisplay
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(78)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(78)]
            set;
        }

        /// <summary>
        /// Numeric counterparts of the range strings; X and Y have both forms, while Z has only
        /// these numeric getters.
        /// </summary>
        [DispId(19)]
        double MinX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
        }

        [DispId(20)]
        double MaxX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
        }

        [DispId(21)]
        double MinY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
        }

        [DispId(22)]
        double MaxY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
        }

        [DispId(23)]
        double MinZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            get;
        }

        [DispId(24)]
        double MaxZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            get;
        }

        [DispId(81)]
        object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(81)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Works like AddComment: the returned IDispatch wrapper holds a COM reference to the new
        /// item.
        /// </summary>
        [DispId(82)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

        [DispId(83)]
        bool IsHarmonic
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(83)]
            get;
        }

        /// <summary>
        /// The three ByDispid methods each take a single int and make their own call into the
        /// object; they are methods and not indexers, so they are called with parentheses.
        /// </summary>
        [DispId(84)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_UnitTypeByDispid([In] int dispid);

        [DispId(85)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In] int dispid);

        [DispId(86)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        [DispId(88)]
        double ActualFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(88)]
            get;
        }

        [DispId(89)]
        DSDeformationHeatFluxType VelocityType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(89)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(89)]
            set;
        }

        /// <summary>
        /// LocationX, LocationY and LocationZ are getter-only properties; their values are written
        /// through the Put_Location methods declared further down, not through a property setter.
        /// </summary>
        [DispId(90)]
        double LocationX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(90)]
            get;
        }

        [DispId(91)]
        double LocationY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(91)]
            get;
        }

        [DispId(92)]
        double LocationZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(92)]
            get;
        }

        [DispId(93)]
        DSLocationDefinitionMethod LocationMethod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(93)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(93)]
            set;
        }

        [DispId(94)]
        int LocationCoordinateSystem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(94)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(94)]
            set;
        }

        /// <summary>
        /// FilterType and FilterCutFrequency are read-write, while FilterMin, FilterMax,
        /// FilterValid and FilterNumX are getter-only and reflect the object's current state.
        /// </summary>
        [DispId(95)]
        DSLPFilterType FilterType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(95)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(95)]
            set;
        }

        [DispId(96)]
        double FilterCutFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(96)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(96)]
            set;
        }

        [DispId(97)]
        double FilterMin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(97)]
            get;
        }

        [DispId(98)]
        double FilterMax
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(98)]
            get;
        }

        [DispId(99)]
        bool FilterValid
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(99)]
            get;
        }

        [DispId(102)]
        int FilterNumX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            get;
        }

        /// <summary>
        /// Indexed like get_YVal, with one int index passed straight through to the object.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_FilterYVal([In] int index);

        [DispId(101)]
        DSChartPlotStyle ResultChartCurvesAppearance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(101)]
            set;
        }

        /// <summary>
        /// Arguments go across in order: two VARIANT_BOOL flags and then a count; swapping the two
        /// flags still compiles, so call sites must match the parameter names.
        /// </summary>
        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl GetDFT([In] bool vbUseFilteredData, [In] bool vbSorted,
            [In] int cnt);

        /// <summary>
        /// Takes one VARIANT_BOOL flag and returns nothing, so its effect shows only through later
        /// reads.
        /// </summary>
        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetNeedUpdateFilteredData([In] bool vbNeedUpdateData);

        /// <summary>
        /// Set-only like GeometrySelection: the assigned object is passed as an IDispatch pointer
        /// and cannot be read back here.
        /// </summary>
        [DispId(105)]
        object LocationSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(105)]
            set;
        }

        /// <summary>
        /// The three Put_Location methods have no DispId attribute and are ordinary methods, so
        /// from C# the LocationX to LocationZ properties stay read-only. Each still takes the next
        /// vtable slot after the LocationSelection setter, so moving them would misroute calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Put_LocationX([In] double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Put_LocationY([In] double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Put_LocationZ([In] double newVal);

        /// <summary>
        /// The Campbell members from here on are independent read-write settings; none of their
        /// setters checks the others from the managed side.
        /// </summary>
        [DispId(132)]
        int CampbellRotationalVelocitySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(132)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(132)]
            set;
        }

        [DispId(109)]
        DSCampbellYAxisDataType CampbellYAxisDataType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(109)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(109)]
            set;
        }

        [DispId(111)]
        bool CampbellExcitationOption
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(111)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(111)]
            set;
        }

        [DispId(112)]
        double CampbellExcitationRatio
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(112)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(112)]
            set;
        }

        [DispId(113)]
        bool CampbellSetLowestFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(113)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(113)]
            set;
        }

        [DispId(114)]
        double CampbellLowestFrequencyValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(114)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(114)]
            set;
        }

        [DispId(127)]
        bool CampbellSortingOption
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(127)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(127)]
            set;
        }

        [DispId(151)]
        DSCampbellLogarithmicDecrementStableSign CampbellLogarithmicDecrementStableSign
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(151)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(151)]
            set;
        }

        [DispId(115)]
        DSCampbellXAxisUnit CampbellXAxisUnit
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(115)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(115)]
            set;
        }

        [DispId(116)]
        string CampbellXAxisLabel
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(116)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(116)]
            set;
        }

        /// <summary>
        /// The axis range enum and the CampbellXAxisMin and CampbellXAxisMax doubles are set
        /// separately, with nothing here keeping min below max.
        /// </summary>
        [DispId(130)]
        DSCampbellAxisRange CampbellXAxisRange
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(130)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(130)]
            set;
        }

        [DispId(117)]
        double CampbellXAxisMin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(117)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(117)]
            set;
        }

        [DispId(118)]
        double CampbellXAxisMax
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(118)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(118)]
            set;
        }

        [DispId(119)]
        string CampbellYAxisLabel
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(119)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(119)]
            set;
        }

        [DispId(131)]
        DSCampbellAxisRange CampbellYAxisRange
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(131)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(131)]
            set;
        }

        [DispId(120)]
        double CampbellYAxisMin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(120)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(120)]
            set;
        }

        [DispId(121)]
        double CampbellYAxisMax
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(121)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(121)]
            set;
        }

        [DispId(122)]
        DSCampbellContentType CampbellContentType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(122)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(122)]
            set;
        }

        /// <summary>
        /// Returns an int per index rather than a double, unlike the other indexed getters in this
        /// block.
        /// </summary>
        [DispId(123)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_CampbellWhirlVal([In] int index);

        /// <summary>
        /// CampbellNumMode and CampbellNumRotVel are getter-only counts, read from the object on
        /// each access.
        /// </summary>
        [DispId(124)]
        int CampbellNumMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(124)]
            get;
        }

        [DispId(125)]
        int CampbellNumRotVel
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(125)]
            get;
        }

        [DispId(126)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_CampbellCriticalSpeed([In] int index);

        [DispId(128)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_CampbellCriticalSpeedFreq([In] int index);

        [DispId(129)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_CampbellStabilityKey([In] int index);

        /// <summary>
        /// Returns a BSTR per index, copied into a new managed string on each call.
        /// </summary>
        [DispId(134)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_CampbellCriticalSpeedParamName([In] int index);

        [DispId(106)]
        int BoundaryConditionSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(106)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(106)]
            set;
        }

        [DispId(107)]
        string BoundarySelectionString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(107)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(108)]
        int ForceComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(108)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(108)]
            set;
        }

        [DispId(133)]
        bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(133)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(133)]
            set;
        }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because IDispatch tells a read from a write of
        /// one member by its invoke flags, not by number; in the vtable they are still two separate
        /// slots.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse all take the tag text as a BSTR copied for the
        /// duration of the call.
        /// </summary>
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(144)]
        int ComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(144)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(144)]
            set;
        }

        [DispId(150)]
        string Label
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(150)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(150)]
            set;
        }

        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Unsigned like the index taken by get_Tag and set_Tag, so loop counters can be uint
        /// without conversions.
        /// </summary>
        [DispId(10002)]
        uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        [DispId(147)]
        uint SpringConnectionSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(147)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(147)]
            set;
        }

        [DispId(146)]
        DSSpringResultType SpringResultType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(146)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(146)]
            set;
        }

        [DispId(148)]
        bool UseCNDFileForContactTracker
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(148)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(148)]
            set;
        }

        [DispId(149)]
        DSContactSideScoping ContactSide
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(149)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(149)]
            set;
        }

        /// <summary>
        /// Has no DispId attribute; it is reached through its vtable position like every other
        /// member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetClassName();

        /// <summary>
        /// Both getters here lack a DispId. IsHarmonicRMS is an int, not a bool, so it skips
        /// VARIANT_BOOL conversion and the caller sees exactly the integer the object returns.
        /// </summary>
        uint StressOrStrainTypeIfStressStrainResult
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        int IsHarmonicRMS
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// RemotePointSelection and BeamConnectionSelection are unsigned, so the note on values
        /// above int.MaxValue applies to them as well.
        /// </summary>
        [DispId(152)]
        uint RemotePointSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(152)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(152)]
            set;
        }

        [DispId(153)]
        uint BeamConnectionSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(153)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(153)]
            set;
        }

        [DispId(154)]
        DSContactSideScoping ContactSideExtraction
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(154)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(154)]
            set;
        }

        [DispId(155)]
        int CoordinateSystemSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(155)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(155)]
            set;
        }

        [DispId(156)]
        bool IsAcousticResult
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(156)]
            get;
        }

        [DispId(157)]
        uint RpmSetNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(157)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(157)]
            set;
        }

        /// <summary>
        /// Takes no arguments and returns the object's BSTR result as a new managed string.
        /// </summary>
        [DispId(158)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CreateXMLFile();

        [DispId(159)]
        bool IsResultTracker
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(159)]
            get;
        }

        /// <summary>
        /// The path is passed as a BSTR, the two doubles by value, and the synthesis enum as its
        /// integer value; the method returns nothing, so failure shows only as an exception.
        /// </summary>
        [DispId(160)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateWavFileForHarmonic([In] [MarshalAs(UnmanagedType.BStr)] string filePath, [In] double dDuration, [In] double dSamplingFrequency,
            [In] SD_SynthesisMethod eSynthesisMethod);

        [DispId(161)]
        DSResulDataProcessingEvaluationType ResultDataProcessingEvaluation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(161)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(161)]
            set;
        }

        [DispId(162)]
        int GeometryNum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(162)]
            get;
        }

        /// <summary>
        /// Indexed like get_YVal but with its own DispId, 164, and its own slot.
        /// </summary>
        [DispId(164)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_Y2Val([In] int index);

        [DispId(165)]
        bool IsElectricResult
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(165)]
            get;
        }

        /// <summary>
        /// Last member, so its setter occupies the final vtable slot; new members can only be
        /// appended after it, and only if the unmanaged interface grows in the same order.
        /// </summary>
        [DispId(166)]
        int CyclicSectorNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(166)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(166)]
            set;
        }
    }
}
