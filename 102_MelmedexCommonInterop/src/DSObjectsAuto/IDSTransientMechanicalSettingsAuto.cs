/*
 * Declares a dual COM interface that .NET code uses to read and change transient mechanical
 * settings held by a COM object: timing, step counts, step resets, result sets, damping, HTML page
 * flags, load items, comments, figures and images. Because the interface is ComImport and dual,
 * calls go through vtable slots taken in the order members are declared here, while the DispId
 * values serve late-bound IDispatch callers. Indexed values are exposed as get_/set_ method pairs
 * sharing one DispId, and object-valued members return raw IDispatch pointers as object.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must equal the IID of the interface on the COM side, or the cast from the runtime
    /// callable wrapper fails with an InvalidCastException. InterfaceIsDual lets the same members
    /// be reached both by vtable and by IDispatch.
    /// </summary>
    [Guid("1b14e1c6-d04d-4bf8-bb51-df36eef6f209"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSTransientMechanicalSettingsAuto
    {
        /// <summary>
        /// The string crosses the boundary as a BSTR in both directions, so the getter and setter
        /// share DispId 1 as one property.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        /// <summary>
        /// Returned as a bare IDispatch, so callers must cast it to a known interface or use late
        /// binding to reach its members.
        /// </summary>
        [DispId(4)]
        object Parent { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        object Children { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(6)]
        object Parameters { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        [DispId(10)]
        object Comments { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// EndTime is read-write, unlike the TransientEndTime property further down, which has only
        /// a getter.
        /// </summary>
        [DispId(11)]
        double EndTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(12)]
        Melmedex.Common.Interop.DSObjectTypes.DSAutoTimeSteppingType UseAutoTimeStepping { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(13)]
        Melmedex.Common.Interop.DSObjectTypes.DSTimeStepDefineByType TimeStepDefineby { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// The step-count properties are unsigned, so a negative value cannot be passed; a caller
        /// holding an int must convert it first.
        /// </summary>
        [DispId(14)]
        uint InitialSteps { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(15)]
        uint MinimumSteps { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x10)]
        uint MaximumSteps { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] get; [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x11)]
        uint NumberOfSteps { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] get; [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x12)]
        double InitialTimeStep { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] get; [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x13)]
        double MinimumTimeStep { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] get; [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(20)]
        double MaximumTimeStep { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x15)]
        double TimeStep { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x16)]
        uint NumManualStepResets { [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [param: In] set; }

        /// <summary>
        /// C# cannot declare an indexed property on an interface, so the COM property with DispId
        /// 0x17 is split into this getter and the setter below. The index is a signed int while the
        /// count properties are uint, so a loop bound taken from a count needs a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        double get_ManualStepReset([In] int index);
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)]
        void set_ManualStepReset([In] int index, [In] double newVal);

        [DispId(0x18)]
        uint NumResultSets { [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] [param: In] set; }

        /// <summary>
        /// MarshalAs Struct makes the value a VARIANT, so the object received here, or passed to
        /// set_ResultSet, carries whatever runtime type the VARIANT holds and must be type-checked
        /// before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        object get_ResultSet([In] int index);
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)]
        void set_ResultSet([In] int index, [In, MarshalAs(UnmanagedType.Struct)] object newVal);

        [DispId(0x1a)]
        Melmedex.Common.Interop.DSObjectTypes.DSResultSetsType ResultSetsCriteria { [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] [param: In] set; }

        /// <summary>
        /// Unlike the other criteria members, this one is a plain int rather than an enum, so no
        /// enum type limits the values it accepts.
        /// </summary>
        [DispId(0x1b)]
        int AutomaticStepResetCriteria { [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] [param: In] set; }

        /// <summary>
        /// DispIds here jump from 0x1b to 60 and back to 0x25; only declaration order sets the
        /// vtable slot, so members must not be reordered or inserted in the middle even where the
        /// DispIds look out of sequence.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        /// <summary>
        /// In COM interfaces a bool is marshaled as VARIANT_BOOL by default, so the result comes
        /// back as a 16-bit true or false value converted to a C# bool.
        /// </summary>
        [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsTransientSettingsLoadItemActive([In] uint ulID);
        /// <summary>
        /// The flag comes first and the ID second; the same order is used by the other Change
        /// methods for visibility and for the second load items.
        /// </summary>
        [DispId(0x3e), MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeTransientSettingsLoadItemActive([In] bool vbIsActive, [In] uint ulID);
        [DispId(0x25)]
        double ConstantDampingValue { [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)] [param: In] set; }

        [DispId(0x26)]
        Melmedex.Common.Interop.DSObjectTypes.DSBetaDampingType BetaDampingDefineBy { [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(40)]
        double BetaDampingFrequency { [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] get; [DispId(40), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x29)]
        double BetaDampingMeasure { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)] get; [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x27)]
        double BetaDampingBeta { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)] [param: In] set; }

        [DispId(0x2a)]
        double NumericalDampingValue { [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)] [param: In] set; }

        /// <summary>
        /// The count is read-only here even though set_AutoStepReset below writes individual
        /// entries, so the number of entries cannot be changed through this interface.
        /// </summary>
        [DispId(0x1c)]
        uint NumAutoStepResets { [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
        double get_AutoStepReset([In] int index);
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
        void set_AutoStepReset([In] int index, [In] double newVal);

        [DispId(30)]
        bool HTMLPageChartLegendVisible { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; [DispId(30), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1f)]
        bool HTMLPageDeltaTLegendVisible { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] [param: In] set; }

        [DispId(0x20)]
        bool HTMLPageTabularDataVisible { [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)] [param: In] set; }

        [DispId(0x21)]
        bool HTMLPageCurveTypeColVisible { [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)]
        bool IsTransientSettingsLoadItemVisible([In] uint ulID);
        [DispId(0x40), MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeTransientSettingsLoadItemVisible([In] bool vbIsVisible, [In] uint ulID);
        /// <summary>
        /// The valid step resets are exposed read-only: a count, a value getter with DispId 0x23
        /// and a type getter with DispId 0x24, each read by the same index.
        /// </summary>
        [DispId(0x22)]
        uint NumValidStepResets { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)]
        double get_ValidStepReset([In] int index);
        [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.DSObjectTypes.DSSolutionSettingsResetType get_ValidStepResetType([In] int index);
        /// <summary>
        /// The manual-reset editing methods take reset values as doubles, not indexes, so callers
        /// pass the value itself rather than its position.
        /// </summary>
        [DispId(0x41), MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteAllManualResets();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x42)]
        void DeleteManualReset([In] double resetValToRemove);
        [System.Runtime.InteropServices.DispId(0x43), MethodImpl(MethodImplOptions.InternalCall)]
        void AddManualReset([In] double resetValToAdd);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)]
        void DeleteManualResetsInRange([In] double beginVal, [In] double endVal);
        /// <summary>
        /// Takes no arguments and returns nothing, so any effect is visible only through later
        /// reads of the other members.
        /// </summary>
        [DispId(0x45), MethodImpl(MethodImplOptions.InternalCall)]
        void UnlockData();
        [DispId(70), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsTransientSettings2ndLoadItemActive([In] uint ulID);
        [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeTransientSettings2ndLoadItemActive([In] bool vbIsActive, [In] uint ulID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x48)]
        bool IsTransientSettings2ndLoadItemVisible([In] uint ulID);
        [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeTransientSettings2ndLoadItemVisible([In] bool vbIsVisible, [In] uint ulID);
        /// <summary>
        /// ParameterSet has DispId 8 but sits near the end; moving it next to Parameters would
        /// shift every later vtable slot and break early-bound calls.
        /// </summary>
        [DispId(8)]
        object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x4a), MethodImpl(MethodImplOptions.InternalCall)]
        void DetermineAutoResetPoints();
        /// <summary>
        /// The result-set editing methods mirror the manual-reset ones, taking double values and a
        /// begin and end value for the range form.
        /// </summary>
        [DispId(0x4b), MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteAllResultSets();
        [DispId(0x4c), MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteResultSet([In] double resultSetValToRemove);
        [DispId(0x4d), MethodImpl(MethodImplOptions.InternalCall)]
        void AddResultSet([In] double resultSetValToAdd);
        [DispId(0x4e), MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteResultSetsInRange([In] double beginVal, [In] double endVal);
        [DispId(0x2b)]
        object Figures { [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The added object comes back as an IDispatch pointer, just as AddComment and AddImage
        /// return theirs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x4f), MethodImpl(MethodImplOptions.InternalCall)]
        object AddFigure();
        [DispId(0x2c)]
        object Images { [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(80)]
        object AddImage();
        /// <summary>
        /// Read-only, with DispId 0x2d distinct from EndTime's DispId 11, so the two are separate
        /// properties on the COM side.
        /// </summary>
        [DispId(0x2d)]
        double TransientEndTime { [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The damping type is an enum passed by value, and its getter and setter share DispId
        /// 0x2e, so late-bound callers see one read-write property.
        /// </summary>
        [DispId(0x2e)]
        Melmedex.Common.Interop.DSObjectTypes.DSTransientDampingType NumericalDampingType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)] [param: In] set; }
    }
}
