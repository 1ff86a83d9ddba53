/*
 * Declares managed views of native COM interfaces for thickness, topology constraint, criterion
 * and objective, transient settings, tree grouping folder and tree root objects. No managed code
 * implements them; the runtime routes each call through the native object's vtable. A caller casts
 * a COM object it already holds to one of these types, which makes the runtime query for that
 * interface's GUID. It then reads values through getters that write into ref or out parameters and
 * changes them through setters that take plain values. No state is shared on the managed side, so
 * any call order comes from the native objects alone.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// The GUID must equal the native interface ID. Casting a COM object to this type queries for
    /// it, and an object lacking it fails the cast with InvalidCastException. Because the interface
    /// derives directly from IUnknown, the first declared method takes the slot right after
    /// QueryInterface, AddRef and Release. Each later method takes the next slot, so reordering,
    /// removing or inserting a member shifts every following call onto the wrong native function.
    /// </summary>
    [ComImport, Guid("e58d66ac-336b-499b-a1dd-9d58e01c2454"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSThickness
    {
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime leaves the body to the runtime's COM call stub.
        /// PreserveSig is not set, so the native HRESULT is hidden behind the void return and a
        /// failing one is thrown as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getComponentSelection(ref uint ComponentSelectionID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setComponentSelection(uint ComponentSelectionID);
        /// <summary>
        /// The flag is declared as sbyte, so it crosses as one signed byte. A bool in a COM
        /// interface would default to a two-byte VARIANT_BOOL, so switching types would change the
        /// native signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setSuppressedState(sbyte bIsSuppressed);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void updateAfterResume();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getCoordinateSystemSelection(ref uint idCoordSysttem);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setCoordinateSystemSelection(uint idCoordSysttem);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getNonlinearMaterialEffects(ref sbyte pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setNonlinearMaterialEffects(sbyte newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getThermalStrainCalculation(ref sbyte pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setThermalStrainCalculation(sbyte newVal);
        /// <summary>
        /// Both arguments are marshaled as IDispatch pointers, so each object passed must expose
        /// IDispatch; a managed object gets a COM-callable wrapper. [In] means nothing is copied
        /// back after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void changeStackupMaterialGUID([MarshalAs(UnmanagedType.IDispatch), In] object oldGUIDColl, [MarshalAs(UnmanagedType.IDispatch), In] object newGUIDColl);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getName([MarshalAs(UnmanagedType.BStr)] ref string ps);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setName([MarshalAs(UnmanagedType.BStr)] string s);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getSystem(ref int pUnitSystem);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setSystem(int unitSystem);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getThicknessNumberLayers(ref int pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getThicknessLayerInfoThicknessByIndex(int iIndexVal, ref double pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void putThicknessLayerInfoThicknessByIndex(int iIndexVal, double newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getThicknessLayerInfoAngleByIndex(int iIndexVal, ref double pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void putThicknessLayerInfoAngleByIndex(int iIndexVal, double newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getThicknessLayerInfoMaterialByIndex(int iIndexVal, [MarshalAs(UnmanagedType.BStr)] ref string pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void putThicknessLayerInfoMaterialByIndex(int iIndexVal, [MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getShellOffsetType(ref DSObjectTypes.DSShellOffsetType pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setShellOffsetType(DSObjectTypes.DSShellOffsetType pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMembraneOffset(ref double pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setMembraneOffset(double pVal);
    }

    /// <summary>
    /// Same binding rules as the thickness interface, under its own GUID. Slot order is fixed by
    /// declaration order.
    /// </summary>
    [ComImport, Guid("e6c871de-4e08-4770-bf2e-80a8663f0043"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSTopoConstraint
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getTopoConstraintType(ref DSObjectTypes.DSTopoConstraintType peTopoConstraintType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setTopoConstraintType(DSObjectTypes.DSTopoConstraintType peTopoConstraintType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getResponseConstraintType(ref DSObjectTypes.DSResponseConstraintType peResponseConstraintType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setResponseConstraintType(DSObjectTypes.DSResponseConstraintType peResponseConstraintType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getResponseConstraintPercentage(ref int piTopoConstraintPercentage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setResponseConstraintPercentage(int piTopoConstraintPercentage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getManuConstraintSubtype(ref DSObjectTypes.DSManufacturingConstraintSubtype peManuConstraintSubtype);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setManuConstraintSubtype(DSObjectTypes.DSManufacturingConstraintSubtype peManuConstraintSubtype);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMemberSizeMinimumControlledType(ref DSObjectTypes.DSManuMemberSizeControlledType pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setMemberSizeMinimumControlledType(DSObjectTypes.DSManuMemberSizeControlledType newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMemberMinSizeConstraint(ref double pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setMemberMinSizeConstraint(double newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMemberSizeMaximumControlledType(ref DSObjectTypes.DSManuMemberSizeControlledType pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setMemberSizeMaximumControlledType(DSObjectTypes.DSManuMemberSizeControlledType newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMemberMaxSizeConstraint(ref double pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setMemberMaxSizeConstraint(double newVal);
        /// <summary>
        /// isSuppressed recurs in several interfaces with the same signature, but each copy is a
        /// separate slot in its own vtable. It must be called through the interface the object was
        /// cast to.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getAnsBC([MarshalAs(UnmanagedType.IDispatch)] ref object pAnsBC);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getDisplacementGeometryDefineBy(ref DSObjectTypes.DSGeometryDefineByType peGeometryDefineBy);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setDisplacementGeometryDefineBy(DSObjectTypes.DSGeometryDefineByType eGeometryDefineBy);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getEnvironmentSelection(ref int pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setEnvironmentSelection(int newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getComponentSelection(ref uint pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setComponentSelection(uint newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getResponseConstraintPercentageMinimum(ref int piPercentageMinimum);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setResponseConstraintPercentageMinimum(int iPercentageMinimum);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getResponseConstraintPercentageMaximum(ref int piPercentageMaximum);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setResponseConstraintPercentageMaximum(int iPercentageMaximum);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getOptimizationRegionSelection(ref uint pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setOptimizationRegionSelection(uint newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getReactionForceCriteria(ref DSObjectTypes.DSTopoOptReactionForceCriteria pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setReactionForceCriteria(DSObjectTypes.DSTopoOptReactionForceCriteria newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getOverhangAngle(ref double pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setOverhangAngle(double newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void hasNegativeValuesForRF(ref bool vbVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getElementsAttached([MarshalAs(UnmanagedType.Interface)] ref AnsCoreObjects.IAnsIntColl scopedRefColl);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getOffset(ref double pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setOffset(double iVal);
    }

    /// <summary>
    /// Only a setter for the value is exposed, with no matching getter. The suppressed flag uses
    /// the same sbyte convention as the thickness interface.
    /// </summary>
    [ComImport, Guid("8e2d4fbc-6832-4d3b-88ae-55ac1db94220"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSTopoCriterion
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setValue(double pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setSuppressedState(sbyte bIsSuppressed);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isSuppressed(ref sbyte pbIsSuppressed);
    }

    /// <summary>
    /// Two parallel accessor sets appear: scalar ones with the _Legacy suffix, and indexed ones
    /// taking an int index. getNumLoadCases writes a count into its argument, and the indexed
    /// accessors receive no managed bounds check against it.
    /// </summary>
    [ComImport, Guid("55174125-c524-43ea-bb0f-821b003fe1c2"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSTopoObjective
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getResponseType_Legacy(ref DSObjectTypes.DSTopoObjectiveResponseType pResponseType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setResponseType_Legacy(DSObjectTypes.DSTopoObjectiveResponseType pResponseType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getGoal_Legacy(ref DSObjectTypes.DSTopoObjectiveGoal pGoal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setGoal_Legacy(DSObjectTypes.DSTopoObjectiveGoal pGoal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getNumLoadCases(ref int iNum);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getFormulation_Legacy(ref DSObjectTypes.DSTopoObjectiveFormulation pFormulation);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMultipleResponseType(int index, ref DSObjectTypes.DSTopoObjectiveResponseType pResponseType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setMultipleResponseType(int index, DSObjectTypes.DSTopoObjectiveResponseType eResponseType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMultipleFormulation(int index, ref DSObjectTypes.DSTopoObjectiveFormulation pFormulation);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setMultipleFormulation(int index, DSObjectTypes.DSTopoObjectiveFormulation eFormulation);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMultipleGoal(int index, ref DSObjectTypes.DSTopoObjectiveGoal pGoal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setMultipleGoal(int index, DSObjectTypes.DSTopoObjectiveGoal eGoal);
        /// <summary>
        /// The parameters are named like goals but typed sbyte, not DSTopoObjectiveGoal. They cross
        /// as one signed byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getNormalizedSum(ref sbyte pGoal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setNormalizedSum(sbyte eGoal);
    }

    /// <summary>
    /// A single method returns a settings object as an IDispatch pointer. Callers reach its members
    /// by late binding or by casting the wrapper to another imported interface.
    /// </summary>
    [ComImport, Guid("467af4ee-cb6c-46aa-8e59-e054b611ae52"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSTransientMechanicalSettings
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getTransientMechanicalSettings([MarshalAs(UnmanagedType.IDispatch)] ref object pDisp);
    }

    /// <summary>
    /// Mirrors the mechanical settings interface under a different GUID. Its one method likewise
    /// returns an IDispatch-marshaled object through a ref argument.
    /// </summary>
    [ComImport, Guid("48de4ec7-3a9d-4087-8edb-ed99e35c0d3f"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSTransientThermalSettings
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getTransientThermalSettings([MarshalAs(UnmanagedType.IDispatch)] ref object pDisp);
    }

    /// <summary>
    /// Objects are identified by uint IDs here, matching the ID type used by the tree root
    /// interface.
    /// </summary>
    [ComImport, Guid("2410167d-537d-40f0-94db-fdef53e3b904"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSTreeGroupingFolder
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isObjectInGroup(uint id, ref bool vbVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getChildIdList([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper dsidList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isSuppressed(ref sbyte pbIsSuppressed);
    }

    /// <summary>
    /// Mixes methods that report through ref or out parameters with methods that return a value
    /// directly. Several operations come as a can-check paired with the action itself: delete,
    /// copy, paste, cut and move.
    /// </summary>
    [ComImport, Guid("90e53415-c6f7-4774-aa0b-054052bd9fe2"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSTreeRoot
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void preConfigureBranch();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void canParent(uint childId, uint parentId, ref bool pVal);
        /// <summary>
        /// With PreserveSig off, the bool return is the native method's final retval parameter,
        /// marshaled as VARIANT_BOOL. A failing HRESULT throws instead of returning false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool canDelete([In] uint objId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void canDeleteItems([MarshalAs(UnmanagedType.IUnknown)] object pObjectListUnk, ref bool pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void deleteItems([MarshalAs(UnmanagedType.IUnknown)] object pObjectListUnk);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void canCopyItems([MarshalAs(UnmanagedType.IUnknown)] object pObjectListUnk, ref bool pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void copySelectedItems();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void canPasteItems(uint targetID, [MarshalAs(UnmanagedType.IUnknown)] object pObjectListUnk, ref bool pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void pasteItems(uint targetID, [MarshalAs(UnmanagedType.IUnknown)] object pObjectListUnk);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void canCutItems([MarshalAs(UnmanagedType.IUnknown)] object pObjectListUnk, ref bool pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void cutSelectedItems();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void canMoveItems(uint targetID, [MarshalAs(UnmanagedType.IUnknown)] object pObjectListUnk, ref bool pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void moveItems(uint targetID, [MarshalAs(UnmanagedType.IUnknown)] object pObjectListUnk);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getClipboardOption(ref DSObjectTypes.DSClipboardOption pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMultiSelectData(out int pCount, out uint pFirstId, out uint pLastId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isItemSelected([In] uint itemId, out bool pSel);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getSelectedCount(out uint pCount);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void recursiveCleanDSDB([In] uint startId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool allowDeleteDuringSolve([In] uint objId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void cloakObject([In] uint id);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void nameModelsUniquely();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void purgeAllAttachments();
        /// <summary>
        /// The stream crosses as IUnknown with [In], so the caller keeps ownership of its
        /// reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void serializeObject([In] uint id, [In, MarshalAs(UnmanagedType.IUnknown)] object stream);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint unserializeObject([In] uint id, [In, MarshalAs(UnmanagedType.IUnknown)] object stream);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getItemsUsingCoordinateSystem(uint dsId, [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getDeletingDescendants(out bool vbDeletingDescendants);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool canKeepObjectDeleteChildren([In] uint objId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void signalUserTransaction([In] bool vbEnd);
    }
}
