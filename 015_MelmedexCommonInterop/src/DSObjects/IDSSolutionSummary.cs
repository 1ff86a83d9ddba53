/*
 * Declares a COM interface, bound by its GUID, whose methods exchange solution values with a
 * native object, largely as store/lookup, set/get and put/get pairs. Because it derives only from
 * IUnknown, each call goes through the vtable slot given by declaration order, so methods must not
 * be reordered, inserted or removed unless the native side changes to match. Every method returns
 * void, so a failing HRESULT is thrown as an exception instead of being returned. Many getters
 * take an IDSListWrapper marked [In], so their results can only be written into the list object
 * the caller supplies.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.idlDSLibrary;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// Interface description IDSSolutionSummary
    /// </summary>
    [ComImport(), Guid("7dd625ac-a14c-4815-88f0-8e1a6e245e8d"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSSolutionSummary
    {
        void clearSummary();

        /// <summary>
        /// The flag goes as a one-byte sbyte, not a bool, so the marshaler applies no bool
        /// conversion to it.
        /// </summary>
        void setWeakSpringsActive([In] sbyte bFlag);

        void setAutomaticConvectionActive([In] sbyte bFlag);

        /// <summary>
        /// Because pLev is ref rather than out, the caller must initialize it, and the callee
        /// writes the level straight into that variable.
        /// </summary>
        void getRefinementLevel(ref int pLev);

        void setRefinementLevel([In] int lev);

        /// <summary>
        /// All six results come back through ref doubles, so each must be initialized before the
        /// call; desiredUnitSys is a plain int, so nothing on the managed side checks its value.
        /// </summary>
        void lookupReactionForce([In] uint constraintId, [In] int loadStepNum, [In] int desiredUnitSys, ref double pxForce, ref double pyForce, ref double pzForce, ref double pxMoment, ref double pyMoment, ref double pzMoment);

        void storeReactionForce([In] uint constraintId, [In] int loadStepNum, [In] double xForce, [In] double yForce, [In] double zForce, [In] double xMoment, [In] double yMoment, [In] double zMoment);

        void lookupReactionHeat([In] uint constraintId, [In] int desiredUnitSys, ref double pHeat);

        void storeReactionHeat([In] uint constraintId, [In] double dHeat);

        void storeBoltReactionForce([In] uint Id, [In] int loadStepNum, [In] double reactionForceVal, [In] double reactionAdjustmentVal);

        /// <summary>
        /// Unlike lookupReactionForce, the six results are out parameters, so the caller may pass
        /// uninitialized variables.
        /// </summary>
        void lookupContactForce([In] uint constraintId, [In] int loadStepNum, [In] int desiredUnitSys, out double ContactForce, out double ContactMoment, out double ContactSummationPoint, out double TargetForce, out double TargetMoment, out double TargetSummationPoint);

        void storeContactForce([In] uint constraintId, [In] int loadStepNum, [In] ref double ContactForce, [In] ref double ContactMoment, [In] ref double ContactSummationPoint, [In] ref double TargetForce, [In] ref double TargetMoment, out double TargetSummationPoint);

        /// <summary>
        /// The text is marshaled as a BSTR that the marshaler allocates for the call and frees
        /// afterward.
        /// </summary>
        void setSolveOutText([In, MarshalAs(UnmanagedType.BStr)] string text);

        void replaceIds([In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper original, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper replacement);

        void storeContactForceScoping([In] uint constraintId, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pReferenceListSource, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pReferenceListTarget);

        void flipContactForceScoping([In] uint constraintId, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pReferenceListSource, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pReferenceListTarget);

        /// <summary>
        /// numberCond comes back by reference, while list results can only be written into the
        /// three caller-created lists.
        /// </summary>
        void lookupLmatrixResult(ref int numberCond, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper induc, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper fluxlink, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper idcond, [In] int desiredUnits);

        void storeLmatrixResult([In] int numberCond, ref double induc, ref double fluxlink, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper idcond);

        void clearReader();

        /// <summary>
        /// The setter and getter share one signature; the getter returns nothing else, so its data
        /// can only come back through the supplied list.
        /// </summary>
        void setSolvedTimePoints([In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pTimePoints);

        void getSolvedTimePoints([In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pTimePoints);

        void setResultTimePoints([In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pTimePoints);

        void getResultTimePoints([In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pTimePoints);

        void registerExternalFile([In, MarshalAs(UnmanagedType.BStr)] string category, [In, MarshalAs(UnmanagedType.BStr)] string filename);

        /// <summary>
        /// pWBFileItem is passed as an IUnknown pointer, so any object is accepted with no type
        /// check on the managed side.
        /// </summary>
        void registerExternalFilePackage([In, MarshalAs(UnmanagedType.BStr)] string category, [In, MarshalAs(UnmanagedType.IUnknown)] object pWBFileItem);

        /// <summary>
        /// The marshaler converts the returned BSTR to a managed string and frees the native copy,
        /// so the caller has nothing to release.
        /// </summary>
        void retrieveExternalFile([In, MarshalAs(UnmanagedType.BStr)] string category, [Out, MarshalAs(UnmanagedType.BStr)] out string pFilename);

        /// <summary>
        /// The returned IUnknown arrives wrapped in a runtime callable wrapper, which holds the COM
        /// reference until it is released or collected.
        /// </summary>
        void retrieveExternalFilePackage([In, MarshalAs(UnmanagedType.BStr)] string category, [Out, MarshalAs(UnmanagedType.IUnknown)] out object ppWBFileItem);

        void externalFileUpToDate([In, MarshalAs(UnmanagedType.BStr)] string category, out int pFlag);

        /// <summary>
        /// The object is marshaled as an IDispatch pointer, so the marshaler requests that
        /// interface from whatever object the caller passes.
        /// </summary>
        void storeResultLookupTable([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// keyType and number are out ints, so they need no initial value.
        /// </summary>
        void lookupResultTableData([In] uint objectToFind, out int keyType, out int number);

        void getResultLookupTable([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        void lookupContactTableData([In] uint objectToFind, [In] DSContactSideScoping ContactSideScoping, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pElementRanges);

        /// <summary>
        /// pRealNum is an out int, while both node-number lists must be created by the caller to
        /// receive any data.
        /// </summary>
        void lookupBeamContactTableData([In] uint objectToFind, out int pRealNum, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSourceNodeNums, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pTargetNodeNums);

        void storeFEConnectionsLookup([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        void lookupFEConnectionsData([In] uint objectToFind, out int keyType, out int number);

        void getFEConnectionsLookup([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        void getFEConnectionsIDList([In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pList);

        // Used for Sorted Campbell

        void StoreSortedCampbellDataWhirlUKey([In] int iNumMode, [In] ref int iCampbellWhirl, [In] ref int iCampbellUKey);

        void GetSortedCampbellDataNumMode([In] ref int iNumMode);

        void GetSortedCampbellDataWhirlUKey([In] ref int iCampbellWhirl, [In] ref int iCampbellUKey, [In] ref System.SByte bEvaluateStabilityKEYsinOldWay);

        void StoreSortedCampbellDataNumRotVel([In] int iNumRotVel);

        void GetSortedCampbellDataNumRotVel([In] ref int iNumRotVel);

        /// <summary>
        /// iNumMode and iNumRotVel go by value as copies; only the two doubles cross as pointers to
        /// the caller's storage.
        /// </summary>
        void StoreSortedCampbellFreqStab(int iNumMode, int iNumRotVel, ref double dCampbellFreq, ref double dCampbellStab);

        void GetSortedCampbellFreqStab(ref double dCampbellFreq, ref double dCampbellStab);

        void storeCrackOutputInfo([In] uint uiCrackId, [In] uint uiCrackOutputSize, [In] ref uint pCrackOutputs, [In] ref uint pCrackSolverIds, [In] ref int pCrackGrowth);

        /// <summary>
        /// A bool with no MarshalAs attribute uses the COM default, a two-byte VARIANT_BOOL, unlike
        /// the one-byte sbyte flags above.
        /// </summary>
        void setModalSolverTypeSupportsEnforcedMotion([In] bool vbIsSupported);

        void getModalSolverTypeSupportsEnforcedMotion(out bool vbIsSupported);

        void StoreQRDAMPData(int iNumMode, ref double dQRDAMPFreqReal, ref double dQRDAMPFreqImag);

        void GetQRDAMPDataFrequency(ref double dQRDAMPFreqReal, ref double dQRDAMPFreqImag);

        void GetQRDAMPDataNumMode([In] ref int iNumMode);

        void StoreParticipationFactorData(int iNumAvailableModes, ref double dPFactData);

        void StorePreciseTotalMassData(int iNumData, ref double dPreciseTotalMassData);

        void StoreSpectrumReactionData([In] uint id, [In] uint numComponents, [In] ref double pReactions);

        /// <summary>
        /// id carries no [In] attribute, but a by-value parameter marshals inward only, so it
        /// behaves the same as the [In] ids elsewhere.
        /// </summary>
        void GetNumReactionComponents(uint id, ref uint numComponents);

        void GetSpectrumReactionForId(uint id, ref double pReactions);

        /// <summary>
        /// As with the time-point pair, the getter uses the same two-list signature, so any results
        /// must be written into the supplied lists.
        /// </summary>
        void setCyclicSolutionInfo([In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pHarmonicIndices, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSubSteps);

        void getCyclicSolutionInfo([In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pHarmonicIndices, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSubSteps);

        void setPCAcousticMaxwellSurfaceInfo([In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSurfRefIdList, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pInsideBodyRefIdList);

        void getPCAcousticMaxwellSurfaceInfo([In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSurfRefIdList, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pInsideBodyRefIdList);

        void clearPCAcousticMaxwellSurfaceInfo();

        void setIsElCalcKeyYesInMXPAND([In] bool vbFlag);

        void getIsElCalcKeyYesInMXPAND(out bool vbFlag);

        void setMaxLVOnCondensedPart([In] uint id, [In] int iMaxLV);

        /// <summary>
        /// iMaxLV is ref, so the caller must initialize it before the call.
        /// </summary>
        void getMaxLVOnCondensedPart(uint id, ref int iMaxLV);

        void setAMBuildStepEndTime([In] double dEndTime);

        /// <summary>
        /// The out double needs no initial value and holds the result after the call returns.
        /// </summary>
        void getAMBuildStepEndTime(out double dEndTime);

        void setReinfMaterialId([In] uint protoId, [In] int matId);

        /// <summary>
        /// The out matId needs no initial value.
        /// </summary>
        void getReinfMaterialId([In] uint protoId, out int matId);
    }
}
