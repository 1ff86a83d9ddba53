/*
 * Wraps a native COM solution-settings object so managed code can drive it. The class has no
 * fields and no managed logic: every extern member is bound by the runtime to the matching member
 * of IDSSolutionSettingsAuto, so each read returns whatever the native object reports at that
 * moment. Plain values are exposed as properties. Values that take an index are split into get_
 * and set_ methods that share one dispatch ID. Counts, item getters and add or delete calls all
 * act on lists held natively.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with this Guid makes `new` start COM activation for that CLSID, which fails with a
    /// COMException when no server for it is registered. ClassInterfaceType.None keeps the runtime
    /// from generating a class interface for it, so members are reached through these declarations
    /// or the implemented interface.
    /// </summary>
    [ComImport]
    [Guid("ccd5026d-a7f1-4369-864b-a34875b5d811")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSSolutionSettingsAutoClass : IDSSolutionSettingsAuto
    {
        /// <summary>
        /// Name crosses as a BSTR in both directions. The In on the setter value means the native
        /// side receives the string and nothing is marshalled back.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// ID and Class declare only getters, so assigning them from managed code does not compile.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        /// <summary>
        /// Getters marked IDispatch hand back a raw dispatch object typed as object. Callers must
        /// cast it to a known interface or use late binding before touching its members.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        public virtual extern object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(6)]
        public virtual extern object Parameters { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Enum-typed members carry the underlying integer unchecked, so a number the native side
        /// reports that has no named member still arrives as that number.
        /// </summary>
        [DispId(7)]
        public virtual extern DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        [DispId(10)]
        public virtual extern object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Dispatch IDs need not follow declaration order here: 40 and 41 sit between 10 and 11.
        /// Late-bound callers reach each member by its number, not its position.
        /// </summary>
        [DispId(40)]
        public virtual extern DSObjectTypes.DSPhysicsType PhysicsType { [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] [param: In] set; }

        [DispId(41)]
        public virtual extern DSObjectTypes.DSSimulationType AnalysisType { [MethodImpl(MethodImplOptions.InternalCall), DispId(41)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(41)] [param: In] set; }

        [DispId(11)]
        public virtual extern double TransientEndTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In] set; }

        [DispId(12)]
        public virtual extern DSObjectTypes.DSNonlinearFormulationType NonLinearFormulation { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In] set; }

        [DispId(13)]
        public virtual extern double ReformulationTolerance { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In] set; }

        [DispId(14)]
        public virtual extern DSObjectTypes.DSAutoTimeSteppingType UseAutoTimeStepping { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In] set; }

        [DispId(15)]
        public virtual extern DSObjectTypes.DSTimeStepDefineByType TimeStepDefineby { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [param: In] set; }

        /// <summary>
        /// The step counts are uint, so a negative literal cannot be assigned without an explicit
        /// cast. For example, unchecked((uint)-1) arrives on the native side as 4294967295.
        /// </summary>
        [DispId(16)]
        public virtual extern uint InitialSteps { [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] [param: In] set; }

        [DispId(17)]
        public virtual extern uint MinimumSteps { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] [param: In] set; }

        [DispId(18)]
        public virtual extern uint MaximumSteps { [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] [param: In] set; }

        [DispId(19)]
        public virtual extern uint NumberOfSteps { [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] [param: In] set; }

        [DispId(20)]
        public virtual extern double InitialTimeStep { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [param: In] set; }

        [DispId(21)]
        public virtual extern double MinimumTimeStep { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] [param: In] set; }

        [DispId(22)]
        public virtual extern double MaximumTimeStep { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [param: In] set; }

        [DispId(23)]
        public virtual extern double TimeStep { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [param: In] set; }

        [DispId(24)]
        public virtual extern uint NumManualStepResets { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] [param: In] set; }

        /// <summary>
        /// A COM property that takes an index cannot be declared as a named C# property.
        /// ManualStepReset therefore appears as this getter and the setter below, both on DispId
        /// 25, and the valid range of index is decided by the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
        public virtual extern double get_ManualStepReset([In] int index);

        /// <summary>
        /// Writes one entry at index. Any failure HRESULT the native side returns, such as for an
        /// index it rejects, surfaces in managed code as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
        public virtual extern void set_ManualStepReset([In] int index, [In] double newVal);

        [DispId(26)]
        public virtual extern uint NumResultSets { [MethodImpl(MethodImplOptions.InternalCall), DispId(26)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(26)] [param: In] set; }

        /// <summary>
        /// ResultSet is marshalled as a VARIANT, so the runtime type of the returned object depends
        /// on what the native object stores. Check or convert it before use rather than casting
        /// blindly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_ResultSet([In] int index);

        /// <summary>
        /// newVal is packed into a VARIANT from its managed type, so a boxed double becomes VT_R8
        /// and a boxed int becomes VT_I4. The type passed therefore decides what the native side
        /// receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
        public virtual extern void set_ResultSet([In] int index, [In, MarshalAs(UnmanagedType.Struct)] object newVal);

        [DispId(28)]
        public virtual extern DSObjectTypes.DSResultSetsType ResultSetsCriteria { [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] [param: In] set; }

        /// <summary>
        /// Unlike ResultSetsCriteria above, this criteria value is a plain int rather than an enum,
        /// so no named values constrain what is written.
        /// </summary>
        [DispId(29)]
        public virtual extern int AutomaticStepResetCriteria { [MethodImpl(MethodImplOptions.InternalCall), DispId(29)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(29)] [param: In] set; }

        /// <summary>
        /// Returns the comment object the native side hands back as a dispatch object, in the same
        /// form as the Comments getter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        /// <summary>
        /// Load items are addressed by a uint ID. The matching Change call takes the flag first and
        /// the ID second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(61)]
        public virtual extern bool IsTransientSettingsLoadItemActive([In] uint ulID);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(62)]
        public virtual extern void ChangeTransientSettingsLoadItemActive([In] bool vbIsActive, [In] uint ulID);

        /// <summary>
        /// NumAutoStepResets has no setter, and auto resets have only a getter at DispId 31, so
        /// these values are read-only through this class. DetermineAutoResetPoints is the only
        /// member here that acts on them.
        /// </summary>
        [DispId(30)]
        public virtual extern uint NumAutoStepResets { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; }

        /// <summary>
        /// The index is a signed int here, while the tag index further down is uint, so loops over
        /// each need their own index type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(31)]
        public virtual extern double get_AutoStepReset([In] int index);

        [DispId(32)]
        public virtual extern bool HTMLPageChartLegendVisible { [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] [param: In] set; }

        [DispId(33)]
        public virtual extern bool HTMLPageDeltaTLegendVisible { [MethodImpl(MethodImplOptions.InternalCall), DispId(33)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(33)] [param: In] set; }

        [DispId(34)]
        public virtual extern bool HTMLPageTabularDataVisible { [MethodImpl(MethodImplOptions.InternalCall), DispId(34)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(34)] [param: In] set; }

        [DispId(35)]
        public virtual extern bool HTMLPageCurveTypeColVisible { [MethodImpl(MethodImplOptions.InternalCall), DispId(35)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(35)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(63)]
        public virtual extern bool IsTransientSettingsLoadItemVisible([In] uint ulID);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(64)]
        public virtual extern void ChangeTransientSettingsLoadItemVisible([In] bool vbIsVisible, [In] uint ulID);

        [DispId(36)]
        public virtual extern uint NumValidStepResets { [MethodImpl(MethodImplOptions.InternalCall), DispId(36)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(37)]
        public virtual extern double get_ValidStepReset([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(38)]
        public virtual extern DSObjectTypes.DSSolutionSettingsResetType get_ValidStepResetType([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(65)]
        public virtual extern void DeleteAllManualResets();

        /// <summary>
        /// Manual resets are removed by value, not by index, so the double passed is compared on
        /// the native side against stored values. Binary rounding can make a computed double differ
        /// from the stored one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(66)]
        public virtual extern void DeleteManualReset([In] double resetValToRemove);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(67)]
        public virtual extern void AddManualReset([In] double resetValToAdd);

        /// <summary>
        /// Takes the range as two double values, begin first and then end, in the same units
        /// AddManualReset accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(68)]
        public virtual extern void DeleteManualResetsInRange([In] double beginVal, [In] double endVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(69)]
        public virtual extern void UnlockData();

        /// <summary>
        /// These four members mirror the load-item pair at DispIds 61 to 64 for a second set of
        /// load items. They use the same argument order, flag before ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
        public virtual extern bool IsTransientSettings2ndLoadItemActive([In] uint ulID);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(71)]
        public virtual extern void ChangeTransientSettings2ndLoadItemActive([In] bool vbIsActive, [In] uint ulID);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(72)]
        public virtual extern bool IsTransientSettings2ndLoadItemVisible([In] uint ulID);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(73)]
        public virtual extern void ChangeTransientSettings2ndLoadItemVisible([In] bool vbIsVisible, [In] uint ulID);

        /// <summary>
        /// ParameterSet has its own DispId 8 and is a separate getter from Parameters at DispId 6,
        /// so each returns the object the native side gives for that ID.
        /// </summary>
        [DispId(8)]
        public virtual extern object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(74)]
        public virtual extern void DetermineAutoResetPoints();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(75)]
        public virtual extern void DeleteAllResultSets();

        /// <summary>
        /// Result sets are removed by value, like manual resets, so the same rounding caution
        /// applies to resultSetValToRemove.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(76)]
        public virtual extern void DeleteResultSet([In] double resultSetValToRemove);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(77)]
        public virtual extern void AddResultSet([In] double resultSetValToAdd);

        /// <summary>
        /// Takes begin first and end second, matching DeleteManualResetsInRange.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(78)]
        public virtual extern void DeleteResultSetsInRange([In] double beginVal, [In] double endVal);

        [DispId(39)]
        public virtual extern object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(39)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// AddFigure and AddImage return their result as a dispatch object, in the same form as the
        /// Figures and Images getters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(79)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        [DispId(80)]
        public virtual extern object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(80)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(81)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// The tag members use the 10002 to 10006 range. get_Tag and set_Tag share 10006 as one
        /// indexed property, and the index is uint, so an int counter needs a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag and RemoveTag work by tag text, while get_Tag and set_Tag work by position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10003)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(10004)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// get_IsTagInUse is a getter with one argument and no setter, so it is called as a method
        /// with the tag text.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10005)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is read-only and typed uint. Comparing it against a uint counter when looping
        /// over get_Tag avoids mixing signed and unsigned values.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(10002)] get; }
    }
}
