/*
 * Gives .NET code a typed view of a COM dual interface, so callers can read and change an object's
 * settings, reach its related collections and create new items on it through COM interop. No
 * member has a managed body: each is an InternalCall stub that the runtime callable wrapper
 * forwards to the COM object, which holds all of the state. Scalar settings cross as numbers,
 * enums, VARIANT_BOOLs and BSTR strings. Sub-objects and the items made by the Add methods come
 * back as IDispatch pointers typed as object. A failing HRESULT from any call surfaces as a
 * managed exception rather than a return code.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.AnsCoreObjects;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with this Guid tells the runtime the interface is defined by COM, so casting a COM
    /// object to IDSEnvironmentAuto makes the wrapper QueryInterface for exactly this IID, and the
    /// cast throws InvalidCastException if the object does not answer it. Because the interface is
    /// dual, early-bound calls through it use vtable slots assigned in declaration order.
    /// Inserting, removing or reordering members therefore shifts every later slot and sends calls
    /// to the wrong native method. The DispId values describe the IDispatch side of the same
    /// members.
    /// </summary>
    [ComImport]
    [Guid("5f3b89e3-3581-49a7-a03d-542af2acb42d")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSEnvironmentAuto
    {
        /// <summary>
        /// Get and set carry the same DispId, which is how IDispatch pairs a property's get and
        /// put. Both accessors marshal System.String as a BSTR, so the wrapper allocates and frees
        /// the native string on each call, and a null string crosses as a null BSTR.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Only a getter is declared for ID and Class, so assigning either does not compile.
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
        /// Parent and Children come back as IDispatch pointers typed as object. The runtime wraps
        /// each in a runtime callable wrapper, so callers use dynamic or cast to a known COM
        /// interface, and a null pointer from the object arrives as null.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// DispIds here are not sequential (54 follows 5), which does not matter for early binding
        /// because vtable order comes from declaration order, not from these numbers. The enum
        /// crosses the boundary as its underlying integer, so a value outside its named members is
        /// passed unchanged.
        /// </summary>
        [DispId(54)]
        DSPhysicsType PhysicsType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [param: In]
            set;
        }

        /// <summary>
        /// This property is separate from SimulationType at DispId 47 even though both use
        /// DSSimulationType; each has its own dispatch entry and vtable slot.
        /// </summary>
        [DispId(55)]
        DSSimulationType AnalysisType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            [param: In]
            set;
        }

        [DispId(10)]
        double Temperature
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }

        /// <summary>
        /// In a COM interface, bool marshals by default as VARIANT_BOOL, where true is -1 and false
        /// is 0. The wrapper converts in both directions, so callers only ever see true or false.
        /// </summary>
        [DispId(38)]
        bool SpecifyUniformTemp
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            [param: In]
            set;
        }

        [DispId(39)]
        double UniformTemperature
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            [param: In]
            set;
        }

        [DispId(26)]
        bool UseInertialRelief
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            [param: In]
            set;
        }

        [DispId(40)]
        DSTimeType TimeType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            [param: In]
            set;
        }

        /// <summary>
        /// Sequence counts and step indexes are uint here, while DeleteSequenceEntry,
        /// InsertSequenceEntry and SequenceEntryPasteAfter take int. A caller moving a value
        /// between them needs an explicit cast; for example, a CurrentSequenceStepIndex of 3u is
        /// passed on as (int)3.
        /// </summary>
        [DispId(41)]
        uint SequenceSteps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            [param: In]
            set;
        }

        [DispId(42)]
        uint CurrentSequenceStepIndex
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            [param: In]
            set;
        }

        [DispId(47)]
        DSSimulationType SimulationType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(47)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(47)]
            [param: In]
            set;
        }

        [DispId(48)]
        DSSimulationSequenceType SequenceType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(48)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(48)]
            [param: In]
            set;
        }

        /// <summary>
        /// C# interfaces cannot declare parameterized properties other than indexers, so this COM
        /// getter with an argument appears as an ordinary get_ method at DispId 30. The index is
        /// passed by value and, like every by-value parameter, only flows in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        double get_WeakSpringsReactionComponent(int index);

        /// <summary>
        /// The magnitude and the X, Y and Z components are separate read-only doubles, each fetched
        /// by its own COM call, so reading all four means four round trips.
        /// </summary>
        [DispId(31)]
        double WeakSpringsReactionMagnitude
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            get;
        }

        [DispId(32)]
        double WeakSpringsReactionComponentX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            get;
        }

        [DispId(33)]
        double WeakSpringsReactionComponentY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            get;
        }

        [DispId(34)]
        double WeakSpringsReactionComponentZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
        }

        /// <summary>
        /// Collections and sub-objects such as AnswerSet, Supports and the load lists return
        /// IDispatch pointers. Each read yields a wrapper for the pointer the object hands back,
        /// reused if that COM identity is already wrapped. The wrapper holds a COM reference until
        /// the garbage collector finalizes it or Marshal.ReleaseComObject is called.
        /// </summary>
        [DispId(11)]
        object AnswerSet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(12)]
        object Supports
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(13)]
        object StructuralLoads
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(27)]
        object HarmonicLoads
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(14)]
        object ThermalLoads
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// These are read-only flags; like every bool on this interface they cross as VARIANT_BOOL.
        /// </summary>
        [DispId(15)]
        bool HasMesh
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
        }

        [DispId(16)]
        bool HasMeshBC
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
        }

        [DispId(17)]
        object Meshes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(18)]
        object MeshBCs
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(19)]
        object ContactRegions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// This is a read-only BSTR; a null BSTR from the object arrives as null, not as an empty
        /// string.
        /// </summary>
        [DispId(20)]
        string SolutionSummary
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(29)]
        bool WeakSpringsActive
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            get;
        }

        [DispId(35)]
        bool AutomaticConvectionActive
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
        }

        [DispId(21)]
        string TemperatureUnits
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// piSelectMgr must be marshalable as IDispatch: either a COM object, or a managed object
        /// for which the runtime creates a COM callable wrapper. loadType is an unsigned code
        /// passed through unchanged. The created object returns as IDispatch, and a failing HRESULT
        /// is thrown as an exception instead of yielding a result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(75)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddLoad([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint loadType);

        /// <summary>
        /// Same shape as AddLoad: a selection first, then an unsigned type code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(76)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddSupport([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint SupportType);

        /// <summary>
        /// Takes only a type code; unlike AddLoad and AddSupport, no selection object is passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(78)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddCondition([In] uint conditionType);

        /// <summary>
        /// AddComment, and AddFigure further down, take no arguments and return the new item as an
        /// IDispatch pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(79)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [DispId(22)]
        object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(23)]
        object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(24)]
        object Conditions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(6)]
        object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The enum is returned as its underlying integer, and no setter is declared for State.
        /// </summary>
        [DispId(7)]
        eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        [DispId(28)]
        string WorkingDir
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(71)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddConductor([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(72)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddCommandEditor();

        [DispId(36)]
        object LoadGroups
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(37)]
        object EmagLoads
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(73)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddGeneralLoad([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        [DispId(74)]
        object CommandEditors
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(74)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(43)]
        int MeshConfigurationId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            get;
        }

        [DispId(44)]
        object AssemblyMesh
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Sequence entries are edited by int position. SequenceEntryPasteAfter takes the
        /// destination before the source, and since both are int the compiler cannot catch swapped
        /// arguments, which would exchange the roles of the two positions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(80)]
        void DeleteSequenceEntry([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(81)]
        void InsertSequenceEntry([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        void SequenceEntryPasteAfter([In] int indexDest, [In] int indexSrc);

        /// <summary>
        /// Per-step forms of the weak spring getters, again written as get_ methods because they
        /// take arguments. The step is uint, while the component index stays int to match
        /// get_WeakSpringsReactionComponent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        double get_WeakSpringsReactionComponentByLoadStep(int index, [In] uint ulLoadStep);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        double get_WeakSpringsReactionMagnitudeByLoadStep([In] uint ulLoadStep);

        [DispId(8)]
        object ParameterSet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(49)]
        object Loads
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(51)]
        object InitialConditions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(50)]
        object GeneralLoads
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(52)]
        object ThermalCondition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(53)]
        double CurrentTransientTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [param: In]
            set;
        }

        /// <summary>
        /// AddPSDLoad, like AddRSLoad and AddCondition, takes only an unsigned type code and no
        /// selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(90)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddPSDLoad([In] uint psdType);

        [DispId(59)]
        object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(91)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(92)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddJointCondition();

        [DispId(93)]
        object JointConditions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(93)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(58)]
        object AnalysisSettings
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Lookup by dispatch ID: the int is passed through unchanged, so a caller can pass the
        /// same number written in a member's DispId attribute, for instance 10 for Temperature.
        /// get_UnitStringByDispid and get_ParamNameByDispid take the same kind of argument and
        /// return BSTR strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        int get_UnitTypeByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In] int dispid);

        /// <summary>
        /// Selection first, then an unsigned code, as in AddLoad; the method after it has the same
        /// signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(94)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddCFXLoad([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint bcType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(95)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddAutodynBC([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint bcType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// SolverTarget is an int and SolverTargetName is a string at a different DispId; each is
        /// read and written by its own call.
        /// </summary>
        [DispId(56)]
        int SolverTarget
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            [param: In]
            set;
        }

        /// <summary>
        /// Unlike the Add methods that take a uint code, this one takes the DSExternalLoadType
        /// enum, which crosses as its underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(96)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddExternalLoad([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] DSExternalLoadType eExternalLoadType);

        [DispId(63)]
        object EmagCondition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(98)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddCouplingCondition([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint dofType);

        [DispId(102)]
        string SolverTargetName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Argument order is reversed relative to AddLoad, with the type code first and the
        /// selection second. The compiler rejects a swap here because the two parameter types
        /// differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(99)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddInitialCondition([In] uint initCondType, [In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddRSLoad([In] uint rsType);

        [DispId(64)]
        DSCoupledPhysicsType CoupledPhysicsType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            [param: In]
            set;
        }

        /// <summary>
        /// CellId, DisplayName and the tag members use DispIds from 10000 upward, a numeric block
        /// apart from the rest. These values must still be unique across the interface, apart from
        /// get/put pairs, for IDispatch lookups to resolve.
        /// </summary>
        [DispId(10000)]
        string CellId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10000)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10000)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(10001)]
        string DisplayName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10001)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Even methods with no arguments and no return value, such as this one, throw when the COM
        /// call reports a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        void RequestFilteringEvent();

        /// <summary>
        /// The source physics is named by a BSTR string; the new group returns as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddExternalLoadGroup([In][MarshalAs(UnmanagedType.BStr)] string bsSrcPhysics);

        [DispId(65)]
        bool SetupGenerateInputFile
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            [param: In]
            set;
        }

        [DispId(66)]
        object ExternalLoadGroups
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(66)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        void FireMaterialUpdateEvent([In] bool newVal);

        /// <summary>
        /// The directory travels as a BSTR string, converted from and freed by the wrapper on each
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        void ProjectDirectoryChanged([In][MarshalAs(UnmanagedType.BStr)] string bsDirectory);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        void FilterBasedOnSetup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        void ResetSetup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        void ClearSetup();

        /// <summary>
        /// Two inputs: a bool marshaled as VARIANT_BOOL and a handler name marshaled as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        void SetSolveHandlerInfo([In] bool isInProcess, [In][MarshalAs(UnmanagedType.BStr)] string solveHandlerName);

        /// <summary>
        /// The progress argument is marshaled as a vtable pointer to IAnsProgress rather than as
        /// IDispatch, so the caller must pass an object implementing that COM interface. A managed
        /// implementation is exposed through a COM callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        void UpdateSetup([In][MarshalAs(UnmanagedType.Interface)] IAnsProgress pIProgress);

        [DispId(114)]
        string SystemCaption
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(114)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(114)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        void CleanSetupForDuplicate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddConstraintEquation([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddDAAttribute();

        /// <summary>
        /// Returns a typed IAnsBSTRColl interface instead of IDispatch, so the result can be used
        /// without a cast or dynamic binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(118)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBSTRColl GetPrerequisiteFiles();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(119)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddNodalRotation([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFELoad([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint loadType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddPipeIdealization([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(123)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddNonlinearAdaptivity([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(142)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddElementControls([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint uiElementControlsType);

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 and together form one indexed property keyed by a
        /// uint. They are split into two methods because C# interfaces cannot declare named
        /// parameterized properties. TagCount at 10002 is also uint, like the index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Tags are added and removed by string value rather than by index; get_IsTagInUse takes
        /// the same BSTR form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(122)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddLoadGroupForExternalConxn([In] bool vbAutomatic);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(124)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddPhysicsRegion([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        [DispId(125)]
        bool IsMultiPhysics
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(125)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(125)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(126)]
        bool IsMSUPTransient();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(129)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddOptimizationRegion();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(130)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddTopoObjective();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(131)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddTopoResponseConstraint([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint ResponseConstraintType);

        /// <summary>
        /// newVal is marshaled as UnmanagedType.Struct, which for object means a VARIANT. For
        /// example, a boxed double goes as VT_R8, a string as VT_BSTR, a bool as VT_BOOL, and null
        /// as VT_EMPTY. The property is named by a BSTR string and the step is given as an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(127)]
        void SetPropertyByStep([In] int step, [In][MarshalAs(UnmanagedType.BStr)] string propertyName, [In][MarshalAs(UnmanagedType.Struct)] object newVal);

        /// <summary>
        /// The flag is an int passed through unchanged, and the result returns as a BSTR string
        /// converted to System.String.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(128)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetJSON([In] int flag);

        /// <summary>
        /// Environment ids here are uint, while ID on this interface is int, so passing an ID read
        /// from it needs an explicit cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(132)]
        void UpdateLinkedEnvSelection([In] uint envId, [In] bool bAddorRemove);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(133)]
        bool CheckLinkedEnvSelection([In] uint envId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(134)]
        uint GetCoupledSystemToTopoOpt();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(135)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddTopoManufacturingConstraint([In] uint manuSubType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(136)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddRotation([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint rotationType);

        /// <summary>
        /// StructuralPhysics, AcousticsPhysics, ThermalPhysics and ElectricPhysics are separate
        /// boolean switches at DispIds 67, 68, 146 and 149. Each has its own get/put pair crossing
        /// as VARIANT_BOOL.
        /// </summary>
        [DispId(67)]
        bool StructuralPhysics
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(67)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(67)]
            [param: In]
            set;
        }

        [DispId(68)]
        bool AcousticsPhysics
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            [param: In]
            set;
        }

        [DispId(146)]
        bool ThermalPhysics
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(146)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(146)]
            [param: In]
            set;
        }

        /// <summary>
        /// Both object parameters are ref and marshaled as IDispatch. The caller passes variables
        /// that may start as null and reads them after the call for whatever pointers the object
        /// wrote back. The two bools are positional and cross as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(137)]
        void DoAutoFSIMaxwellGeneration(bool vbGenFSI, bool vbGenMaxwell, [MarshalAs(UnmanagedType.IDispatch)] ref object ppFSI, [MarshalAs(UnmanagedType.IDispatch)] ref object ppMaxwell);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(138)]
        void SelectBodiesWithoutPhysicsRegion();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(139)]
        void SelectBodiesWithMultiplePhysicsRegion();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(140)]
        bool HasThermalLoad();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(141)]
        bool HasImportedThermalLoads();

        [DispId(143)]
        DSAMProcess AMProcessSimulation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(143)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(143)]
            [param: In]
            set;
        }

        [DispId(144)]
        bool HasMultipleRpms
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(144)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(144)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(145)]
        bool IsGenPassRestartedForCMS();

        [DispId(69)]
        bool EvaluateFunctionLoads
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(147)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddPlasticHeating([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(148)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddViscoelasticHeating([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        [DispId(149)]
        bool ElectricPhysics
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(149)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(149)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(150)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddPythonCodeEventBased();

        [DispId(151)]
        bool IsStructuralAcoustics
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(151)]
            get;
        }

        [DispId(152)]
        object SubstructureDefinition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(152)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Takes the same DSPhysicsType that GetUnsupportedPhysicsBasedOnAnalysis writes to its out
        /// parameter, so a value read there can be passed here unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(153)]
        void UpdatePhysicsRegionOnUnsupportedPhysics([In] DSPhysicsType pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(154)]
        void LoadResultFile([In][MarshalAs(UnmanagedType.BStr)] string bsResultFile);

        /// <summary>
        /// The result comes back through an out parameter rather than the return value. Because the
        /// parameter is out, the wrapper only copies the value back, and the variable need not be
        /// assigned before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(155)]
        void GetUnsupportedPhysicsBasedOnAnalysis(out DSPhysicsType pVal);

        /// <summary>
        /// Carries no DispId attribute. Early-bound calls reach it through its vtable slot, which
        /// is last in declaration order, so appending new members after it leaves every earlier
        /// slot in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddSubstructureGenerationCondensedPart();
    }
}
