/*
 * Declares the managed view of a native COM interface for an external load object, reached through
 * IUnknown by the GUID below. It lets .NET callers read and write the load's type, suppression
 * state, selections, per-index scale and offset values, coordinate systems and mesh data. Each
 * method maps to one slot of the native vtable in declaration order, so members must not be
 * reordered, inserted or removed unless the native interface changes the same way. Signatures are
 * not preserved, so a failing HRESULT from the native object surfaces as a COMException. Methods
 * that return double or int take that result from the native out-value.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.AnsSharedArrays;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.idlDSLibrary;
using Melmedex.Common.Interop.ModelAssembly;

namespace Melmedex.Common.Interop.DSObjects
{
  /// <summary>
  /// The GUID is the interface ID the runtime passes to QueryInterface when a COM object is cast to
  /// this interface; if it does not match the native interface, the cast fails with an
  /// InvalidCastException.
  /// </summary>
  [Guid("444c7906-3074-4c3b-a417-e02628e5e802")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComImport]
  public interface IDSExternalLoad
  {
    /// <summary>
    /// Enum parameters marshal as their underlying integer. The ref form makes the caller
    /// initialize the variable, which the native value then overwrites on return.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getExternalLoadType(ref DSExternalLoadType pExternalLoadType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setExternalLoadType(DSExternalLoadType newVal);

    /// <summary>
    /// This flag travels as a one-byte sbyte, while other flags in this interface use bool, which
    /// COM interop marshals as a two-byte VARIANT_BOOL. Switching a parameter between the two
    /// changes the width that the native side reads or writes.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setSuppressedState(sbyte bIsSuppressed);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void isSuppressed(ref sbyte pbIsSuppressed);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getComponentSelection(ref uint ComponentSelectionID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setComponentSelection(uint ComponentSelectionID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSourceLoad(ref int piVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setSourceLoad(int newVal);

    /// <summary>
    /// The count comes back through a ref uint, so the caller's variable must be initialized and is
    /// replaced by the native value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getNumSequenceEntries(ref uint pVal);

    /// <summary>
    /// Index-based accessors like this one pass the unsigned index straight to the native object.
    /// Nothing in the managed declaration bounds it, so a rejected index only shows up as an
    /// exception raised from the native HRESULT.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getExternalSourceReference(uint ulIndex, ref int pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setExternalSourceReference(uint ulIndex, int newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getScaleValue(uint ulIndex, ref double pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setScaleValue(uint ulIndex, double newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getOffsetValue(uint ulIndex, ref double pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setOffsetValue(uint ulIndex, double newVal);

    /// <summary>
    /// The result pointer is an unmarshaled IntPtr, so the caller owns the native memory it refers
    /// to and must supply a layout that this interface does not describe. EditorBrowsable hides the
    /// member from code completion, but it can still be called.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getEulerAngles(uint ulIndex, IntPtr ppVal);

    /// <summary>
    /// Each ref double passes the address of one managed double, so nothing in this declaration
    /// tells the marshaler how many values lie behind either pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setTransformation(uint ulIndex, ref double pRotation, ref double pTranslation, uint csId);

    /// <summary>
    /// Both output parameters are raw pointers supplied by the caller, and the marshaler neither
    /// allocates nor frees anything for them.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void FillActiveNamedSelections(DSRefType AllowedRefTypes, IntPtr pcaStringsOut, IntPtr pcaCookiesOut);

    /// <summary>
    /// The string is a BSTR passed by reference. The managed value is converted on the way in, and
    /// the marshaler converts the returned BSTR back to a managed string and releases it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetNamedSelectionInformation(
      uint NamedSelectionID,
      _eNamedSelectionInformation eNamedSelectionInformation,
      [MarshalAs(UnmanagedType.BStr)] ref string bsNamedSelectionInformation);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void updateAfterResume();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void StatusCallback(ref int iStopStatus);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetSolverFilesDirectory([MarshalAs(UnmanagedType.BStr)] ref string pbsSolverDir);

    /// <summary>
    /// The collections are COM interface references passed by reference, so the native side can
    /// replace the objects the caller handed in.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetUniqueElementFaceIndexInfo(
      [MarshalAs(UnmanagedType.Interface)] ref IAnsDoubleColl iElementIdValues,
      [MarshalAs(UnmanagedType.Interface)] ref IAnsDoubleColl iFaceIndexValues);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetUniqueSelectionReferenceIds(
      [MarshalAs(UnmanagedType.Interface)] ref IAnsDoubleColl iSelectionIds,
      [MarshalAs(UnmanagedType.Interface)] ref IAnsDoubleColl iSelectionRefIds);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetUseScaleOffset(ref bool pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void StopActions(ref bool pVal);

    /// <summary>
    /// bsMessage is passed by value as a BSTR, so no changed string comes back to the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void StoreInMessageDatabase([MarshalAs(UnmanagedType.BStr)] string bsMessage, int iType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getScale2Value(uint ulIndex, ref double pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setScale2Value(uint ulIndex, double newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getOffset2Value(uint ulIndex, ref double pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setOffset2Value(uint ulIndex, double newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getUnitType(uint ulIndex, ref int pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getCoordinateSystemSelection(ref uint CSSystemSelectionID);

    /// <summary>
    /// pObj is marshaled as a bare IUnknown pointer, so any COM-visible object can be passed.
    /// compId is both read and written.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void generateNamedSelections(
      int type,
      int src,
      int tar,
      [MarshalAs(UnmanagedType.IUnknown)] object pObj,
      ref int compId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void UpgradeToUseTimeLine();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getShellFaceEnum(ref DSShellFaceEnum pShellFace);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setShellFaceEnum(DSShellFaceEnum shellFace);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getComponentFileIdentifiers(
      uint ulIndex,
      sbyte real,
      [MarshalAs(UnmanagedType.BStr)] ref string pXComponent,
      [MarshalAs(UnmanagedType.BStr)] ref string pYComponent,
      [MarshalAs(UnmanagedType.BStr)] ref string pZComponent);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void hasComponents(uint ulIndex, sbyte real, ref sbyte pXComponent, ref sbyte pYComponent, ref sbyte pZComponent);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getTargetCoordinateSystemId(ref int pDSId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getProjectionCoordinateSystem(ref uint pDSId);

    /// <summary>
    /// vbVal is an out parameter, so it needs no initial value and is filled only by the native
    /// side.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void needsGraphicsRegenForDrawModeChanges([In] int currentMode, out bool vbVal);

    /// <summary>
    /// [In] on the ref struct limits the marshaler's copy to the caller-to-callee direction. The
    /// size is reported separately through pSize.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getAnnotationInfo([In] ref DSAnnotationInfo pAnnotationInfo, out int pSize);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getNodeCount(out int pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getElementCount(out int pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMaxNodesPerElement(out int pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMaxLayer(out int pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void IsValidationAllowed(out sbyte pbValidationAllowed);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void CleanLegendData();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void needToSendAsTable(out sbyte pbSendAsTable);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void onProxyResume();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getExternalLoadSubType(ref DSExternalLoadSubType pExternalLoadSubType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setExternalLoadSubType(DSExternalLoadSubType newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getExternalLoadDisplacementType(ref DSExternalLoadDisplacementType pExternalLoadDisplacementType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setExternalLoadDisplacementType(DSExternalLoadDisplacementType newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getDisplayDataType(ref DSExternalLoadDisplayDataType displayData);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void needLocalToGlobal(ref sbyte pRetVal, ref sbyte pNonCartesian);

    /// <summary>
    /// location is declared as a three-element native array and pRemoteLoadComponent as six
    /// interface pointers. topoList passes as a single interface pointer without its contents being
    /// marshaled.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void StoreRemoteLoadData(
      int closestSourceNodeId,
      int cutElementId,
      [MarshalAs(UnmanagedType.Interface)] IDSListWrapper topoList,
      [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] location,
      [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Interface, SizeConst = 6)]
      IAnsDoubleColl[] pRemoteLoadComponent);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetChildLoadName(uint loadId, [MarshalAs(UnmanagedType.BStr)] ref string loadName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void uncheckParameter(uint propId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getFieldVariableNames([MarshalAs(UnmanagedType.Interface)] ref IAnsBSTRColl pFieldVariableNamesColl);

    /// <summary>
    /// The native out-value becomes the managed return. A failing HRESULT throws instead of
    /// producing a sentinel value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    double getSequenceInfoCollAnalysisTimeByIndex([In] int iIndexVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getTimesWeightsbyStep(
      int iStep,
      ref double pTime1,
      ref double pWeight1,
      ref double pTime2,
      ref double pWeight2,
      ref sbyte pbActive);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void CreateNewAnsBC();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getExternalLoadScopingType(ref DSExternalLoadScopingType pType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void isThermalLoad(ref bool pFlag);

    /// <summary>
    /// All three arrays come back as out interface references created on the native side, so the
    /// caller receives COM objects rather than managed arrays.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getElementOrientationData(
      [MarshalAs(UnmanagedType.Interface)] out ISharedUIntArray elemIdList,
      [MarshalAs(UnmanagedType.Interface)] out ISharedDoubleArray anglesZXY,
      [MarshalAs(UnmanagedType.Interface)] out ISharedDoubleArray centroidXYZ);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSharedRefIds([MarshalAs(UnmanagedType.Interface)] IDSListWrapper idList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void isSharedRef(uint iRefId, ref sbyte pbIsSharedRef);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSharedRefProtoId(ref uint protoId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void selectSharedRefBody();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetScopedShellThermalVariation(ref DSShellThermalVariation shellThermalVariation);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void IsLayeredMesh(ref bool pFlag);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void CSChange(uint csId);

    /// <summary>
    /// Each axis array is caller-allocated and marked [Out], so data flows only back to the caller,
    /// and each one must hold the three doubles fixed by SizeConst. The source and target
    /// coordinate-system queries that follow have exactly the same shape.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetCoordinateSystemInfo(
      [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] origin,
      [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] xAxis,
      [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] yAxis,
      [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] zAxis,
      out DSCoordinateSystemType eCSysType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetSourceCoordinateSystemInfo(
      [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] origin,
      [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] xAxis,
      [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] yAxis,
      [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] zAxis,
      out DSCoordinateSystemType eCSysType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetTargetCoordinateSystemInfo(
      [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] origin,
      [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] xAxis,
      [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] yAxis,
      [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] zAxis,
      out DSCoordinateSystemType eCSysType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void NotifyExternalLoadChange([In] int dispId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void HasCoordinateSystem(out bool bCoordinateSystem);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void HasRigidTransformByCoordinateSystem(out bool bRigidTransformCS);

    [MethodImpl(MethodImplOptions.InternalCall)]
    double getSequenceInfoCollSourceTimeByIndex([In] int iIndexVal);

    /// <summary>
    /// The int return carries the native out-value. Because this is the last slot, appending new
    /// members after it leaves every earlier slot where it is.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    int getTraceMaterialModeling();
  }
}
