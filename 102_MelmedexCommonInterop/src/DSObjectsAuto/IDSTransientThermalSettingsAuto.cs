#pragma warning disable
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with this Guid means the runtime never constructs the type itself; casting a COM
    /// object to it queries the server for this interface ID, and a mismatch makes the cast throw
    /// InvalidCastException. InterfaceIsDual makes each member reachable both by vtable slot and by
    /// DispId. Vtable slots follow declaration order, not DispId order, which is why the DispIds
    /// run out of sequence (12 before 11, 8 near the end). Sorting, removing or inserting members
    /// shifts every later slot and breaks early-bound calls, while late-bound calls would keep
    /// working and hide the mistake.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("5cdebf18-4c39-4476-82cd-e26e7866845f")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSTransientThermalSettingsAuto
    {

        /// <summary>
        /// Getter and setter share DispId 1, so IDispatch sees a single property with a get and a
        /// put; the string crosses the boundary as a BSTR in both directions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name
        {
            // InternalCall marks the accessor as having no IL body; the call goes to the COM
            // object, and because PreserveSig is not set, a failing HRESULT comes back as a .NET
            // exception instead of a return code.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
            // The In attribute makes the new value input-only, so nothing is marshaled back to the
            // caller after the put.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ID has a getter only, so assigning it through this interface does not compile; it is a
        /// 32-bit signed value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        int ID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }

        /// <summary>
        /// Class is read-only like ID and is an ordinary identifier, since the C# keyword is
        /// lowercase.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        int Class
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }

        /// <summary>
        /// Typed as object and marshaled as IDispatch, so callers reach its members late-bound,
        /// through dynamic or by casting to a matching ComImport interface; nothing here says which
        /// interface the returned object supports.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        object Parent
        {
            // A null interface pointer from the server arrives as null, so check the result before
            // using it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
        }

        /// <summary>
        /// Children follows the same contract as Parent: a read-only IDispatch object with no typed
        /// interface in this declaration.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        object Children
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
        }

        /// <summary>
        /// Parameters (DispId 6) and ParameterSet (DispId 8, declared much further down) are
        /// separate properties with separate slots; reading one does not give the other.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        object Parameters
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
        }

        /// <summary>
        /// State is read-only and typed by eObjectState from the DSObjectTypes namespace, so
        /// callers receive that type directly with no cast.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }

        /// <summary>
        /// Comments is read-only IDispatch at DispId 10; AddComment at DispId 60 is a separate
        /// method that also returns an IDispatch object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        object Comments
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
        }

        /// <summary>
        /// DispId 12 is declared before EndTime's 11 because this position fixes the vtable slot;
        /// leave the order as it stands.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        Melmedex.Common.Interop.DSObjectTypes.DSNonlinearFormulationType NonLinearFormulation
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// EndTime is a read/write double with no managed range check; a value the server refuses
        /// surfaces as an exception thrown from the setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        double EndTime
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// ReformulationTolerance is a read/write double under the same rule: validation, if any,
        /// happens in the server.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        double ReformulationTolerance
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Despite its name, UseAutoTimeStepping takes a DSAutoTimeSteppingType value, not a bool,
        /// so a true/false assignment does not compile.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        Melmedex.Common.Interop.DSObjectTypes.DSAutoTimeSteppingType UseAutoTimeStepping
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The property is spelled TimeStepDefineby with a lowercase b; C# callers must use that
        /// exact spelling.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        Melmedex.Common.Interop.DSObjectTypes.DSTimeStepDefineByType TimeStepDefineby
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// InitialSteps, MinimumSteps, MaximumSteps and NumberOfSteps are uint, so a value from int
        /// arithmetic needs an explicit cast, and in an unchecked context (int)-1 cast to uint
        /// becomes 4294967295.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        uint InitialSteps
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(16)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(16)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The interface enforces no ordering between the minimum, initial and maximum step counts;
        /// any such rule lives in the server.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        uint MinimumSteps
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(17)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(17)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// MaximumSteps is read/write uint at DispId 18, declared between MinimumSteps and
        /// NumberOfSteps; keep that position for the vtable.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        uint MaximumSteps
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// NumberOfSteps is read/write uint like the three counts above, and nothing in this
        /// declaration ties it to them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        uint NumberOfSteps
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(19)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(19)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// InitialTimeStep, MinimumTimeStep, MaximumTimeStep and TimeStep are read/write doubles at
        /// DispIds 20 to 23; no link between them and the uint step counts is stated here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        double InitialTimeStep
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(20)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(20)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        double MinimumTimeStep
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(21)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(21)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        double MaximumTimeStep
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(22)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(22)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// TimeStep at DispId 23 closes the run of time-step doubles; like the others, its setter
        /// passes the value in only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        double TimeStep
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(23)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(23)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// NumManualStepResets has both a getter and a setter, unlike NumAutoStepResets and
        /// NumValidStepResets, which are read-only. It is uint while the index parameters are int,
        /// so converting a count above int.MaxValue to int would turn it negative.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        uint NumManualStepResets
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(24)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(24)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// get_ManualStepReset and set_ManualStepReset share DispId 25. C# cannot declare a named
        /// indexed property, so one parameterized COM property appears here as two methods.
        /// Late-bound callers see a single property taking an index, but C# callers must call the
        /// methods directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        double get_ManualStepReset([global::System.Runtime.InteropServices.In()] int index);

        /// <summary>
        /// Index comes first and the new value last, matching a parameterized property put where
        /// the value is the final argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        void set_ManualStepReset([global::System.Runtime.InteropServices.In()] int index, [global::System.Runtime.InteropServices.In()] double newVal);

        /// <summary>
        /// NumResultSets is a read/write uint at DispId 26; single entries go through get_ResultSet
        /// and set_ResultSet at DispId 27.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        uint NumResultSets
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(26)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(26)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The return is marshaled as UnmanagedType.Struct, that is a VARIANT, so the managed
        /// result is whatever type the VARIANT's type tag converts to; check it at run time before
        /// casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        object get_ResultSet([global::System.Runtime.InteropServices.In()] int index);

        /// <summary>
        /// newVal is packed into a VARIANT from its runtime type, so a boxed 5 goes as a 4-byte
        /// integer and 5.0 as a double; pass the type the server expects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        void set_ResultSet([global::System.Runtime.InteropServices.In()] int index, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object newVal);

        /// <summary>
        /// ResultSetsCriteria takes a DSResultSetsType value from the DSObjectTypes namespace, read
        /// and written like the other typed settings.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        Melmedex.Common.Interop.DSObjectTypes.DSResultSetsType ResultSetsCriteria
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(28)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(28)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// AutomaticStepResetCriteria is a plain int, unlike the neighbouring typed settings, so
        /// the compiler checks nothing about which values are meaningful.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        int AutomaticStepResetCriteria
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(29)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(29)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// AddComment takes no arguments and returns an IDispatch object. Method DispIds from 60 to
        /// 80 are interleaved with property DispIds in declaration order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.InteropServices.DispIdAttribute(60)]
        object AddComment();

        /// <summary>
        /// The ID is a uint; the bool result travels as a VARIANT_BOOL, the default for bool in COM
        /// interfaces, where any nonzero value reads as true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(61)]
        bool IsTransientSettingsLoadItemActive([global::System.Runtime.InteropServices.In()] uint ulID);

        /// <summary>
        /// Arguments are the flag first and the ID second; since bool and uint do not convert into
        /// each other implicitly, swapping them fails to compile instead of sending wrong values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(62)]
        void ChangeTransientSettingsLoadItemActive([global::System.Runtime.InteropServices.In()] bool vbIsActive, [global::System.Runtime.InteropServices.In()] uint ulID);

        /// <summary>
        /// NumAutoStepResets is read-only, but get_AutoStepReset and set_AutoStepReset at DispId 31
        /// expose entries for both reading and writing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        uint NumAutoStepResets
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(30)]
            get;
        }

        /// <summary>
        /// Shares DispId 31 with set_AutoStepReset, forming one indexed property for late-bound
        /// callers, in the same way as the manual pair at DispId 25.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        double get_AutoStepReset([global::System.Runtime.InteropServices.In()] int index);

        /// <summary>
        /// Index then value, both input-only, like set_ManualStepReset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        void set_AutoStepReset([global::System.Runtime.InteropServices.In()] int index, [global::System.Runtime.InteropServices.In()] double newVal);

        /// <summary>
        /// The four HTMLPage flags at DispIds 32 to 35 are read/write bools, each marshaled as
        /// VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        bool HTMLPageChartLegendVisible
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(32)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(32)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// HTMLPageDeltaTLegendVisible at DispId 33 follows the same get/put contract as the flag
        /// above.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(33)]
        bool HTMLPageDeltaTLegendVisible
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(33)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(33)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// HTMLPageTabularDataVisible is read/write at DispId 34.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(34)]
        bool HTMLPageTabularDataVisible
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(34)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(34)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// HTMLPageCurveTypeColVisible at DispId 35 is the last of the four flags.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(35)]
        bool HTMLPageCurveTypeColVisible
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(35)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(35)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The visible pair uses DispIds 63 and 64, separate from the active pair at 61 and 62,
        /// with the same uint ID argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(63)]
        bool IsTransientSettingsLoadItemVisible([global::System.Runtime.InteropServices.In()] uint ulID);

        /// <summary>
        /// As with the active setter, the flag comes first and the ID second.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(64)]
        void ChangeTransientSettingsLoadItemVisible([global::System.Runtime.InteropServices.In()] bool vbIsVisible, [global::System.Runtime.InteropServices.In()] uint ulID);

        /// <summary>
        /// NumValidStepResets is read-only, and its entries are read through get_ValidStepReset
        /// (DispId 37) and get_ValidStepResetType (DispId 38). Because these have different DispIds
        /// and no setters, they are not one indexed property like the manual and auto pairs.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(36)]
        uint NumValidStepResets
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(36)]
            get;
        }

        /// <summary>
        /// Returns a double for the given int index; nothing here writes these entries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(37)]
        double get_ValidStepReset([global::System.Runtime.InteropServices.In()] int index);

        /// <summary>
        /// Returns a DSSolutionSettingsResetType for the given int index and is declared right
        /// after get_ValidStepReset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(38)]
        Melmedex.Common.Interop.DSObjectTypes.DSSolutionSettingsResetType get_ValidStepResetType([global::System.Runtime.InteropServices.In()] int index);

        /// <summary>
        /// DeleteAllManualResets takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(65)]
        void DeleteAllManualResets();

        /// <summary>
        /// The entry is named by its double value, not by the int index that get_ManualStepReset
        /// uses; 0.1 + 0.2 arrives as 0.30000000000000004, a different number from 0.3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(66)]
        void DeleteManualReset([global::System.Runtime.InteropServices.In()] double resetValToRemove);

        /// <summary>
        /// Takes the value to add as a double, not an index, and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(67)]
        void AddManualReset([global::System.Runtime.InteropServices.In()] double resetValToAdd);

        /// <summary>
        /// Takes beginVal then endVal; nothing in this declaration orders them or says whether the
        /// ends are included.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(68)]
        void DeleteManualResetsInRange([global::System.Runtime.InteropServices.In()] double beginVal, [global::System.Runtime.InteropServices.In()] double endVal);

        /// <summary>
        /// UnlockData takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(69)]
        void UnlockData();

        /// <summary>
        /// The four 2nd-load-item methods at DispIds 70 to 73 have the same signatures as the
        /// load-item methods at 61 to 64.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(70)]
        bool IsTransientSettings2ndLoadItemActive([global::System.Runtime.InteropServices.In()] uint ulID);

        /// <summary>
        /// Flag first and ID second, as in ChangeTransientSettingsLoadItemActive.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(71)]
        void ChangeTransientSettings2ndLoadItemActive([global::System.Runtime.InteropServices.In()] bool vbIsActive, [global::System.Runtime.InteropServices.In()] uint ulID);

        /// <summary>
        /// Returns a bool marshaled as VARIANT_BOOL for the given uint ID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(72)]
        bool IsTransientSettings2ndLoadItemVisible([global::System.Runtime.InteropServices.In()] uint ulID);

        /// <summary>
        /// Flag first and ID second, matching the other Change methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(73)]
        void ChangeTransientSettings2ndLoadItemVisible([global::System.Runtime.InteropServices.In()] bool vbIsVisible, [global::System.Runtime.InteropServices.In()] uint ulID);

        /// <summary>
        /// ParameterSet has DispId 8 but sits here in the vtable order; it is a read-only IDispatch
        /// object separate from Parameters.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        object ParameterSet
        {
            // Marshaled as IDispatch, so the caller works with the result late-bound or casts it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            get;
        }

        /// <summary>
        /// DetermineAutoResetPoints takes nothing and returns nothing, so any effect can only be
        /// seen by reading other members afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(74)]
        void DetermineAutoResetPoints();

        /// <summary>
        /// DeleteAllResultSets takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(75)]
        void DeleteAllResultSets();

        /// <summary>
        /// Names the result set by a double value, while get_ResultSet uses an int index and
        /// returns a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(76)]
        void DeleteResultSet([global::System.Runtime.InteropServices.In()] double resultSetValToRemove);

        /// <summary>
        /// AddResultSet takes a plain double, while set_ResultSet takes a VARIANT-marshaled object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(77)]
        void AddResultSet([global::System.Runtime.InteropServices.In()] double resultSetValToAdd);

        /// <summary>
        /// Takes beginVal then endVal, like DeleteManualResetsInRange; no ordering or inclusivity
        /// is stated here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(78)]
        void DeleteResultSetsInRange([global::System.Runtime.InteropServices.In()] double beginVal, [global::System.Runtime.InteropServices.In()] double endVal);

        /// <summary>
        /// Figures is a read-only IDispatch object at DispId 39; AddFigure at DispId 79 also
        /// returns IDispatch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(39)]
        object Figures
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispIdAttribute(39)]
            get;
        }

        /// <summary>
        /// AddFigure takes no arguments; its result is marshaled as IDispatch and may need a cast
        /// before use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.InteropServices.DispIdAttribute(79)]
        object AddFigure();

        /// <summary>
        /// AllStepResets is marshaled with UnmanagedType.Interface as IDSListWrapper, so callers
        /// get a typed early-bound interface and need no cast, unlike the IDispatch properties.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(42)]
        Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper AllStepResets
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.InteropServices.DispIdAttribute(42)]
            get;
        }

        /// <summary>
        /// ResultSets at DispId 43 is a separate member from get_ResultSet at DispId 27 and returns
        /// the typed IDSListWrapper interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(43)]
        Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper ResultSets
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.InteropServices.DispIdAttribute(43)]
            get;
        }

        /// <summary>
        /// Images is a read-only IDispatch object at DispId 44, with AddImage at DispId 80.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(44)]
        object Images
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispIdAttribute(44)]
            get;
        }

        /// <summary>
        /// AddImage is the last vtable slot; new members belong after it so that every earlier slot
        /// keeps its position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.InteropServices.DispIdAttribute(80)]
        object AddImage();
    }
}
#pragma warning restore
