/*
 * Declares a creatable COM class that wraps an analysis settings object living in unmanaged code:
 * constructing it with new asks COM to instantiate the class whose CLSID is given in the Guid
 * attribute, and the runtime hands back a wrapper whose members forward straight to that object.
 * No member here has a managed body; every accessor and method is extern with InternalCall, so
 * reads, writes and calls all cross into COM, and their checks, defaults and side effects belong
 * to the native implementation. Settings come in two forms: step-free values exposed as
 * properties, and per-step values exposed as get_/set_ methods that take a step number. A few
 * helper methods manage steps, restart points, tags and unit lookup, and each DispId ties its
 * member to a dispatch identifier.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ClassInterfaceType.None stops the runtime from generating a class interface for this type,
    /// so the COM surface it presents is the interfaces it implements, here IDSAnalysisSettings.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("c9d768b1-e407-43f6-aa5b-bd598e96f9c4")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class _DSAnalysisSettingsClass : IDSAnalysisSettings
    {
        /// <summary>
        /// Nothing in this class validates, caches or converts values beyond standard marshaling,
        /// so each property read or write is a fresh call into the COM object. SolutionSettings has
        /// only a getter and comes back as a plain object wrapping an IDispatch pointer, so callers
        /// cast it to a known interface or use late binding.
        /// </summary>
        [DispId(20)]
        public extern virtual object SolutionSettings
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Name is marshaled as a BSTR in both directions: the getter converts the returned BSTR
        /// into a managed string and frees it, and the setter builds a BSTR from the argument for
        /// the call; a null string is passed as a null BSTR, and how that is treated is decided by
        /// the COM object.
        /// </summary>
        [DispId(1)]
        public extern virtual string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The [param: ...] target applies the In and BStr marshaling to the implicit value
            // parameter of the setter, the same pattern every string setter in this class uses.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// ID and Class have getters only, so assigning them from managed code does not compile;
        /// both are plain 32-bit ints that need no marshaling conversion.
        /// </summary>
        [DispId(2)]
        public extern virtual int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        [DispId(3)]
        public extern virtual int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        /// <summary>
        /// Parent and Children both hand back IDispatch pointers as object; a null interface
        /// pointer arrives as a null reference, so code walking up or down the object tree should
        /// test for null before casting.
        /// </summary>
        [DispId(4)]
        public extern virtual object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(5)]
        public extern virtual object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// State is an enum marshaled as its underlying integer; C# does not range-check enums, so
        /// a value from the COM object that matches no declared member still arrives unchanged, and
        /// a switch over State should keep a default branch.
        /// </summary>
        [DispId(7)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
        /// <summary>
        /// Parameters carries DispId 6 but is declared after State with DispId 7; the DispId
        /// attribute, not declaration position, names the member for dispatch, so reordering
        /// declarations here does not change which COM member they reach.
        /// </summary>
        [DispId(6)]
        public extern virtual object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// ParameterSet is another getter-only IDispatch result, distinct from Parameters by its
        /// DispId; the code shows no relation between the two objects.
        /// </summary>
        [DispId(8)]
        public extern virtual object ParameterSet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Comments, Figures and Images share one shape: a getter-only IDispatch property declared
        /// next to an Add method that also returns IDispatch; any link between an Add call and what
        /// the property returns lives in the COM object.
        /// </summary>
        [DispId(21)]
        public extern virtual object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// AddComment takes no arguments, so anything about the returned object has to be set
        /// afterwards through that object's own members, reached by casting or late binding.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object AddComment();
        /// <summary>
        /// InitializeObjectForTypes takes two enums by value, a BSTR string and a final 32-bit int
        /// rather than a bool; a C# bool does not convert implicitly to int, so a flag has to be
        /// passed as, for example, flag ? 1 : 0.
        /// </summary>
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void InitializeObjectForTypes([In]Melmedex.Common.Interop.DSObjectTypes.DSSimulationType eSimulationType, [In]Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType ePhysicsType, [In, MarshalAs(UnmanagedType.BStr)] string bsSolverTargetName, [In]int bIsRigidDynamic);
        [DispId(23)]
        public extern virtual object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object AddFigure();
        [DispId(25)]
        public extern virtual object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object AddImage();
        /// <summary>
        /// GetAnalysisSettingsAddIn returns an IDispatch as object; as with the other object-typed
        /// results, a null pointer becomes null and should be checked before use.
        /// </summary>
        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object GetAnalysisSettingsAddIn();
        /// <summary>
        /// SetEnvironmentId takes a uint, so an int variable has to be cast; casting an int holding
        /// -1 in an unchecked context yields 4294967295, which is the value the COM object would
        /// then receive.
        /// </summary>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetEnvironmentId([In]uint idEnv);
        /// <summary>
        /// The list is passed as a COM interface pointer; a managed implementation of
        /// IDSListWrapper would reach the native side through a COM callable wrapper, which keeps
        /// that managed object alive for as long as native code holds a reference.
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetAffectedSteps([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pList);
        /// <summary>
        /// SpinSoftening is a bool; the default COM interop marshaling for bool is VARIANT_BOOL, so
        /// true travels as -1 and false as 0, and the same holds for every other bool property,
        /// parameter and return value in this class, none of which carries a MarshalAs.
        /// </summary>
        [DispId(3318)]
        public extern virtual bool SpinSoftening
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3318)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3318)]
            [param: In]
            set;
        }
        /// <summary>
        /// NumberOfSteps is a read-write uint; the step-numbered members elsewhere also take uint.
        /// Which step numbers are accepted, and what happens to existing per-step settings when the
        /// count is written, is decided on the COM side.
        /// </summary>
        [DispId(44)]
        public extern virtual uint NumberOfSteps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            [param: In]
            set;
        }
        /// <summary>
        /// The harmonic forcing range is split into separate Min and Max doubles; nothing here
        /// compares them, so writing Min = 100 and then Max = 10 forwards both values as given, and
        /// any ordering rule is enforced, if at all, by the COM object.
        /// </summary>
        [DispId(200)]
        public extern virtual double HarmonicForcingFrequencyMin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(200)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(200)]
            [param: In]
            set;
        }
        [DispId(201)]
        public extern virtual double HarmonicForcingFrequencyMax
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(201)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(201)]
            [param: In]
            set;
        }
        /// <summary>
        /// Intervals and cluster density are signed ints with no bound in the wrapper, so a
        /// negative or zero value is forwarded like any other.
        /// </summary>
        [DispId(202)]
        public extern virtual int HarmonicForcingFrequencyIntervals
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(202)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(202)]
            [param: In]
            set;
        }
        [DispId(203)]
        public extern virtual int HarmonicForcingFrequencyClusterDensity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(203)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(203)]
            [param: In]
            set;
        }
        /// <summary>
        /// HarmonicSolutionMethod is an enum; a cast from an arbitrary int compiles, so values
        /// outside the declared members can be written and only the COM object can reject them.
        /// </summary>
        [DispId(204)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSHarmonicMethod HarmonicSolutionMethod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(204)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(204)]
            [param: In]
            set;
        }
        [DispId(205)]
        public extern virtual bool HarmonicForcingFrequencyClustering
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(205)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(205)]
            [param: In]
            set;
        }
        /// <summary>
        /// HarmonicMSUPModalRangeType is an enum, with NumModesToFind and the modal Min and Max
        /// frequencies below as separate scalars; the wrapper keeps no link between the range type
        /// and which scalars apply.
        /// </summary>
        [DispId(207)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSModalFrequencyRangeType HarmonicMSUPModalRangeType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(207)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(207)]
            [param: In]
            set;
        }
        /// <summary>
        /// NumModesToFind is a signed int, unlike the uint step counts, so negative values can be
        /// expressed from managed code without a cast.
        /// </summary>
        [DispId(50)]
        public extern virtual int NumModesToFind
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            [param: In]
            set;
        }
        [DispId(208)]
        public extern virtual double HarmonicMSUPModalFrequencyMin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(208)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(208)]
            [param: In]
            set;
        }
        [DispId(209)]
        public extern virtual double HarmonicMSUPModalFrequencyMax
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(209)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(209)]
            [param: In]
            set;
        }
        /// <summary>
        /// HarmonicMSUPStorage is an enum, marshaled as its integer value.
        /// </summary>
        [DispId(210)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSHarmonicMSUPStorage HarmonicMSUPStorage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(210)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(210)]
            [param: In]
            set;
        }
        /// <summary>
        /// This bool and the list below are separate members:
        /// HarmonicIncludeUserForcingFrequencySteps can be toggled, while
        /// HarmonicUserForcingFrequencySteps has only a getter.
        /// </summary>
        [DispId(213)]
        public extern virtual bool HarmonicIncludeUserForcingFrequencySteps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(213)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(213)]
            [param: In]
            set;
        }
        /// <summary>
        /// Without a setter the list object cannot be replaced from here; changing its contents
        /// goes through the returned IDSListWrapper, which is marshaled as a plain COM interface
        /// pointer rather than IDispatch.
        /// </summary>
        [DispId(214)]
        public extern virtual Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper HarmonicUserForcingFrequencySteps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(214)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// RangeSearch, MinFrequency and MaxFrequency are three independent properties; as with the
        /// harmonic range, each write is forwarded immediately with no cross-check between minimum
        /// and maximum.
        /// </summary>
        [DispId(51)]
        public extern virtual bool RangeSearch
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            [param: In]
            set;
        }
        [DispId(52)]
        public extern virtual double MinFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            [param: In]
            set;
        }
        [DispId(53)]
        public extern virtual double MaxFrequency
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
        /// DampedSolve and StoreComplexSolution are flags read and written one call at a time;
        /// setting both issues two separate COM calls, with no way in this class to apply them
        /// together.
        /// </summary>
        [DispId(60)]
        public extern virtual bool DampedSolve
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            [param: In]
            set;
        }
        [DispId(61)]
        public extern virtual bool StoreComplexSolution
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            [param: In]
            set;
        }
        /// <summary>
        /// NumResultSets is uint while the ResultSet index below is int, so a loop bounded by the
        /// count needs a cast such as (int)NumResultSets; the range of valid indices is decided by
        /// the COM object.
        /// </summary>
        [DispId(74)]
        public extern virtual uint NumResultSets
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(74)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(74)]
            [param: In]
            set;
        }
        /// <summary>
        /// get_ResultSet and set_ResultSet share DispId 75 because together they form one indexed
        /// property; C# cannot declare named indexed properties, so the accessor pair appears as
        /// two methods. The value is a VARIANT: a boxed double becomes a VT_R8 variant and null
        /// becomes VT_EMPTY.
        /// </summary>
        [DispId(75)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public extern virtual object get_ResultSet([In]int index);
        /// <summary>
        /// set_ResultSet takes the index first and the new value second, the order COM uses for an
        /// indexed property put.
        /// </summary>
        [DispId(75)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void set_ResultSet([In]int index, [In, MarshalAs(UnmanagedType.Struct)] object newVal);
        /// <summary>
        /// ResultSets exposes the collection through an IDSListWrapper with no setter;
        /// ResultSetsCriteria is a separate enum read and written on its own.
        /// </summary>
        [DispId(76)]
        public extern virtual Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper ResultSets
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(76)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(77)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSResultSetsType ResultSetsCriteria
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(77)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(77)]
            [param: In]
            set;
        }
        /// <summary>
        /// AddResultSet takes a plain double, whereas set_ResultSet takes an object marshaled as a
        /// VARIANT, so adding needs no boxing and replacing by index does.
        /// </summary>
        [DispId(116)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void AddResultSet([In]double resultSetValToAdd);
        /// <summary>
        /// SolverType is an enum forwarded with no validation on this side.
        /// </summary>
        [DispId(230)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSSolverType SolverType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(230)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(230)]
            [param: In]
            set;
        }
        /// <summary>
        /// UseWeakSprings and UseWeakSpringsStiffness are enums, and the factor and value that
        /// follow are doubles; all four are independent properties, and which of factor or value
        /// the COM object consults is not expressed here.
        /// </summary>
        [DispId(231)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSWeakSpringsType UseWeakSprings
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(231)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(231)]
            [param: In]
            set;
        }
        [DispId(232)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSSpringsStiffnessType UseWeakSpringsStiffness
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(232)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(232)]
            [param: In]
            set;
        }
        [DispId(233)]
        public extern virtual double UseWeakSpringsFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(233)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(233)]
            [param: In]
            set;
        }
        [DispId(234)]
        public extern virtual double UseWeakSpringsValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(234)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(234)]
            [param: In]
            set;
        }
        /// <summary>
        /// UseLargeDeformation and UseInertialRelief are read-write VARIANT_BOOL flags.
        /// </summary>
        [DispId(235)]
        public extern virtual bool UseLargeDeformation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(235)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(235)]
            [param: In]
            set;
        }
        [DispId(236)]
        public extern virtual bool UseInertialRelief
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(236)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(236)]
            [param: In]
            set;
        }
        /// <summary>
        /// The MBD group pairs two enums, MBDTimeIntegrationType and UseStabilization, with the two
        /// doubles MBDStabilAlpha and MBDStabilBeta; the wrapper neither derives nor checks one
        /// from the others.
        /// </summary>
        [DispId(237)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSMBDTimeIntegrationType MBDTimeIntegrationType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(237)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(237)]
            [param: In]
            set;
        }
        [DispId(238)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSMBDStabilizationType UseStabilization
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(238)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(238)]
            [param: In]
            set;
        }
        [DispId(240)]
        public extern virtual double MBDStabilAlpha
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(240)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(240)]
            [param: In]
            set;
        }
        [DispId(241)]
        public extern virtual double MBDStabilBeta
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(241)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(241)]
            [param: In]
            set;
        }
        /// <summary>
        /// IncludeResidualVector is a bool, while IncludeNegativeLoadMultiplier is typed as an
        /// enum, so it takes enum members rather than true or false.
        /// </summary>
        [DispId(242)]
        public extern virtual bool IncludeResidualVector
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(242)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(242)]
            [param: In]
            set;
        }
        [DispId(243)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSSolverCtrlsIncludeNegativeLoadMultiplier IncludeNegativeLoadMultiplier
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(243)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(243)]
            [param: In]
            set;
        }
        /// <summary>
        /// CurrentStepNumber is read-write. The time-stepping properties that follow take no step
        /// argument, while the get_...ByStep methods further down do; any link between this number
        /// and the step the step-free properties address lives in the COM object.
        /// </summary>
        [DispId(250)]
        public extern virtual uint CurrentStepNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(250)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(250)]
            [param: In]
            set;
        }
        /// <summary>
        /// EndTime is a double property; GetAnalysisEndTime further down is a separate method with
        /// its own DispId, and the code does not say how their results relate.
        /// </summary>
        [DispId(251)]
        public extern virtual double EndTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(251)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(251)]
            [param: In]
            set;
        }
        /// <summary>
        /// UseAutoTimeStepping and TimeStepDefineby are enums whose per-step readers use DispIds
        /// 1000 and 1001, the first two members of the by-step block below, and those two also have
        /// per-step setters.
        /// </summary>
        [DispId(252)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSAutoTimeSteppingType UseAutoTimeStepping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(252)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(252)]
            [param: In]
            set;
        }
        [DispId(253)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSTimeStepDefineByType TimeStepDefineby
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(253)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(253)]
            [param: In]
            set;
        }
        /// <summary>
        /// CarryOverTimeStep carries DispId 261 but is declared ahead of the 254 to 260 group; the
        /// attribute, not the order, selects the member.
        /// </summary>
        [DispId(261)]
        public extern virtual bool CarryOverTimeStep
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(261)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(261)]
            [param: In]
            set;
        }
        /// <summary>
        /// InitialSteps, MinimumSteps, MaximumSteps and NumberOfSubSteps are uint counts with no
        /// ordering check here, so a minimum larger than the maximum is forwarded unchanged.
        /// </summary>
        [DispId(254)]
        public extern virtual uint InitialSteps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(254)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(254)]
            [param: In]
            set;
        }
        [DispId(255)]
        public extern virtual uint MinimumSteps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(255)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(255)]
            [param: In]
            set;
        }
        [DispId(256)]
        public extern virtual uint MaximumSteps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(256)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(256)]
            [param: In]
            set;
        }
        [DispId(257)]
        public extern virtual uint NumberOfSubSteps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(257)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(257)]
            [param: In]
            set;
        }
        /// <summary>
        /// InitialTimeStep, MinimumTimeStep, MaximumTimeStep and TimeStep are doubles; like the
        /// step counts they are forwarded as written, zero and negative values included.
        /// </summary>
        [DispId(258)]
        public extern virtual double InitialTimeStep
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(258)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(258)]
            [param: In]
            set;
        }
        [DispId(259)]
        public extern virtual double MinimumTimeStep
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(259)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(259)]
            [param: In]
            set;
        }
        [DispId(260)]
        public extern virtual double MaximumTimeStep
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(260)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(260)]
            [param: In]
            set;
        }
        [DispId(262)]
        public extern virtual double TimeStep
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(262)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(262)]
            [param: In]
            set;
        }
        /// <summary>
        /// AddStep identifies the step by an end time and RemoveStep by a time, both doubles,
        /// whereas GetStepEndTime and SetStepEndTime address a step by uint number;
        /// GetStepNumberForTime takes a time and returns a uint, linking the two schemes.
        /// </summary>
        [DispId(280)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void AddStep([In]double dEndTime);
        [DispId(281)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void RemoveStep([In]double dTime);
        /// <summary>
        /// GetStepEndTime returns its double directly; since none of the methods in this class is
        /// marked PreserveSig, a failing HRESULT from the COM object is turned into an exception by
        /// the runtime rather than surfacing as a returned value.
        /// </summary>
        [DispId(282)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double GetStepEndTime([In]uint ulStepNumber);
        /// <summary>
        /// SetStepEndTime takes the step number first and the time second; passing a double as the
        /// first argument needs an explicit cast, so swapped arguments do not compile silently.
        /// </summary>
        [DispId(283)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetStepEndTime([In]uint ulStepNumber, [In]double dEndTime);
        [DispId(286)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual uint GetStepNumberForTime([In]double dTime);
        /// <summary>
        /// Unlike the other step-addressed methods, SetStep1SettingsSameAsStep2 takes int step
        /// numbers; step2 lacks [In], but a by-value int is marshaled as input either way.
        /// </summary>
        [DispId(289)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetStep1SettingsSameAsStep2([In]int step1, int step2);
        /// <summary>
        /// get_CreepByStep and set_CreepByStep share DispId 371 and form one indexed property keyed
        /// by step number, with a DSCreep enum as its value.
        /// </summary>
        [DispId(371)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSCreep get_CreepByStep([In]uint ulStepNumber);
        [DispId(371)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void set_CreepByStep([In]uint ulStepNumber, [In]Melmedex.Common.Interop.DSObjectTypes.DSCreep newVal);
        /// <summary>
        /// The creep limit ratio pair shares DispId 373 in the same way, holding a double per step.
        /// </summary>
        [DispId(373)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_CreepLimitRatioByStep([In]uint ulStepNumber);
        [DispId(373)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void set_CreepLimitRatioByStep([In]uint ulStepNumber, [In]double dVal);
        /// <summary>
        /// ConvergenceHeatTolerance and ConvergenceTemperatureTolerance are step-free enum
        /// properties; their per-step readers are get_ConvergenceHeatToleranceByStep (1032) and
        /// get_ConvergenceTemperatureToleranceByStep (1036), and neither has a per-step setter in
        /// this class.
        /// </summary>
        [DispId(316)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType ConvergenceHeatTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(316)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(316)]
            [param: In]
            set;
        }
        [DispId(320)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType ConvergenceTemperatureTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(320)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(320)]
            [param: In]
            set;
        }
        /// <summary>
        /// The relative assembly and energy accuracy tolerances each come as an enum plus a
        /// separate double value, both read-write; their per-step readers sit at DispIds 1052 to
        /// 1055.
        /// </summary>
        [DispId(333)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType RelativeAssemblyTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(333)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(333)]
            [param: In]
            set;
        }
        [DispId(334)]
        public extern virtual double RelativeAssemblyToleranceValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(334)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(334)]
            [param: In]
            set;
        }
        [DispId(335)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType EnergyAccuracyTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(335)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(335)]
            [param: In]
            set;
        }
        [DispId(336)]
        public extern virtual double EnergyAccuracyToleranceValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(336)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(336)]
            [param: In]
            set;
        }
        /// <summary>
        /// LineSearch is an enum whose per-step reader has DispId 1040.
        /// </summary>
        [DispId(332)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSLineSearchType LineSearch
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(332)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(332)]
            [param: In]
            set;
        }
        /// <summary>
        /// NonLinearFormulation is an enum and ReformulationTolerance a double; nothing here ties
        /// one to the other.
        /// </summary>
        [DispId(70)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSNonlinearFormulationType NonLinearFormulation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            [param: In]
            set;
        }
        [DispId(71)]
        public extern virtual double ReformulationTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(71)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(71)]
            [param: In]
            set;
        }
        /// <summary>
        /// CalculateStress, CalculateStrain, CalculateContact and CalculateThermalFlux are
        /// step-free output flags; their per-step readers are at DispIds 1056, 1057, 359 and 1059,
        /// the contact one declared far below the others.
        /// </summary>
        [DispId(350)]
        public extern virtual bool CalculateStress
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(350)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(350)]
            [param: In]
            set;
        }
        [DispId(351)]
        public extern virtual bool CalculateStrain
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(351)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(351)]
            [param: In]
            set;
        }
        [DispId(352)]
        public extern virtual bool CalculateContact
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(352)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(352)]
            [param: In]
            set;
        }
        [DispId(354)]
        public extern virtual bool CalculateThermalFlux
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(354)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(354)]
            [param: In]
            set;
        }
        /// <summary>
        /// CalculateResultsAtTimePoints is an enum and NumberOfEqaullySpacedResults a uint; the
        /// per-step reader at DispId 1063 uses the same spelling.
        /// </summary>
        [DispId(356)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSTimePointsOptions CalculateResultsAtTimePoints
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(356)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(356)]
            [param: In]
            set;
        }
        [DispId(357)]
        public extern virtual uint NumberOfEqaullySpacedResults
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(357)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(357)]
            [param: In]
            set;
        }
        /// <summary>
        /// The damping group holds a constant value, an enum choosing how beta damping is defined,
        /// a frequency, a measure, beta itself and an alpha, all doubles except the enum; none is
        /// derived from another in this class, so each read returns whatever the COM object holds
        /// at that moment.
        /// </summary>
        [DispId(30)]
        public extern virtual double ConstantDampingValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            [param: In]
            set;
        }
        [DispId(31)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSBetaDampingType BetaDampingDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            [param: In]
            set;
        }
        [DispId(32)]
        public extern virtual double BetaDampingFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            [param: In]
            set;
        }
        [DispId(33)]
        public extern virtual double BetaDampingMeasure
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            [param: In]
            set;
        }
        [DispId(34)]
        public extern virtual double BetaDampingBeta
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            [param: In]
            set;
        }
        [DispId(36)]
        public extern virtual double AlphaDampingAlpha
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            [param: In]
            set;
        }
        /// <summary>
        /// SolverFilesDirectory is a BSTR path read and written as a managed string; no path checks
        /// happen on this side.
        /// </summary>
        [DispId(400)]
        public extern virtual string SolverFilesDirectory
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(400)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(400)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// FutureIntent is an enum; the two bools that follow are read-write VARIANT_BOOL flags.
        /// </summary>
        [DispId(401)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSFutureIntentType FutureIntent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(401)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(401)]
            [param: In]
            set;
        }
        [DispId(402)]
        public extern virtual bool SaveANSYSDB
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(402)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(402)]
            [param: In]
            set;
        }
        [DispId(403)]
        public extern virtual bool CleanupOptionalMELMEDEXFiles
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(403)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(403)]
            [param: In]
            set;
        }
        /// <summary>
        /// SolverUnits is an int, separate from SolverUnitsControl (an enum, DispId 404) and
        /// SelectedSolverUnitSystem (an int, DispId 405) declared further down; the class keeps no
        /// link among the three.
        /// </summary>
        [DispId(431)]
        public extern virtual int SolverUnits
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(431)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(431)]
            [param: In]
            set;
        }
        /// <summary>
        /// ResultFileName is a BSTR string; like the other strings, each read builds a new managed
        /// string from the returned BSTR.
        /// </summary>
        [DispId(433)]
        public extern virtual string ResultFileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(433)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(433)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// NonLinear is a getter-only uint, distinct from the NonLinearFormulation enum above.
        /// </summary>
        [DispId(432)]
        public extern virtual uint NonLinear
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(432)]
            get;
        }
        /// <summary>
        /// GetAnalysisEndTime takes no arguments and returns a double computed or stored by the COM
        /// object.
        /// </summary>
        [DispId(284)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double GetAnalysisEndTime();
        /// <summary>
        /// SolveHandler is a read-write BSTR string.
        /// </summary>
        [DispId(440)]
        public extern virtual string SolveHandler
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(440)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(440)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// get_FilterForId and set_FilterForId share DispId 450 and form one indexed property keyed
        /// by a uint id, holding a uint value.
        /// </summary>
        [DispId(450)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual uint get_FilterForId([In]uint lDSId);
        [DispId(450)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void set_FilterForId([In]uint lDSId, [In]uint lFilter);
        /// <summary>
        /// get_Label and get_LegendPrefix have no setters and take the same pair of uints, an id
        /// and a component; the ids come from IdListForChart and the component argument has the
        /// same uint type as the count returned by get_NumChartComponentsForId.
        /// </summary>
        [DispId(451)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_Label([In]uint lDSId, [In]uint lComponent);
        [DispId(452)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_LegendPrefix([In]uint lDSId, [In]uint lComponent);
        /// <summary>
        /// IdListForChart is getter-only and marshaled as a COM interface pointer to IAnsUINTColl
        /// rather than as IDispatch.
        /// </summary>
        [DispId(453)]
        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl IdListForChart
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(453)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// get_NumChartComponentsForId takes one uint id and returns a uint count for it.
        /// </summary>
        [DispId(454)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual uint get_NumChartComponentsForId([In]uint lDSId);
        /// <summary>
        /// MigratePre11Steps takes a uint count by value without [In]; by-value parameters are
        /// marshaled as input regardless.
        /// </summary>
        [DispId(460)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void MigratePre11Steps(uint ulNumSteps);
        /// <summary>
        /// This block reads per-step settings: each getter takes a uint step number and returns one
        /// value for that step. Only DispIds 1000, 1001, 1007, 1008 and 1009 get setters in this
        /// class, declared after the block with the same ids so that each getter and setter form
        /// one indexed property.
        /// </summary>
        [DispId(1000)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSAutoTimeSteppingType get_UseAutoTimeSteppingByStep([In]uint ulStepNumber);
        [DispId(1001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSTimeStepDefineByType get_TimeStepDefinebyByStep([In]uint ulStepNumber);
        [DispId(1002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool get_CarryOverTimeStepByStep([In]uint ulStepNumber);
        [DispId(1003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual uint get_InitialStepsByStep([In]uint ulStepNumber);
        [DispId(1004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual uint get_MinimumStepsByStep([In]uint ulStepNumber);
        [DispId(1005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual uint get_MaximumStepsByStep([In]uint ulStepNumber);
        [DispId(1006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual uint get_NumberOfSubStepsByStep([In]uint ulStepNumber);
        [DispId(1007)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_InitialTimeStepByStep([In]uint ulStepNumber);
        [DispId(1008)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_MinimumTimeStepByStep([In]uint ulStepNumber);
        [DispId(1009)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_MaximumTimeStepByStep([In]uint ulStepNumber);
        [DispId(1010)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_TimeStepByStep([In]uint ulStepNumber);
        [DispId(1011)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool get_UseTimeIntegrationByStep([In]uint ulStepNumber);
        /// <summary>
        /// Each convergence quantity below comes as four per-step readers: the tolerance type enum
        /// and the Value2, Value and MinRef doubles; force, moment, displacement, rotation, heat,
        /// temperature, voltage, current, EmagCSG and EmagAMPS all follow this pattern.
        /// </summary>
        [DispId(1012)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_ConvergenceForceToleranceByStep([In]uint ulStepNumber);
        /// <summary>
        /// Value2 (1013) is declared and numbered ahead of Value (1014); the two are separate
        /// readers, and the code gives no formula linking them.
        /// </summary>
        [DispId(1013)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceForceToleranceValue2ByStep([In]uint ulStepNumber);
        [DispId(1014)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceForceToleranceValueByStep([In]uint ulStepNumber);
        [DispId(1016)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceForceToleranceMinRefByStep([In]uint ulStepNumber);
        [DispId(1017)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_ConvergenceMomentToleranceByStep([In]uint ulStepNumber);
        [DispId(1018)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceMomentToleranceValue2ByStep([In]uint ulStepNumber);
        [DispId(1019)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceMomentToleranceValueByStep([In]uint ulStepNumber);
        [DispId(1021)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceMomentToleranceMinRefByStep([In]uint ulStepNumber);
        /// <summary>
        /// Displacement readers use DispIds 1022, 1023, 1025 and 1027, so ids within a group are
        /// not contiguous; code that builds an id from a base plus a fixed offset would reach the
        /// wrong member.
        /// </summary>
        [DispId(1022)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_ConvergenceDisplacementToleranceByStep([In]uint ulStepNumber);
        [DispId(1023)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceDisplacementToleranceValue2ByStep([In]uint ulStepNumber);
        [DispId(1025)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceDisplacementToleranceValueByStep([In]uint ulStepNumber);
        [DispId(1027)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceDisplacementToleranceMinRefByStep([In]uint ulStepNumber);
        [DispId(1028)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_ConvergenceRotationToleranceByStep([In]uint ulStepNumber);
        [DispId(1029)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceRotationToleranceValue2ByStep([In]uint ulStepNumber);
        [DispId(1030)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceRotationToleranceValueByStep([In]uint ulStepNumber);
        [DispId(1031)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceRotationToleranceMinRefByStep([In]uint ulStepNumber);
        /// <summary>
        /// Heat has only its type in step-free form, as ConvergenceHeatTolerance above; its Value2,
        /// Value and MinRef parts exist only per step and only as readers.
        /// </summary>
        [DispId(1032)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_ConvergenceHeatToleranceByStep([In]uint ulStepNumber);
        [DispId(1033)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceHeatToleranceValue2ByStep([In]uint ulStepNumber);
        [DispId(1034)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceHeatToleranceValueByStep([In]uint ulStepNumber);
        [DispId(1035)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceHeatToleranceMinRefByStep([In]uint ulStepNumber);
        /// <summary>
        /// Temperature follows the same split as heat: a step-free type property and four per-step
        /// readers.
        /// </summary>
        [DispId(1036)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_ConvergenceTemperatureToleranceByStep([In]uint ulStepNumber);
        [DispId(1037)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceTemperatureToleranceValue2ByStep([In]uint ulStepNumber);
        [DispId(1038)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceTemperatureToleranceValueByStep([In]uint ulStepNumber);
        [DispId(1039)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceTemperatureToleranceMinRefByStep([In]uint ulStepNumber);
        /// <summary>
        /// Relative assembly and energy accuracy each have two per-step readers, the type and a
        /// single Value, matching their step-free pairs above.
        /// </summary>
        [DispId(1052)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_RelativeAssemblyToleranceByStep([In]uint ulStepNumber);
        [DispId(1053)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_RelativeAssemblyToleranceValueByStep([In]uint ulStepNumber);
        [DispId(1054)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_EnergyAccuracyToleranceByStep([In]uint ulStepNumber);
        [DispId(1055)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_EnergyAccuracyToleranceValueByStep([In]uint ulStepNumber);
        /// <summary>
        /// The per-step output flag readers return bools converted from VARIANT_BOOL; the contact
        /// reader is declared separately at DispId 359.
        /// </summary>
        [DispId(1056)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool get_CalculateStressByStep([In]uint ulStepNumber);
        [DispId(1057)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool get_CalculateStrainByStep([In]uint ulStepNumber);
        [DispId(1059)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool get_CalculateThermalFluxByStep([In]uint ulStepNumber);
        /// <summary>
        /// The per-step time points readers mirror CalculateResultsAtTimePoints and
        /// NumberOfEqaullySpacedResults with the same types.
        /// </summary>
        [DispId(1062)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSTimePointsOptions get_CalculateResultsAtTimePointsByStep([In]uint ulStepNumber);
        [DispId(1063)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual uint get_NumberOfEqaullySpacedResultsByStep([In]uint ulStepNumber);
        /// <summary>
        /// get_LineSearchByStep has DispId 1040 but is declared after 1063; dispatch follows the
        /// id.
        /// </summary>
        [DispId(1040)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSLineSearchType get_LineSearchByStep([In]uint ulStepNumber);
        /// <summary>
        /// These setters reuse the getters' DispIds 1000, 1001, 1007, 1008 and 1009 and take the
        /// step number first and the value second; the other per-step values, such as the step
        /// counts and convergence settings, can only be read through this class.
        /// </summary>
        [DispId(1000)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void set_UseAutoTimeSteppingByStep([In]uint ulStepNumber, [In]Melmedex.Common.Interop.DSObjectTypes.DSAutoTimeSteppingType newVal);
        [DispId(1001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void set_TimeStepDefinebyByStep([In]uint ulStepNumber, [In]Melmedex.Common.Interop.DSObjectTypes.DSTimeStepDefineByType newVal);
        [DispId(1007)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void set_InitialTimeStepByStep([In]uint ulStepNumber, [In]double newVal);
        [DispId(1008)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void set_MinimumTimeStepByStep([In]uint ulStepNumber, [In]double newVal);
        [DispId(1009)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void set_MaximumTimeStepByStep([In]uint ulStepNumber, [In]double newVal);
        /// <summary>
        /// The voltage readers at DispIds 1100 to 1103 follow the four-part convergence pattern.
        /// </summary>
        [DispId(1100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_ConvergenceVoltageToleranceByStep([In]uint ulStepNumber);
        [DispId(1101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceVoltageToleranceValue2ByStep([In]uint ulStepNumber);
        [DispId(1102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceVoltageToleranceValueByStep([In]uint ulStepNumber);
        [DispId(1103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceVoltageToleranceMinRefByStep([In]uint ulStepNumber);
        /// <summary>
        /// Voltage is the one convergence quantity whose four parts are also exposed step-free and
        /// read-write (1104, 1108, 1105, 1107), plus a norm type (1106) that has no per-step reader
        /// here.
        /// </summary>
        [DispId(1104)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType ConvergenceVoltageTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1104)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1104)]
            [param: In]
            set;
        }
        /// <summary>
        /// ConvergenceVoltageToleranceValue2 has DispId 1108 though it is declared before
        /// ConvergenceVoltageToleranceValue at 1105.
        /// </summary>
        [DispId(1108)]
        public extern virtual double ConvergenceVoltageToleranceValue2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1108)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1108)]
            [param: In]
            set;
        }
        [DispId(1105)]
        public extern virtual double ConvergenceVoltageToleranceValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1105)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1105)]
            [param: In]
            set;
        }
        [DispId(1106)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceNormType ConvergenceVoltageToleranceNormType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1106)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1106)]
            [param: In]
            set;
        }
        [DispId(1107)]
        public extern virtual double ConvergenceVoltageToleranceMinRef
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1107)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1107)]
            [param: In]
            set;
        }
        /// <summary>
        /// The current readers at DispIds 1110 to 1113 are getters only, with no step-free
        /// properties.
        /// </summary>
        [DispId(1110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_ConvergenceCurrentToleranceByStep([In]uint ulStepNumber);
        [DispId(1111)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceCurrentToleranceValue2ByStep([In]uint ulStepNumber);
        [DispId(1112)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceCurrentToleranceValueByStep([In]uint ulStepNumber);
        [DispId(1113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceCurrentToleranceMinRefByStep([In]uint ulStepNumber);
        /// <summary>
        /// FileManagementSettings is a getter-only IDispatch result, returned as object.
        /// </summary>
        [DispId(1119)]
        public extern virtual object FileManagementSettings
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1119)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Migrate11FileManagement takes no arguments and returns nothing, so its whole effect is
        /// on the COM side and shows only through later reads.
        /// </summary>
        [DispId(1120)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Migrate11FileManagement();
        /// <summary>
        /// The EmagCSG and EmagAMPS readers at DispIds 1123 to 1126 and 1127 to 1130 complete the
        /// four-part pattern, with no step-free properties or setters.
        /// </summary>
        [DispId(1123)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_ConvergenceEmagCSGToleranceByStep([In]uint ulStepNumber);
        [DispId(1124)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceEmagCSGToleranceValue2ByStep([In]uint ulStepNumber);
        [DispId(1125)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceEmagCSGToleranceValueByStep([In]uint ulStepNumber);
        [DispId(1126)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceEmagCSGToleranceMinRefByStep([In]uint ulStepNumber);
        [DispId(1127)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_ConvergenceEmagAMPSToleranceByStep([In]uint ulStepNumber);
        [DispId(1128)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceEmagAMPSToleranceValue2ByStep([In]uint ulStepNumber);
        [DispId(1129)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceEmagAMPSToleranceValueByStep([In]uint ulStepNumber);
        [DispId(1130)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_ConvergenceEmagAMPSToleranceMinRefByStep([In]uint ulStepNumber);
        /// <summary>
        /// get_NodalForcesByStep (1064) returns per step the same enum type that the step-free
        /// NodalForces property (366) uses.
        /// </summary>
        [DispId(1064)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSAnalysisSettingsOutputCtrlsNodalForcesType get_NodalForcesByStep([In]uint ulStepNumber);
        /// <summary>
        /// ModalNumberofPoints is a read-write uint.
        /// </summary>
        [DispId(504)]
        public extern virtual uint ModalNumberofPoints
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(504)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(504)]
            [param: In]
            set;
        }
        /// <summary>
        /// Like IsProxy and UpdateNoOfSubStepsForMSUPTransient, UpdateChartData carries no DispId
        /// attribute; its bool argument is marshaled as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void UpdateChartData([In]bool vbUpdate);
        /// <summary>
        /// MigrateToNewSolvers takes no arguments and returns nothing.
        /// </summary>
        [DispId(1137)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void MigrateToNewSolvers();
        /// <summary>
        /// IsProxy takes no parameters and returns a bool converted from VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool IsProxy();
        /// <summary>
        /// The radiosity group mixes doubles for flux convergence, tolerance and relaxation with
        /// ints for the iteration cap, hemicube resolution, hidden-view setting and zone count;
        /// RadiositySolverActivation (1140), also an int, is declared much further down.
        /// </summary>
        [DispId(1141)]
        public extern virtual double RadiosityFluxConvergence
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1141)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1141)]
            [param: In]
            set;
        }
        [DispId(1142)]
        public extern virtual int RadiositySolverMaxIteration
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1142)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1142)]
            [param: In]
            set;
        }
        [DispId(1143)]
        public extern virtual double RadiositySolverTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1143)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1143)]
            [param: In]
            set;
        }
        [DispId(1144)]
        public extern virtual double RadiositySolverRelaxation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1144)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1144)]
            [param: In]
            set;
        }
        [DispId(1145)]
        public extern virtual int RadiosityFFHemicubeResolution
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1145)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1145)]
            [param: In]
            set;
        }
        /// <summary>
        /// RadiosityFF2DViewHidden is typed int rather than bool, so the wrapper passes any integer
        /// the caller writes.
        /// </summary>
        [DispId(1147)]
        public extern virtual int RadiosityFF2DViewHidden
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1147)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1147)]
            [param: In]
            set;
        }
        [DispId(1148)]
        public extern virtual int RadiosityFF2DNumberZones
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1148)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1148)]
            [param: In]
            set;
        }
        /// <summary>
        /// KeepModalResults is a read-write VARIANT_BOOL flag.
        /// </summary>
        [DispId(3200)]
        public extern virtual bool KeepModalResults
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3200)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3200)]
            [param: In]
            set;
        }
        /// <summary>
        /// CalculateVelocity, CalculateAcceleration and, further down,
        /// CalculateVelocityAndAcceleration (369) are three independent properties here; writing
        /// one does not write the others in this class.
        /// </summary>
        [DispId(1157)]
        public extern virtual bool CalculateVelocity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1157)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1157)]
            [param: In]
            set;
        }
        [DispId(1158)]
        public extern virtual bool CalculateAcceleration
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1158)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1158)]
            [param: In]
            set;
        }
        /// <summary>
        /// SolverUnitsControl is an enum and SelectedSolverUnitSystem an int, both read-write.
        /// </summary>
        [DispId(404)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSAnalysisSettingsSolverUnitsControlType SolverUnitsControl
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(404)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(404)]
            [param: In]
            set;
        }
        [DispId(405)]
        public extern virtual int SelectedSolverUnitSystem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(405)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(405)]
            [param: In]
            set;
        }
        /// <summary>
        /// CyclicSectorsNumber and CyclicActivation are ints; the harmonic index range below is an
        /// enum selector plus int Min, Max and Step, all forwarded without checks, so Min 0, Max 6,
        /// Step 2 and Min 6, Max 0, Step -2 reach the COM object alike.
        /// </summary>
        [DispId(1159)]
        public extern virtual int CyclicSectorsNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1159)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1159)]
            [param: In]
            set;
        }
        [DispId(1160)]
        public extern virtual int CyclicActivation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1160)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1160)]
            [param: In]
            set;
        }
        [DispId(1161)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSCyclicHarmIndexType CyclicHarmIndex
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1161)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1161)]
            [param: In]
            set;
        }
        [DispId(1162)]
        public extern virtual int CyclicHarmIndexMin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1162)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1162)]
            [param: In]
            set;
        }
        [DispId(1163)]
        public extern virtual int CyclicHarmIndexMax
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1163)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1163)]
            [param: In]
            set;
        }
        [DispId(1164)]
        public extern virtual int CyclicHarmIndexStep
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1164)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1164)]
            [param: In]
            set;
        }
        /// <summary>
        /// ScratchSolverFilesDirectory is read-write while GUISolverFilesDirectory below has only a
        /// getter; both are BSTR strings separate from SolverFilesDirectory.
        /// </summary>
        [DispId(470)]
        public extern virtual string ScratchSolverFilesDirectory
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(470)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(470)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(2000)]
        public extern virtual string GUISolverFilesDirectory
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2000)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// get_CalculateContactByStep has DispId 359, outside the 1056 to 1063 range of the other
        /// per-step output readers.
        /// </summary>
        [DispId(359)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool get_CalculateContactByStep([In]uint ulStepNumber);
        /// <summary>
        /// GetSolverTargetName returns a BSTR that the marshaler converts into a managed string and
        /// then frees.
        /// </summary>
        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetSolverTargetName();
        /// <summary>
        /// RestartType is read-write, while RestartAtTime has only a getter, so a restart time
        /// cannot be written through that property; SetActiveRestartPoint below takes an index and
        /// a time instead.
        /// </summary>
        [DispId(1166)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSRestartType RestartType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1166)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1166)]
            [param: In]
            set;
        }
        [DispId(1169)]
        public extern virtual double RestartAtTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1169)]
            get;
        }
        /// <summary>
        /// GetHasValidRestartFiles returns its answer through a ref bool rather than a return
        /// value; C# requires the variable to be assigned before the call, and the value marshaled
        /// back replaces it.
        /// </summary>
        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetHasValidRestartFiles(ref bool vbHasValidRestartFiles);
        /// <summary>
        /// GetNumberOfRestartDataPoints likewise fills a caller-initialized ref int.
        /// </summary>
        [DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetNumberOfRestartDataPoints(ref int pVal);
        /// <summary>
        /// GetRestartDataPointsInfoByIndex fills four ref values for one index: step, substep, time
        /// and a file name as BSTR. Each ref variable must be initialized first; for pFileName the
        /// current string is marshaled in and the returned BSTR replaces it, so initializing it to
        /// null passes a null BSTR.
        /// </summary>
        [DispId(55)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetRestartDataPointsInfoByIndex(int index, ref int stepNum, ref int subStepNum, ref double time, [MarshalAs(UnmanagedType.BStr)] ref string pFileName);
        /// <summary>
        /// RestartItemSelection is a read-write uint.
        /// </summary>
        [DispId(58)]
        public extern virtual uint RestartItemSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            [param: In]
            set;
        }
        /// <summary>
        /// SetActiveRestartPoint takes an int index and a double time together in one call.
        /// </summary>
        [DispId(1176)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetActiveRestartPoint([In]int index, [In]double time);
        /// <summary>
        /// MaxRestartTimeForAuto and EndStepTimeForRestart below are read-write doubles.
        /// </summary>
        [DispId(1177)]
        public extern virtual double MaxRestartTimeForAuto
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1177)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1177)]
            [param: In]
            set;
        }
        [DispId(1179)]
        public extern virtual double EndStepTimeForRestart
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1179)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1179)]
            [param: In]
            set;
        }
        [DispId(1175)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void DeleteRestartPoints([In]int num, [In]ref double pVals);
        /// <summary>
        /// The per-step stabilization readers cover type, method, energy dissipation ratio, damping
        /// factor, first-substep option and force limit; the step-free Stabilization property (380)
        /// exposes only the type and has no setter.
        /// </summary>
        [DispId(1070)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSStabilizationType get_StabilizationByStep([In]uint ulStepNumber);
        [DispId(1071)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSStabilizationMethod get_StabilizationMethodByStep([In]uint ulStepNumber);
        [DispId(1072)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_StabilizationEnergyDissipationRatioByStep([In]uint ulStepNumber);
        [DispId(1073)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_StabilizationDampingFactorByStep([In]uint ulStepNumber);
        [DispId(1074)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSStabilizationFirstSubstepOption get_StabilizationFirstSubstepOptionByStep([In]uint ulStepNumber);
        [DispId(1075)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_StabilizationForceLimitByStep([In]uint ulStepNumber);
        /// <summary>
        /// CopyNextStepSettingsToCurrent and SplitStepOnRestartPoint both locate their step by a
        /// double time, like AddStep and RemoveStep.
        /// </summary>
        [DispId(1180)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void CopyNextStepSettingsToCurrent([In]double time);
        [DispId(1181)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SplitStepOnRestartPoint([In]double dEndTime);
        /// <summary>
        /// GetEulerianBoxData returns its results through four out parameters of types double,
        /// double, int and bool, so callers need not initialize them before the call.
        /// </summary>
        [DispId(1182)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetEulerianBoxData(out double pPoint, out double pExtents, out int pDivisions, out bool pOnFlag);
        /// <summary>
        /// InitializeCreepControls takes a bool; per-step creep values are read and written through
        /// the get_/set_CreepByStep pair above.
        /// </summary>
        [DispId(1183)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void InitializeCreepControls([In]bool vbIsCreepOn);
        /// <summary>
        /// The three ByDispid readers take an int dispid, the same numbering used in this class's
        /// DispId attributes, for example 251 on EndTime; what each returns for a given id is
        /// decided by the COM object.
        /// </summary>
        [DispId(3000)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual int get_UnitTypeByDispid([In]int dispid);
        [DispId(3001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_UnitStringByDispid([In]int dispid);
        [DispId(3002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_ParamNameByDispid([In]int dispid);
        /// <summary>
        /// CampbellDiagram and, below, CoriolisEffect are read-write VARIANT_BOOL flags.
        /// </summary>
        [DispId(503)]
        public extern virtual bool CampbellDiagram
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(503)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(503)]
            [param: In]
            set;
        }
        /// <summary>
        /// CalculateReactions is a bool output flag with no per-step reader in this class.
        /// </summary>
        [DispId(362)]
        public extern virtual bool CalculateReactions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(362)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(362)]
            [param: In]
            set;
        }
        [DispId(369)]
        public extern virtual bool CalculateVelocityAndAcceleration
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(369)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(369)]
            [param: In]
            set;
        }
        [DispId(500)]
        public extern virtual bool CoriolisEffect
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(500)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(500)]
            [param: In]
            set;
        }
        /// <summary>
        /// compProgControlledExpandResultSubtype takes no arguments and returns nothing; it is
        /// separate from the ExpandResultFrom property further down.
        /// </summary>
        [DispId(364)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void compProgControlledExpandResultSubtype();
        /// <summary>
        /// get_GeneralMiscByStep (1065) reads per step the same kind of bool that GeneralMisc (367)
        /// holds step-free.
        /// </summary>
        [DispId(1065)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool get_GeneralMiscByStep([In]uint ulStepNumber);
        [DispId(366)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSAnalysisSettingsOutputCtrlsNodalForcesType NodalForces
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(366)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(366)]
            [param: In]
            set;
        }
        [DispId(367)]
        public extern virtual bool GeneralMisc
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(367)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(367)]
            [param: In]
            set;
        }
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 and form an indexed property over uint positions,
        /// while AddTag, RemoveTag and get_IsTagInUse address tags by string; removing a tag known
        /// only by position therefore means reading its string with get_Tag first. TagCount is
        /// getter-only.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_Tag([In]uint index);
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void set_Tag([In]uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(10002)]
        public extern virtual uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
        /// <summary>
        /// getCrackSolverId maps a uint crack id and an output-type enum to a uint.
        /// </summary>
        [DispId(1185)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual uint getCrackSolverId([In]uint crackId, [In]Melmedex.Common.Interop.DSObjectTypes.DSFractureOutputType eOutputType);
        /// <summary>
        /// FractureSolverControls is a read-write VARIANT_BOOL.
        /// </summary>
        [DispId(1186)]
        public extern virtual bool FractureSolverControls
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1186)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1186)]
            [param: In]
            set;
        }
        /// <summary>
        /// setDefaultDampingValue takes no arguments; any change it makes to the damping properties
        /// above is visible only by reading them again.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void setDefaultDampingValue();
        /// <summary>
        /// UpdateNoOfSubStepsForMSUPTransient takes a uint step number and has no DispId attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void UpdateNoOfSubStepsForMSUPTransient([In]uint uiReferenceStepNo);
        /// <summary>
        /// RadiositySolverActivation is an int, not a bool, so the wrapper forwards any integer.
        /// </summary>
        [DispId(1140)]
        public extern virtual int RadiositySolverActivation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1140)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1140)]
            [param: In]
            set;
        }
        /// <summary>
        /// RestartControls has only a getter and returns an enum.
        /// </summary>
        [DispId(1170)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSRestartControlsType RestartControls
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1170)]
            get;
        }
        /// <summary>
        /// NewtonRaphsonType is a read-write enum.
        /// </summary>
        [DispId(3100)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSNewtonRaphsonType NewtonRaphsonType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3100)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3100)]
            [param: In]
            set;
        }
        /// <summary>
        /// ModeReuse and ModeReuseOption are separate properties with different enum types,
        /// DSRotordynCtrlsModeReuse and DSSolverCtrlsModeReuse, so a value of one cannot be
        /// assigned to the other without a cast.
        /// </summary>
        [DispId(506)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSRotordynCtrlsModeReuse ModeReuse
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(506)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(506)]
            [param: In]
            set;
        }
        [DispId(3101)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSSolverCtrlsModeReuse ModeReuseOption
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3101)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3101)]
            [param: In]
            set;
        }
        /// <summary>
        /// ResetFirstStepCarryOverTimeStep takes no arguments and returns nothing.
        /// </summary>
        [DispId(1188)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void ResetFirstStepCarryOverTimeStep();
        /// <summary>
        /// KeepPreStressLoadPattern is a read-write VARIANT_BOOL.
        /// </summary>
        [DispId(62)]
        public extern virtual bool KeepPreStressLoadPattern
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            [param: In]
            set;
        }
        /// <summary>
        /// ExpandResultFrom is a read-write enum.
        /// </summary>
        [DispId(361)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSExpandResultFrom ExpandResultFrom
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(361)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(361)]
            [param: In]
            set;
        }
        /// <summary>
        /// FrequencySpacingType is an enum and CentralFrequency a double; neither is checked
        /// against the other.
        /// </summary>
        [DispId(211)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSFrequencySpacingType FrequencySpacingType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(211)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(211)]
            [param: In]
            set;
        }
        [DispId(212)]
        public extern virtual double CentralFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(212)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(212)]
            [param: In]
            set;
        }
        /// <summary>
        /// CalculateParticipationFactorResult is an enum with only a getter.
        /// </summary>
        [DispId(368)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSCalculateParticipationFactorResult CalculateParticipationFactorResult
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(368)]
            get;
        }
        /// <summary>
        /// The nonlinear adaptivity group is step-free and of mixed types: a bool, four doubles
        /// (edge split angle, global and local size ratios, boundary angle) and two uints (sculpted
        /// layers, remeshing gradient).
        /// </summary>
        [DispId(3300)]
        public extern virtual bool NonlinearAdaptivityHasMeshCriteria
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3300)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3300)]
            [param: In]
            set;
        }
        [DispId(3303)]
        public extern virtual double NonlinearAdaptivityEdgeSplitAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3303)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3303)]
            [param: In]
            set;
        }
        [DispId(3304)]
        public extern virtual double NonlinearAdaptivityGlobalSizeRatio
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3304)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3304)]
            [param: In]
            set;
        }
        [DispId(3305)]
        public extern virtual uint NonlinearAdaptivityNumSculptedLayers
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3305)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3305)]
            [param: In]
            set;
        }
        [DispId(3313)]
        public extern virtual double NonlinearAdaptivityLocalSizeRatio
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3313)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3313)]
            [param: In]
            set;
        }
        [DispId(3316)]
        public extern virtual uint NonlinearAdaptivityRemeshingGradient
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3316)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3316)]
            [param: In]
            set;
        }
        [DispId(3315)]
        public extern virtual double NonlinearAdaptivityBoundaryAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3315)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3315)]
            [param: In]
            set;
        }
        /// <summary>
        /// The per-step adaptivity pair shares DispId 3317 and takes a control enum plus a step
        /// number, carrying every value as a double, so an integer such as 2 travels as 2.0.
        /// </summary>
        [DispId(3317)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double get_NonlinearAdaptivityControlsByStep([In]Melmedex.Common.Interop.DSObjectTypes.DSNonlinearAdaptivityControl eNLADCtrl, [In]uint ulStepNumber);
        [DispId(3317)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void set_NonlinearAdaptivityControlsByStep([In]Melmedex.Common.Interop.DSObjectTypes.DSNonlinearAdaptivityControl eNLADCtrl, [In]uint ulStepNumber, [In]double dVal);
        /// <summary>
        /// CombineDistResultFiles, SpectrumType and ModesCombinationType are getter-only enums.
        /// </summary>
        [DispId(1190)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSCombineResultFilesType CombineDistResultFiles
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1190)]
            get;
        }
        [DispId(1122)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.SpectrumType SpectrumType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1122)]
            get;
        }
        [DispId(1121)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.ModesCombinationType ModesCombinationType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1121)]
            get;
        }
        /// <summary>
        /// Stabilization is getter-only; its per-step reader is get_StabilizationByStep (1070).
        /// </summary>
        [DispId(380)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSStabilizationType Stabilization
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(380)]
            get;
        }
        /// <summary>
        /// CalculateMaterialForce, CalculateTStress, CalculateSIFS, CalculateJIntegral and
        /// CalculateCStarIntegral are independent read-write bools.
        /// </summary>
        [DispId(1191)]
        public extern virtual bool CalculateMaterialForce
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1191)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1191)]
            [param: In]
            set;
        }
        [DispId(1192)]
        public extern virtual bool CalculateTStress
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1192)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1192)]
            [param: In]
            set;
        }
        /// <summary>
        /// updateCrackSettingsAfterResume takes no arguments and returns nothing.
        /// </summary>
        [DispId(1193)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void updateCrackSettingsAfterResume();
        [DispId(1194)]
        public extern virtual bool CalculateSIFS
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1194)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1194)]
            [param: In]
            set;
        }
        [DispId(1195)]
        public extern virtual bool CalculateJIntegral
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1195)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1195)]
            [param: In]
            set;
        }
        [DispId(1196)]
        public extern virtual bool CalculateCStarIntegral
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1196)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1196)]
            [param: In]
            set;
        }
    }
}
