/*
 * Declares a COM interface that managed code uses to reach an external solution-information tool
 * object through a runtime-callable wrapper, with no managed implementation of its own. Each
 * member carries a DispId so late-bound IDispatch callers can find it by number, while early-bound
 * callers go through vtable slots that follow the declaration order. Properties are plain values,
 * BSTR strings, enums or IDispatch objects. Most IDispatch results are child objects or
 * collections that callers must cast or late-bind. Tag handling uses explicit accessor methods
 * that share one DispId, because C# cannot declare an indexed property.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using Melmedex.Common.Interop.DSObjectTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must match the interface ID the COM object answers to in QueryInterface, or casting
    /// the wrapper to this interface fails. InterfaceIsDual exposes both IDispatch and vtable
    /// binding, so the order of members below is part of the binary contract. Reordering, inserting
    /// or removing a member shifts every later vtable slot even when the DispIds stay the same.
    /// </summary>
    [ComImport, Guid("80C8BD98-21CE-4495-B216-C94C84569457")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSSolutionInfoToolAuto
    {
        /// <summary>
        /// Strings cross the boundary as BSTRs. The getter's return and the setter's value both use
        /// BStr marshaling, so the marshaler allocates and frees the native string on each call.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// ID and Class have only getters, so the interface gives no way to write them. Both come
        /// back as 32-bit signed integers.
        /// </summary>
        [DispId(2)]
        int ID
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(3)]
        int Class
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Parent and Children are typed as object and marshaled as IDispatch. The caller receives
        /// a COM wrapper with no static type here, and must cast it to a known interface or use
        /// late binding.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(5)]
        object Children
        {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// State takes DispId 7 but sits before Parameters (DispId 6). Declaration order, not
        /// DispId order, fixes the vtable layout, so this sequence must be kept as it stands.
        /// </summary>
        [DispId(7)]
        eObjectState State
        {
            [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(6)]
        object Parameters
        {
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(12)]
        object Comments
        {
            [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(13)]
        object Figures
        {
            [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Enum-typed properties marshal as the enum's underlying integer. A value the native side
        /// returns outside the defined members still arrives as that raw number, cast to the enum.
        /// </summary>
        [DispId(15)]
        DSSolutionOutputType SolutionOutputType
        {
            [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        /// <summary>
        /// AddFigure, AddComment and AddImage take no arguments and return the new object as an
        /// IDispatch wrapper, which the caller must cast before use.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        /// <summary>
        /// Passes a selection-manager object as IDispatch and a 32-bit unsigned result-type code,
        /// and returns the created object as IDispatch. The shown code gives no meaning to the
        /// resType values.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddResult([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint resType);
        /// <summary>
        /// DispIds from 0x10 onward are written in hex, so 0x10 is 16 and follows 15 above. Hex and
        /// decimal forms elsewhere, such as 20 and 0x14, denote the same number.
        /// </summary>
        [DispId(0x10)]
        int NumNRResiduals
        {
            [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(0x11)]
        object Results
        {
            [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Takes no arguments and returns nothing, so a caller learns only through a COM exception,
        /// raised from a failing HRESULT, whether the call worked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        void Refresh();
        /// <summary>
        /// UpdateInterval and DisplayPoints are doubles, passed as 8-byte floating-point values
        /// with no conversion.
        /// </summary>
        [DispId(0x13)]
        double UpdateInterval
        {
            [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(20)]
        object ResultCharts
        {
            [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// bool members on this COM interface marshal by default as VARIANT_BOOL, where true is -1.
        /// No MarshalAs override appears on them.
        /// </summary>
        [DispId(0x15)]
        bool CalculateAllContactTrackers
        {
            [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(8)]
        object ParameterSet
        {
            [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(0x16)]
        double DisplayPoints
        {
            [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(0x17)]
        object Images
        {
            [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        [DispId(0x19)]
        bool SolutionInfoToolDisplayFilterDuringSolve
        {
            [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        /// <summary>
        /// The file name is sent as a BSTR. Any error the native side reports while importing
        /// surfaces as a COM exception, not as a return value.
        /// </summary>
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)]
        void ImportResultTrackersFromFile([In, MarshalAs(UnmanagedType.BStr)] string bsFileName);
        [DispId(0x1b)]
        int FEConnectionStepSelect
        {
            [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(0x1c)]
        int FEConnectionStepNumber
        {
            [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        /// <summary>
        /// The FEConnection properties are independent read-write values, each on its own DispId
        /// from 0x1b to 0x24. The interface enforces no link between them, such as between a step
        /// selector and a step number.
        /// </summary>
        [DispId(0x1d)]
        DSFEConnectionDisplayOption FEConnectionDisplayOpt
        {
            [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(30)]
        DSFEConnectionColorOption FEConnectionColorOpt
        {
            [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(0x1f)]
        int FEConnectionLineColor
        {
            [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(0x20)]
        bool FEConnectionResultShow
        {
            [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(0x21)]
        int FEConnectionLineThick
        {
            [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(0x23)]
        DSFEConnectionDisplayType FEConnectionDisplayType
        {
            [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(0x24)]
        int FEConnectionComponentSelection
        {
            [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Attribute order on an accessor does not matter. Only the DispId and MethodImpl
            // values count, so this setter binds the same way as the others.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
            [param: In]
            set;
        }
        /// <summary>
        /// get_Tag and set_Tag share DispId 0x2716. To IDispatch callers they form one property
        /// with a uint index argument, while C# callers must invoke the two methods directly.
        /// </summary>
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        /// <summary>
        /// The index comes first and the new value second. This matches the parameter order an
        /// IDispatch property put uses for the same DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse identify a tag by its string value, not by index.
        /// What happens with a duplicate or a missing tag depends on the native object.
        /// </summary>
        [DispId(0x2713), MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2714)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// Named as a getter but declared as a method, so C# callers pass the tag string as an
        /// argument. It returns the native VARIANT_BOOL as a bool.
        /// </summary>
        [DispId(0x2715), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        /// <summary>
        /// TagCount is unsigned. When used as a loop bound with get_Tag's uint index, it needs no
        /// sign conversion.
        /// </summary>
        [DispId(0x2712)]
        uint TagCount
        {
            [DispId(0x2712), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(0x25)]
        DSPFactorResultType PFactorResultType
        {
            [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        /// <summary>
        /// Declared as uint rather than bool or an enum, so callers pass raw numeric codes that the
        /// shown code does not define.
        /// </summary>
        [DispId(0x26)]
        uint IdentifyElementViolations
        {
            [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        /// <summary>
        /// The signature matches AddResult, a selection manager plus a uint type code, but it is
        /// reached through DispId 0x27 and its own vtable slot. The two are not interchangeable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddPlotTrackerResult([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint resType);
        /// <summary>
        /// These selection properties run 0x2e, 0x2c, 0x2b, 0x29, 0x2a, 0x2d in declaration order.
        /// The DispIds are deliberately non-sequential, so keep the vtable order as written.
        /// </summary>
        [DispId(0x2e)]
        int EnvironmentSelection
        {
            [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(0x2c)]
        uint ResponseConstraintSelection
        {
            [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)]
            [param: In]
            set;
        }
        /// <summary>
        /// Both the mode number and the sequence number are signed 32-bit ints. The sequence
        /// selection mode enum sits between them in the layout.
        /// </summary>
        [DispId(0x2b)]
        int TopoOptResponseModeNumber
        {
            [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(0x29)]
        DSSolInfoToolResponseSeqSelectionMode TopoOptResponseSequenceSelectionMode
        {
            [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(0x2a)]
        int TopoOptResponseSequenceNumber
        {
            [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)]
            [param: In]
            set;
        }
        [DispId(0x2d)]
        DSComponentSelection ConstraintComponentSelection
        {
            [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
            [param: In]
            set;
        }
        /// <summary>
        /// ShowMomentResiduals and ShowHeatResiduals are the last two vtable slots. Any new member
        /// added to match a newer native interface must go after them.
        /// </summary>
        [DispId(0x2f)]
        bool ShowMomentResiduals
        {
            [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(0x30)]
        bool ShowHeatResiduals
        {
            [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
}
