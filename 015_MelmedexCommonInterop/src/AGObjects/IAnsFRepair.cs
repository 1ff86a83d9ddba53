/*
 * Declares the managed view of a dual COM interface whose implementation lives in a COM object
 * outside this assembly, so the runtime forwards every call to that native object and there is no
 * C# body. Each property accessor and method takes a vtable slot in declaration order and also
 * carries a DispId for late-bound IDispatch callers. Values cross the boundary through the
 * marshalling attributes: strings as BSTR, object parameters as VARIANT, and returned objects as
 * COM interface pointers. No state is kept on the managed side, so every read and write goes to
 * the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AGObjects
{
    /// <summary>
    /// ComImport with this Guid means a cast of a runtime callable wrapper to IAnsFRepair succeeds
    /// only if the COM object answers QueryInterface for this IID. Early-bound calls go through the
    /// vtable, so inserting, removing or reordering members shifts the slots and sends calls to the
    /// wrong native entry. New members must go at the end and match the native layout. No member
    /// uses PreserveSig, so a failing HRESULT surfaces as an exception thrown by the runtime, not
    /// as a return value.
    /// </summary>
    [ComImport]
    [Guid("47A03B5A-CD00-4521-BF8A-20DDE5BA0DEF")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFRepair
    {
        /// <summary>
        /// On both get and set the BStr marshalling converts between a managed string and a COM
        /// BSTR, and a null string is passed as a null BSTR.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// This property has only a getter, as do NumChildren, NumBodies, NumFaults and
        /// RepairBodySelection. Code that assigns any of them fails to compile, so these values
        /// change only inside the COM object.
        /// </summary>
        [DispId(2)]
        Melmedex.Common.Interop.agmTypes.ansFeatureState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        int NumChildren { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        /// <summary>
        /// An enum-typed property is marshalled as its underlying integer, so a value cast from an
        /// undefined number in managed code still reaches the COM object without a check.
        /// </summary>
        [DispId(4)]
        Melmedex.Common.Interop.agmTypes.ansRepairToolsType ToolName { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][param: In] set; }
        [DispId(6)]
        int NumBodies { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }
        /// <summary>
        /// Each Min/Max pair here and below is set through two independent setters. Nothing on the
        /// managed side checks that the minimum stays at or below the maximum, or that a value is
        /// finite, so any such rule is left to the COM object.
        /// </summary>
        [DispId(7)]
        double MinSliverWidthLimit { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)][param: In] set; }
        [DispId(8)]
        double MaxSliverWidthLimit { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)][param: In] set; }
        [DispId(9)]
        double MinSpikeWidthLimit { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)][param: In] set; }
        [DispId(10)]
        double MaxSpikeWidthLimit { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)][param: In] set; }
        [DispId(11)]
        double MinHoleSizeLimit { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)][param: In] set; }
        [DispId(12)]
        double MaxHoleSizeLimit { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)][param: In] set; }
        [DispId(13)]
        double MinEdgeLengthLimit { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)][param: In] set; }
        [DispId(14)]
        double MaxEdgeLengthLimit { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)][param: In] set; }
        [DispId(15)]
        double MinFaceAreaLimit { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(15)][param: In] set; }
        [DispId(16)]
        double MaxFaceAreaLimit { [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(16)][param: In] set; }
        [DispId(17)]
        int NumFaults { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] get; }
        /// <summary>
        /// Typed as int rather than global::Melmedex.Common.Interop.agmTypes.melvirenYN, unlike Find and the other switches, so values pass
        /// through unchecked on the managed side.
        /// </summary>
        [DispId(18)]
        int ShowFaults { [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(18)][param: In] set; }
        /// <summary>
        /// global::Melmedex.Common.Interop.agmTypes.melvirenYN switches carry yes/no as an enum value of the interop type, not a managed bool.
        /// </summary>
        [DispId(19)]
        Melmedex.Common.Interop.agmTypes.melvirenYN Find { [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(19)][param: In] set; }
        [DispId(20)]
        double MinSeamWidthLimit { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(20)][param: In] set; }
        [DispId(21)]
        double MaxSeamWidthLimit { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(21)][param: In] set; }
        [DispId(22)]
        double MinSharpAngleLimit { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(22)][param: In] set; }
        [DispId(23)]
        double MaxSharpAngleLimit { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(23)][param: In] set; }
        [DispId(24)]
        Melmedex.Common.Interop.agmTypes.BodyFilterOption BodiesToSearch { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(24)][param: In] set; }
        [DispId(25)]
        Melmedex.Common.Interop.agmTypes.melvirenYN ProcessEdgeJoint { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(25)][param: In] set; }
        [DispId(26)]
        Melmedex.Common.Interop.agmTypes.melvirenYN UpdateFaultAtGeneration { [MethodImpl(MethodImplOptions.InternalCall), DispId(26)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(26)][param: In] set; }
        [DispId(27)]
        Melmedex.Common.Interop.agmTypes.melvirenYN Preserve { [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(27)][param: In] set; }
        /// <summary>
        /// Faultslimit, RepairBodyType and RepairBodyLimitsDefType are plain ints with no enum
        /// type, so any integer can be written and nothing on the managed side limits the range.
        /// </summary>
        [DispId(28)]
        int Faultslimit { [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(28)][param: In] set; }
        [DispId(29)]
        int RepairBodyType { [MethodImpl(MethodImplOptions.InternalCall), DispId(29)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(29)][param: In] set; }
        [DispId(30)]
        int RepairBodyLimitsDefType { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(30)][param: In] set; }
        [DispId(31)]
        int RepairBodySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(31)] get; }
        [DispId(32)]
        double MinBodyLimit { [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32)][param: In] set; }
        [DispId(33)]
        double MaxBodyLimit { [MethodImpl(MethodImplOptions.InternalCall), DispId(33)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(33)][param: In] set; }
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
        int IsGenerated();
        /// <summary>
        /// Methods start at DispId 101. Most of them return int rather than bool, and the interface
        /// gives no meaning to particular values, so callers must compare the raw numbers and not
        /// treat the result as a managed bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
        int FeatureType();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(103)]
        int ModelState();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(104)]
        int isDeleteable();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(105)]
        int isSuppressible();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(106)]
        int isSuppressed();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(107)]
        int getChange();
        /// <summary>
        /// setChange and getChange pass a plain int each way, and this interface does not enforce
        /// any link between the two calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(108)]
        void setChange([In] int change);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(109)]
        int IsActive();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
        int isEditable();
        /// <summary>
        /// propname is passed as a pointer to a BSTR. Because only In is set, the marshaller does
        /// not copy any change the COM object makes back into the caller's variable, and the caller
        /// must pass a variable, not a literal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(111)]
        int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(112)]
        int isCheckable([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(113)]
        int probGeomPresent();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(114)][return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();
        /// <summary>
        /// Child returns an IDispatch pointer as object, so the caller must cast it to a known
        /// interface or use late binding. The index is passed on without a managed range check
        /// against NumChildren.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(115)][return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In] int index);
        /// <summary>
        /// Unlike Child, the result arrives already typed as IAnsFaultCollection, so no cast is
        /// needed. The index is again passed on unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(116)][return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AGObjects.IAnsFaultCollection GetFaultCollection([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(117)]
        void highlightItem([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(118)]
        void ProcessContextMenuSelection([In] int numSelected);
        /// <summary>
        /// groupName is marshalled as a VARIANT built from the runtime type of the object: a string
        /// becomes a BSTR variant, an int becomes VT_I4 and null becomes VT_EMPTY. ExpandGroup's
        /// groupTag follows the same rule.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(119)]
        int SetGroupIndex([In, MarshalAs(UnmanagedType.Struct)] object groupName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(120)]
        int GetGroupIndex();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(121)]
        int isEdit();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(122)]
        void ExpandGroup([In, MarshalAs(UnmanagedType.Struct)] object groupTag, [In] int state);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(123)]
        int GetGroupGenerateStatus();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(124)]
        void createNewGroup();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(125)]
        void recoverBodyDisplayState();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(126)]
        int BodyStateChanged();
        /// <summary>
        /// updateFaultStatus only pushes an int into the COM object and returns nothing, so any
        /// resulting fault state has to be read back through NumFaults or GetFaultCollection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(127)]
        void updateFaultStatus([In] int state);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(128)]
        void isValidSelection();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(129)]
        int previousDisplayMode();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(130)]
        void setAutomaticValue();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(131)]
        void setBodyDisplayState();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(132)]
        void PutBodiesFromSelection();
        /// <summary>
        /// Optional with DefaultParameterValue(0) lets C# callers omit reset, in which case the
        /// compiler passes 0. The COM side receives it like any other int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(133)]
        void DisplayPreviewCircle([In, Optional, DefaultParameterValue(0)] int reset);
        /// <summary>
        /// ComputeRepairBodyLimits and PutLimitsBodySelections take no arguments and return
        /// nothing, so they work only on the COM object's own state, and any effect must be read
        /// back through the properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(134)]
        void ComputeRepairBodyLimits();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(135)]
        void PutLimitsBodySelections();
    }
}
