/*
 * Gives managed code access to an environment object held by a COM server, declared as a creatable
 * COM class whose every member is an extern stub that the runtime forwards to that server object.
 * Numbers, enums and flags cross as plain values and strings cross as BSTRs. Collections, parents
 * and the objects returned by the Add… methods come back as IDispatch references, which callers
 * cast to the interface they need. A property's getter and setter share one DispId, and these
 * numbers must agree with the server for late-bound calls to reach the right member. The class
 * keeps no managed state: each read, write or call goes to the server object.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectsAuto;
    using Melmedex.Common.Interop.DSObjectTypes;

    /// <summary>
    /// The Guid acts as the class identifier, so `new _DSEnvironmentAutoClass()` asks COM to create
    /// the server object, and that fails with a COMException when no server is registered for it.
    /// Type-library flag 2 marks the class creatable. Class interface type 0 means no class
    /// interface is built, so callers normally hold the object as IDSEnvironmentAuto. No member
    /// uses PreserveSig, so a failing HRESULT from the server reaches the caller as an exception
    /// instead of a return code.
    /// </summary>
    [Guid("1518A801-9B0B-499C-8844-27D2CAF37C2E"), TypeLibType((short) 2), ClassInterface((short) 0), ComImport]
    public class _DSEnvironmentAutoClass : IDSEnvironmentAuto
    {
        /// <summary>
        /// The setter hands the managed string to the server as a BSTR. The getter copies the
        /// returned BSTR into a new System.String, so later changes on the server side do not alter
        /// a string already read.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ID is read-only here: no setter is declared, so the value can only be read from the
        /// server.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        public virtual extern int Class
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Parent and Children return IDispatch references wrapped in runtime callable wrappers.
        /// Each wrapper keeps a COM reference alive until it is finalized or released with
        /// Marshal.ReleaseComObject, so a loop that fetches them over and over keeps server objects
        /// alive that long.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        public virtual extern object Children
        {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Enum-typed properties cross as their underlying integer. C# does not check that a value
        /// coming back from the server is a named member of DSPhysicsType, so a switch over the
        /// result needs a default branch.
        /// </summary>
        [DispId(0x36)]
        public virtual extern DSPhysicsType PhysicsType
        {
            [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// AnalysisType and SimulationType both use DSSimulationType but have separate DispIds,
        /// 0x37 and 0x2f, so each is read and written as its own member.
        /// </summary>
        [DispId(0x37)]
        public virtual extern DSSimulationType AnalysisType
        {
            [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Double properties pass the 64-bit value as it is, with no unit conversion on the managed
        /// side; TemperatureUnits reports units only as a string.
        /// </summary>
        [DispId(10)]
        public virtual extern double Temperature
        {
            [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// In COM interop a bool crosses as VARIANT_BOOL by default, so true goes out as -1 and any
        /// nonzero value coming back reads as true.
        /// </summary>
        [DispId(0x26)]
        public virtual extern bool SpecifyUniformTemp
        {
            [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(0x27)]
        public virtual extern double UniformTemperature
        {
            [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(0x1a)]
        public virtual extern bool UseInertialRelief
        {
            [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(40)]
        public virtual extern DSTimeType TimeType
        {
            [DispId(40), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(40), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// SequenceSteps and CurrentSequenceStepIndex are unsigned. In an unchecked context,
        /// casting a negative int such as -1 to uint gives 4294967295 and sends that to the server,
        /// so convert counts with care before assigning.
        /// </summary>
        [DispId(0x29)]
        public virtual extern uint SequenceSteps
        {
            [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(0x2a)]
        public virtual extern uint CurrentSequenceStepIndex
        {
            [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(0x2f)]
        public virtual extern DSSimulationType SimulationType
        {
            [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(0x30)]
        public virtual extern DSSimulationSequenceType SequenceType
        {
            [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Indexed COM properties cannot be declared as named C# properties with parameters, so
        /// this one appears as a get_ method taking the index. The three component properties that
        /// follow have their own DispIds, 0x20 to 0x22, apart from this one at 30.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_WeakSpringsReactionComponent(int index);

        /// <summary>
        /// The weak-spring magnitude and components are read-only doubles; the ByLoadStep methods
        /// further down read the same kind of values for one load step.
        /// </summary>
        [DispId(0x1f)]
        public virtual extern double WeakSpringsReactionMagnitude
        {
            [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x20)]
        public virtual extern double WeakSpringsReactionComponentX
        {
            [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x21)]
        public virtual extern double WeakSpringsReactionComponentY
        {
            [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x22)]
        public virtual extern double WeakSpringsReactionComponentZ
        {
            [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This property and the collection-like ones below are typed as object because they are
        /// marshaled as IDispatch. Their members can be reached only after casting to a matching
        /// interface, or through late binding.
        /// </summary>
        [DispId(11)]
        public virtual extern object AnswerSet
        {
            [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(12)]
        public virtual extern object Supports
        {
            [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(13)]
        public virtual extern object StructuralLoads
        {
            [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(0x1b)]
        public virtual extern object HarmonicLoads
        {
            [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(14)]
        public virtual extern object ThermalLoads
        {
            [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// HasMesh and HasMeshBC are read-only flags and sit beside the Meshes and MeshBCs
        /// collections.
        /// </summary>
        [DispId(15)]
        public virtual extern bool HasMesh
        {
            [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x10)]
        public virtual extern bool HasMeshBC
        {
            [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x11)]
        public virtual extern object Meshes
        {
            [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(0x12)]
        public virtual extern object MeshBCs
        {
            [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(0x13)]
        public virtual extern object ContactRegions
        {
            [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// SolutionSummary is read-only and comes back as a fresh managed string on each read.
        /// </summary>
        [DispId(20)]
        public virtual extern string SolutionSummary
        {
            [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(0x1d)]
        public virtual extern bool WeakSpringsActive
        {
            [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x23)]
        public virtual extern bool AutomaticConvectionActive
        {
            [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x15)]
        public virtual extern string TemperatureUnits
        {
            [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The selection argument is marshaled as IDispatch: a COM object passes its own pointer, a
        /// managed object is exposed through a COM callable wrapper, and null becomes a null
        /// pointer. loadType is a bare unsigned integer with no enum, so the compiler cannot catch
        /// a wrong value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x4b)]
        public virtual extern object AddLoad([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint loadType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4c)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddSupport([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint SupportType);
        /// <summary>
        /// AddCondition and AddComment take no selection object, unlike AddLoad and AddSupport.
        /// Each returns the new item as IDispatch, or throws if the server reports failure.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x4e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object AddCondition([In] uint conditionType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4f)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        [DispId(0x16)]
        public virtual extern object Comments
        {
            [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(0x17)]
        public virtual extern object Figures
        {
            [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(0x18)]
        public virtual extern object Conditions
        {
            [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(6)]
        public virtual extern object Parameters
        {
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// State is read-only and typed with eObjectState; the same rule as other enums applies to
        /// values without a name.
        /// </summary>
        [DispId(7)]
        public virtual extern eObjectState State
        {
            [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// AddFigure, AddImage, AddJointCondition and the other Add… methods without parameters
        /// differ only in DispId, so a wrong DispId here would silently call a different server
        /// method when bound late.
        /// </summary>
        [DispId(70), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        /// <summary>
        /// WorkingDir has a getter only; this class offers no setter for it.
        /// </summary>
        [DispId(0x1c)]
        public virtual extern string WorkingDir
        {
            [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// AddConductor and AddGeneralLoad take only the selection object, with no type code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x47)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddConductor([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x48)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddCommandEditor();
        [DispId(0x24)]
        public virtual extern object LoadGroups
        {
            [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(0x25)]
        public virtual extern object EmagLoads
        {
            [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x49)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddGeneralLoad([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [DispId(0x4a)]
        public virtual extern object CommandEditors
        {
            [DispId(0x4a), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// MeshConfigurationId is a read-only int, while AssemblyMesh returns an IDispatch object.
        /// </summary>
        [DispId(0x2b)]
        public virtual extern int MeshConfigurationId
        {
            [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x2c)]
        public virtual extern object AssemblyMesh
        {
            [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The sequence-entry methods take signed int indexes while SequenceSteps is uint. In an
        /// unchecked context, converting a count above int.MaxValue to int wraps to a negative
        /// index, so check the range before converting.
        /// </summary>
        [DispId(80), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteSequenceEntry([In] int index);
        [DispId(0x51), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InsertSequenceEntry([In] int index);
        /// <summary>
        /// Argument order is destination first, then source; both are plain ints, so swapping them
        /// still compiles.
        /// </summary>
        [DispId(0x52), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SequenceEntryPasteAfter([In] int indexDest, [In] int indexSrc);
        /// <summary>
        /// The component index here is an unmarked int while the load step is an [In] uint, so the
        /// two arguments cannot be swapped by mistake without a cast.
        /// </summary>
        [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_WeakSpringsReactionComponentByLoadStep(int index, [In] uint ulLoadStep);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
        public virtual extern double get_WeakSpringsReactionMagnitudeByLoadStep([In] uint ulLoadStep);
        [DispId(8)]
        public virtual extern object ParameterSet
        {
            [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(0x31)]
        public virtual extern object Loads
        {
            [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(0x33)]
        public virtual extern object InitialConditions
        {
            [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(50)]
        public virtual extern object GeneralLoads
        {
            [DispId(50), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(0x34)]
        public virtual extern object ThermalCondition
        {
            [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// CurrentTransientTime is a read-write double on the server, with no range checked on the
        /// managed side.
        /// </summary>
        [DispId(0x35)]
        public virtual extern double CurrentTransientTime
        {
            [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// AddPSDLoad, AddRSLoad and AddTopoManufacturingConstraint pick the kind of item through a
        /// single uint code and take no selection object.
        /// </summary>
        [DispId(90), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddPSDLoad([In] uint psdType);
        [DispId(0x3b)]
        public virtual extern object Images
        {
            [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(0x5b), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        [DispId(0x5c), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddJointCondition();
        [DispId(0x5d)]
        public virtual extern object JointConditions
        {
            [DispId(0x5d), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(0x3a)]
        public virtual extern object AnalysisSettings
        {
            [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Both methods here pass a selection object and a uint boundary-condition code in that
        /// order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5e)]
        public virtual extern object AddCFXLoad([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint bcType);
        [DispId(0x5f), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddAutodynBC([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint bcType);
        /// <summary>
        /// The argument is a dispatch identifier; the DispId values declared on this class, such as
        /// 10 on Temperature, are of that kind. Its companion methods return a unit string and a
        /// parameter name for the same identifier.
        /// </summary>
        [DispId(60), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);
        [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);
        [DispId(0x3e), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
        /// <summary>
        /// SolverTarget is an int and SolverTargetName a string; they are separate members with
        /// DispIds 0x38 and 0x66, and setting one here does nothing on the managed side to the
        /// other.
        /// </summary>
        [DispId(0x38)]
        public virtual extern int SolverTarget
        {
            [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Unlike the other Add methods, the load kind is typed as DSExternalLoadType, so the
        /// compiler checks it against that enum.
        /// </summary>
        [DispId(0x60), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddExternalLoad([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] DSExternalLoadType eExternalLoadType);
        [DispId(0x3f)]
        public virtual extern object EmagCondition
        {
            [DispId(0x3f), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// dofType is another bare uint code passed after the selection object.
        /// </summary>
        [DispId(0x62), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddCouplingCondition([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint dofType);
        [DispId(0x66)]
        public virtual extern string SolverTargetName
        {
            [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// This method takes the type code first and the selection object second, the reverse of
        /// AddLoad. An int literal cannot convert to the IDispatch object slot's type uint, so a
        /// swapped call with an object first fails to compile.
        /// </summary>
        [DispId(0x63), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddInitialCondition([In] uint initCondType, [In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [DispId(100), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddRSLoad([In] uint rsType);
        /// <summary>
        /// CoupledPhysicsType is read-write through DispId 0x40 with its own enum type.
        /// </summary>
        [DispId(0x40)]
        public virtual extern DSCoupledPhysicsType CoupledPhysicsType
        {
            [DispId(0x40), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x40), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// CellId, DisplayName, TagCount, AddTag, RemoveTag, get_IsTagInUse and the Tag accessors
        /// use the consecutive DispIds 0x2710 to 0x2716, a block apart from the rest of the
        /// members.
        /// </summary>
        [DispId(0x2710)]
        public virtual extern string CellId
        {
            [DispId(0x2710), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x2710), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x2711)]
        public virtual extern string DisplayName
        {
            [DispId(0x2711), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Void methods such as this return nothing, so the only sign of failure a caller sees is
        /// an exception.
        /// </summary>
        [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RequestFilteringEvent();
        /// <summary>
        /// The source-physics argument is passed as a BSTR, and the new group comes back as
        /// IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddExternalLoadGroup([In, MarshalAs(UnmanagedType.BStr)] string bsSrcPhysics);
        [DispId(0x41)]
        public virtual extern bool SetupGenerateInputFile
        {
            [DispId(0x41), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x41), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(0x42)]
        public virtual extern object ExternalLoadGroups
        {
            [DispId(0x42), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// FireMaterialUpdateEvent passes its flag as VARIANT_BOOL like every other bool here.
        /// </summary>
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FireMaterialUpdateEvent([In] bool newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)]
        public virtual extern void ProjectDirectoryChanged([In, MarshalAs(UnmanagedType.BStr)] string bsDirectory);
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FilterBasedOnSetup();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
        public virtual extern void ResetSetup();
        [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearSetup();
        /// <summary>
        /// Both arguments go in with one call, a flag and a BSTR name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)]
        public virtual extern void SetSolveHandlerInfo([In] bool isInProcess, [In, MarshalAs(UnmanagedType.BStr)] string solveHandlerName);
        /// <summary>
        /// The progress object is marshaled as an interface pointer, not IDispatch. A managed
        /// implementation of IAnsProgress reaches the server through a COM callable wrapper and has
        /// to stay usable for the whole call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x71)]
        public virtual extern void UpdateSetup([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress pIProgress);
        [DispId(0x72)]
        public virtual extern string SystemCaption
        {
            [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// CleanSetupForDuplicate, ResetSetup, ClearSetup and FilterBasedOnSetup take no arguments
        /// and return nothing; any effect lives in the server object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x73)]
        public virtual extern void CleanSetupForDuplicate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x74)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddConstraintEquation([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x75)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddDAAttribute();
        /// <summary>
        /// Returned as a typed interface rather than IDispatch, so the result can be used as
        /// IAnsBSTRColl without a cast.
        /// </summary>
        [DispId(0x76), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsBSTRColl GetPrerequisiteFiles();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x77)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddNodalRotation([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        /// <summary>
        /// AddFELoad has the same shape as AddLoad, a selection object plus a uint load type, under
        /// a different DispId.
        /// </summary>
        [DispId(120), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFELoad([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint loadType);
        [DispId(0x79), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddPipeIdealization([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [DispId(0x7b), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddNonlinearAdaptivity([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        /// <summary>
        /// The element-controls kind is another bare uint following the selection object.
        /// </summary>
        [DispId(0x8e), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddElementControls([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint uiElementControlsType);
        /// <summary>
        /// get_Tag and set_Tag together form one indexed property on DispId 0x2716, read and
        /// written by a uint index. TagCount supplies the count a loop over the indexes can use.
        /// </summary>
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// AddTag and RemoveTag work on tag strings rather than positions, so removing one can
        /// shift which tag a given index returns.
        /// </summary>
        [DispId(0x2713), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2714)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// Returns a VARIANT_BOOL converted to bool for the given tag string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2715)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(0x2712)]
        public virtual extern uint TagCount
        {
            [DispId(0x2712), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The single flag is the only input; the group comes back as IDispatch.
        /// </summary>
        [DispId(0x7a), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddLoadGroupForExternalConxn([In] bool vbAutomatic);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddPhysicsRegion([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        /// <summary>
        /// IsMultiPhysics is a read-write flag, while IsMSUPTransient below is a method with no
        /// arguments, so it needs call syntax.
        /// </summary>
        [DispId(0x7d)]
        public virtual extern bool IsMultiPhysics
        {
            [DispId(0x7d), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x7d), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7e)]
        public virtual extern bool IsMSUPTransient();
        [DispId(0x81), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddOptimizationRegion();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(130)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddTopoObjective();
        /// <summary>
        /// The constraint kind is a uint code following the selection object.
        /// </summary>
        [DispId(0x83), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddTopoResponseConstraint([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint ResponseConstraintType);
        /// <summary>
        /// newVal is marshaled as a VARIANT: a boxed double becomes VT_R8, an int VT_I4, a string
        /// VT_BSTR and null VT_EMPTY. The property is named by string, so a misspelled name
        /// compiles and only fails, if at all, on the server.
        /// </summary>
        [DispId(0x7f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPropertyByStep([In] int step, [In, MarshalAs(UnmanagedType.BStr)] string propertyName, [In, MarshalAs(UnmanagedType.Struct)] object newVal);
        /// <summary>
        /// GetJSON returns its text as a new managed string; the meaning of flag is not defined on
        /// the managed side.
        /// </summary>
        [DispId(0x80), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetJSON([In] int flag);
        /// <summary>
        /// The bool here picks adding or removing by its value; CheckLinkedEnvSelection reads back
        /// a flag for the same uint id.
        /// </summary>
        [DispId(0x84), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateLinkedEnvSelection([In] uint envId, [In] bool bAddorRemove);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x85)]
        public virtual extern bool CheckLinkedEnvSelection([In] uint envId);
        /// <summary>
        /// Returns a plain uint with no enum attached.
        /// </summary>
        [DispId(0x86), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint GetCoupledSystemToTopoOpt();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x87)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddTopoManufacturingConstraint([In] uint manuSubType);
        [DispId(0x88), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddRotation([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint rotationType);
        /// <summary>
        /// The physics flags StructuralPhysics, AcousticsPhysics, ThermalPhysics and
        /// ElectricPhysics are separate read-write bools with DispIds that are not consecutive,
        /// 0x43, 0x44, 0x92 and 0x95.
        /// </summary>
        [DispId(0x43)]
        public virtual extern bool StructuralPhysics
        {
            [DispId(0x43), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x43), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(0x44)]
        public virtual extern bool AcousticsPhysics
        {
            [DispId(0x44), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x44), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(0x92)]
        public virtual extern bool ThermalPhysics
        {
            [DispId(0x92), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x92), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The two object arguments are passed by reference as IDispatch pointers, so each must be
        /// a variable. Whatever it holds goes in, and after a successful call each holds whatever
        /// the server wrote back, possibly a new wrapper or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x89)]
        public virtual extern void DoAutoFSIMaxwellGeneration(bool vbGenFSI, bool vbGenMaxwell, [MarshalAs(UnmanagedType.IDispatch)] ref object ppFSI, [MarshalAs(UnmanagedType.IDispatch)] ref object ppMaxwell);
        /// <summary>
        /// Both selection methods are void and take no arguments; their result shows only in server
        /// state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8a)]
        public virtual extern void SelectBodiesWithoutPhysicsRegion();
        [DispId(0x8b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SelectBodiesWithMultiplePhysicsRegion();
        /// <summary>
        /// HasThermalLoad and HasImportedThermalLoads are methods rather than properties, so they
        /// need call syntax and each call goes to the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(140)]
        public virtual extern bool HasThermalLoad();
        [DispId(0x8d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool HasImportedThermalLoads();
        /// <summary>
        /// AMProcessSimulation is read-write with its own DSAMProcess enum.
        /// </summary>
        [DispId(0x8f)]
        public virtual extern DSAMProcess AMProcessSimulation
        {
            [DispId(0x8f), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x8f), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// HasMultipleRpms is a read-write bool through DispId 0x90.
        /// </summary>
        [DispId(0x90)]
        public virtual extern bool HasMultipleRpms
        {
            [DispId(0x90), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x90), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Another no-argument query that comes back as a bool.
        /// </summary>
        [DispId(0x91), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsGenPassRestartedForCMS();
        /// <summary>
        /// EvaluateFunctionLoads is a read-write bool through DispId 0x45.
        /// </summary>
        [DispId(0x45)]
        public virtual extern bool EvaluateFunctionLoads
        {
            [DispId(0x45), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x45), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// AddPlasticHeating and AddViscoelasticHeating take only the selection object.
        /// </summary>
        [DispId(0x93), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddPlasticHeating([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x94)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddViscoelasticHeating([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [DispId(0x95)]
        public virtual extern bool ElectricPhysics
        {
            [DispId(0x95), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x95), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Takes no arguments and returns the new item as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(150)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddPythonCodeEventBased();
        /// <summary>
        /// IsStructuralAcoustics has a getter only, unlike the physics flags above it.
        /// </summary>
        [DispId(0x97)]
        public virtual extern bool IsStructuralAcoustics
        {
            [DispId(0x97), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x98)]
        public virtual extern object SubstructureDefinition
        {
            [DispId(0x98), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The physics value goes in as the integer of DSPhysicsType.
        /// </summary>
        [DispId(0x99), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdatePhysicsRegionOnUnsupportedPhysics([In] DSPhysicsType pVal);
        /// <summary>
        /// The file path crosses as a BSTR; the managed side does not check it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9a)]
        public virtual extern void LoadResultFile([In, MarshalAs(UnmanagedType.BStr)] string bsResultFile);
        /// <summary>
        /// pVal is an out parameter, so the caller gets the value only after a successful return;
        /// if the server fails, the exception leaves the caller's variable unassigned for use.
        /// </summary>
        [DispId(0x9b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetUnsupportedPhysicsBasedOnAnalysis(out DSPhysicsType pVal);
        /// <summary>
        /// This method has no DispId attribute, unlike every other member, and returns its item as
        /// IDispatch like the other Add methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddSubstructureGenerationCondensedPart();
    }
}
