/*
 * Declares the COM vtable contract through which managed code reads and changes a condensed part's
 * settings on a COM object identified by the Guid below. Most settings come as get/set pairs.
 * Getters fill a caller-owned ref or out variable, and setters take the new value by value. Two
 * calls return a collection or a string directly. The interface is IUnknown-based, so calls bind
 * by slot order: the declared order of the methods, not their names, decides which entry each call
 * reaches, and reordering or removing members breaks calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
  /// <summary>
  /// The Guid is the interface ID used when a COM object is cast to this interface; if it does not
  /// match, the cast fails with InvalidCastException.
  /// </summary>
  [Guid("f9485c4e-b5b6-4852-8fc9-566d704e8cc0")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IDSCondensedPart
  {
    /// <summary>
    /// No method here uses PreserveSig, so a failing HRESULT becomes a thrown exception. Each ref
    /// getter needs an initialized variable from the caller, and the call may overwrite it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getGeometryDefineBy(ref DSGeometryDefineByType pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getPhysics(ref DSCondensedPartPhysics pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setPhysics(DSCondensedPartPhysics newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getReductionMethod(ref DSCondensedPartReductionMethod pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setReductionMethod(DSCondensedPartReductionMethod newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getReferenceTemperature(ref double pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setReferenceTemperature(double newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getNumberOfModes(ref int pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setNumberOfModes(int newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getInterfaceMethod(ref DSCondensedPartInterfaceMethod pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setInterfaceMethod(DSCondensedPartInterfaceMethod newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMinFrequency(ref double pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setMinFrequency(double newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMaxFrequency(ref double pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setMaxFrequency(double newVal);

    /// <summary>
    /// This flag travels as a one-byte sbyte rather than bool, as do the flags of
    /// getRemoteFileRefActive and getMDOFReducedBySolver, so changing the parameter type would
    /// change the native signature.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void isSuppressed(ref sbyte pbIsSuppressed);

    /// <summary>
    /// The settings come back through a ref object marshaled as IDispatch, so the caller receives a
    /// late-bound COM reference rather than a typed interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSolutionSettings([MarshalAs(UnmanagedType.IDispatch)] ref object pDisp);

    /// <summary>
    /// The uint goes in by value, and the sbyte ref carries a one-byte flag back to the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void addInterfaceSelection(uint newVal, ref sbyte pbAddedNewInterface);

    /// <summary>
    /// The method returns nothing and takes the list wrapper by value, so any output from this call
    /// can only arrive through the caller-supplied list object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getInteriorConnections([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper ppVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSolverUnitsControl(ref DSAnalysisSettingsSolverUnitsControlType pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setSolverUnitsControl(DSAnalysisSettingsSolverUnitsControlType newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSelectedSolverUnitSystem(ref int pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setSelectedSolverUnitSystem(int newVal);

    /// <summary>
    /// This bool uses the default COM bool marshaling, unlike the sbyte flags elsewhere in this
    /// interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void refreshSelectedSolverUnits(bool vbIgnoreSolveState);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void updateAfterResume();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getPointMassTreatment(ref DSCondensedPartPointMassTreatment pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setPointMassTreatment(DSCondensedPartPointMassTreatment newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getComponentSelection(ref uint pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setComponentSelection(uint newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void validateBeforeGenOrUse();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getFutureExpansion(ref DSYesNoPControlled pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setFutureExpansion(DSYesNoPControlled newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getStoreBasisResults(ref DSYesNoPControlled pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setStoreBasisResults(DSYesNoPControlled newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getGenerateDampingMatrix(ref DSYesNoPControlled pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setGenerateDampingMatrix(DSYesNoPControlled newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getCMSAttachementMethod(ref DSCondensedPartCMSAttachementMethod pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setCMSAttachementMethod(DSCondensedPartCMSAttachementMethod newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getRemoteFileRefActive(ref sbyte pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setRemoteFileRefActive(sbyte newVal);

    /// <summary>
    /// Unlike the ref getters, this returns the collection directly for the given uint id; the
    /// setter below takes the same id plus a collection.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    AnsCoreObjects.IAnsIntColl getInterfaceTrimmedMDOFInfo([In] uint id);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setInterfaceTrimmedMDOFInfo([In] uint id, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsIntColl piVals);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setNumMasterNodesGenPass(int newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void updateNumMasterNodes();

    /// <summary>
    /// This uses out rather than ref, so the caller need not initialize the variable before the
    /// call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getGeneratedProtoId(out uint pGeneratedProtoId);

    /// <summary>
    /// Both arrays are [Out] out parameters, so the call supplies new shared-array references that
    /// replace whatever the caller's variables held.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getImportedCondensedPartElementsInfo([MarshalAs(UnmanagedType.Interface)] [Out] out AnsSharedArrays.ISharedIntArray ppElementTypes, [MarshalAs(UnmanagedType.Interface)] [Out] out AnsSharedArrays.ISharedIntArray ppElementConnectivity);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getImportedCondensedPartInterfaceNodes([In] int iInterfaceID, [MarshalAs(UnmanagedType.Interface)] [Out] out AnsSharedArrays.ISharedIntArray ppInterfaceNodes);

    /// <summary>
    /// The name comes back as a BStr, which interop converts to a managed string.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string getImportedCondensedPartInterfaceName([In] int iInterfaceID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getImportedCondensedPartEdgeOutLineInfo(out int piNumberOfEdges, [MarshalAs(UnmanagedType.Interface)] [Out] out AnsSharedArrays.ISharedDoubleArray ppEdgeOutLine);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMDOFReducedBySolver(ref sbyte pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setMDOFReducedBySolver(sbyte newVal);
  }
}
