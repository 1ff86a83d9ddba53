/*
 * Declares a managed wrapper for a COM class, so .NET code can create the native object and call
 * it through three COM interfaces: IAutodynAddIn, IWBAddin and ICAESolver. No member has a managed
 * body; the runtime forwards each call to the native object and marshals arguments as the
 * attributes direct. The wrapper has no fields, so all state lives in the native object between
 * calls, and nothing here enforces a call order. Most data leaves through ADGetNum… count queries
 * and ADPull… calls that fill out parameters, and several pulls share an index parameter with a
 * separate size query.
 */
namespace Melmedex.Common.Interop.AutodynSolverAddIn;

/// <summary>
/// ComImport makes `new` on this class create the native object through COM, using the Guid below
/// as its class ID, and wrap it in a runtime callable wrapper. It fails with a COMException if no
/// class is registered under that ID.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.TypeLibType(2)]
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.Guid("da0804f9-ac2d-402b-be24-9fb979507b6d")]
public class _AutodynAddInClass : Melmedex.Common.Interop.AutodynSolverAddIn.IAutodynAddIn, Melmedex.Common.Interop.MelmedexWB.IWBAddin, Melmedex.Common.Interop.DSAMKSAL.ICAESolver
{
    /// <summary>
    /// InternalCall together with extern means the runtime, not managed IL, supplies the method.
    /// Here it binds the call to the matching slot of the native object's interface. Every method
    /// and the property setter in this class carry the same pair.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(1)]
    public extern virtual void OnLoad([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexWB.IWBAddinManager pAddInManager);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(2)]
    public extern virtual void OnUnload();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(3)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    public extern virtual string GetZeroFile();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(4)]
    public extern virtual void SetCAERepProcessMethod([System.Runtime.InteropServices.In] ref bool vbIsPushOperation);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(5)]
    public extern virtual void ADGetModelUnits(out int MU);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(6)]
    public extern virtual void ADGetNumCoordSystems(out int iNumCSys);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(7)]
    public extern virtual void ADGetNumNodes(out int iNumNodes);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(8)]
    public extern virtual void ADGetNumElements(out int iNumElements);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(9)]
    public extern virtual void ADGetNumBodies(out int iNumBodies);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(10)]
    public extern virtual void ADGetNumMaterials(out int iNumMats);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(11)]
    public extern virtual void ADGetNumParts(out int iNumParts);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(12)]
    public extern virtual void ADGetNumInitialConditions(out int iNumICs);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(13)]
    public extern virtual void ADGetNumCrossSections(out int iNumCSs);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(14)]
    public extern virtual void ADGetNumBoundaryConditions(out int iNumBCs);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(15)]
    public extern virtual void ADGetNumSymmetryPlanes(out int iNumSyms);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(16)]
    public extern virtual void ADGetNumMaterialVariables([System.Runtime.InteropServices.In] int num, out int numEOS, out int numSTR, out int numFAI, out int numCrack, out int numStoch);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(17)]
    public extern virtual void ADGetNumMaterialOptions([System.Runtime.InteropServices.In] int num, out int numEOS, out int numSTR, out int numFAI, out int numCrack, out int numStoch);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(18)]
    public extern virtual void ADGetNumNamedSelections(out int iNumNamedSelections);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(19)]
    public extern virtual void ADGetNumTrackers(out int iNumTrackers);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(20)]
    public extern virtual void ADGetNumInteractionGroups(out int iNumInteractionGroups);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(21)]
    public extern virtual void ADGetNumberOfContacts(out int iNumInteracts, out int iNumBonded, out int iNumSprings, out int iNumBeams, out int iNumNoSeperations, out int iNumFrictionless, out int iNumFrictional, out int iNumWelds, out int iNumManualContacts);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(22)]
    public extern virtual void ADPullCoordSystems(out int iCSysID, out float fdata);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(23)]
    public extern virtual void ADPullNodes(out double dNodes, out int iNodeIds);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(24)]
    public extern virtual void ADPullBodies(out int iBodyIDs, out int iMatIDs, out int iPartIDs, out float fRefTemp, out float fShellThick, out int iXSectionIDs, out int iCSystemIDs, out int iICvLinID, out int iICvAngID, out int isRigid, out int iBodyBC, out int iRefFrame, out int iBodyRigidElemIDs, out int iBodyRigidNodeIDs, out float fIxx, out float fIyy, out float fIzz, out float fE11, out float fE12, out float fE13, out float fE21, out float fE22, out float fE23, out float fE31, out float fE32, out float fE33, out float fBodyMass, out float fBodyCoGx, out float fBodyCoGy, out float fBodyCoGz, out int iRigidBodyBehavior, out int iRigidBodyBehaviorPerBody);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(25)]
    public extern virtual void ADPullElements(out int iElementCon, out int iElementType, out int iElementId, out int iElementBody);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(26)]
    public extern virtual void ADPullPartIds(out int Ids);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(27)]
    public extern virtual void ADPullInitialCondition([System.Runtime.InteropServices.In] int iIC, out int iType, out int iICID, out int iCSysID, out float fX, out float fY, out float fZ, out int iNumBodies, out int iNumProtoRef, out float fPSTime, out float fPSTimeStepFactor, out int iTransMode, out int iPressureInit);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(28)]
    public extern virtual void ADPullCrossSections(out int iCSId, out int iCStype, out float iCSarea, out float iCSIyy, out float iCSIzz, out float fCSdata);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(29)]
    public extern virtual void ADPullBCSize([System.Runtime.InteropServices.In] ref int iBCnum, out int iBCnumNodes, out int iBCdataSize);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(30)]
    public extern virtual void ADPullBoundaryCondition([System.Runtime.InteropServices.In] ref int iBCnum, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name, out int iBCType, out int iBCnodeIDs, out float fBCdata, out int iBCCSysID, out int iBCCSysID2, out Melmedex.Common.Interop.AutodynSolverAddIn.expressionstruct expressions, out int distLoad, out int iCaseID, out int iWBBCID);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(31)]
    public extern virtual void ADPullSymSize([System.Runtime.InteropServices.In] ref int iSymNum, out int iSymNumNodes, out int iSymDataSize);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(32)]
    public extern virtual void ADPullSymmetryPlanes([System.Runtime.InteropServices.In] ref int iSymNum, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name, out int iSymNodeIDs, out float fSymData, out int iSymCSysID);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(33)]
    public extern virtual void ADPullMaterial([System.Runtime.InteropServices.In] int num, out int iData, out float fData, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(34)]
    public extern virtual void ADPullMaterialVariable([System.Runtime.InteropServices.In] int iMatnum, [System.Runtime.InteropServices.In] Melmedex.Common.Interop.AutodynSolverAddIn.enumMatVarType eVarType, [System.Runtime.InteropServices.In] int iVarNum, out int ID, out float _var, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(35)]
    public extern virtual void ADPullMaterialOption([System.Runtime.InteropServices.In] int iMatnum, [System.Runtime.InteropServices.In] Melmedex.Common.Interop.AutodynSolverAddIn.enumMatVarType eVarType, [System.Runtime.InteropServices.In] int iVarNum, out int ID, out int iOptNumOut, out int iOptSel, out int iLevel);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(36)]
    public extern virtual void ADPullNamedSelectionSize([System.Runtime.InteropServices.In] int iNamSel, out int iDataSize);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(37)]
    public extern virtual void ADPullNamedSelection([System.Runtime.InteropServices.In] int iNamSel, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name, out int iType, out int iData);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(38)]
    public extern virtual void ADPullBodyName([System.Runtime.InteropServices.In] int num, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(39)]
    public extern virtual void ADPullTracker([System.Runtime.InteropServices.In] int num, out int iID, out int iType, out int iNumBodies, out int iNumNodes, out int iIDNodes, out float fPtx, out float fPty, out float fPtz, out int lcSys);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(40)]
    public extern virtual void ADPullTrackerBodies([System.Runtime.InteropServices.In] int num, out int iBodyList);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(41)]
    public extern virtual void ADPullInteractionGroup([System.Runtime.InteropServices.In] int num, out int iDetectionType, out int iFormulation, out int iSelfContact, out int iUseElementContact, out int iUseNodalShellThickness, out int iSlidingContact, out float fElementContactTol, out int iUseRegion, out int iUseEdgeEdge, out float fRegionData, out float fProxData, out int iManualContactTreatment);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(42)]
    public extern virtual void ADPullInteractionType([System.Runtime.InteropServices.In] int iInteractType, [System.Runtime.InteropServices.In] int num, out int iScopeType, out int iNumBodies, out int iNumNodes, out int iDataSize, out int iSymmetry);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(43)]
    public extern virtual void ADPullInteractionData([System.Runtime.InteropServices.In] int iInteractType, [System.Runtime.InteropServices.In] int num, out int iBodies, out int iSourcesArray, out int ivecNodes, out float fData);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(44)]
    public extern virtual void ADPullBondedContact([System.Runtime.InteropServices.In] int num, out int iType, out int iSourceSize, out int iTargetSize, out int iBreak, out float offset, out float nForce, out float nForceExp, out float nStress, out float nStressExp, out float sForce, out float sForceExp, out float sStress, out float sStressExp, out int iSymBeh, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string NameBond);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(45)]
    public extern virtual void ADPullBondedContactBodies([System.Runtime.InteropServices.In] int num, out int iSources, out int iTargets);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(46)]
    public extern virtual void ADPullSpotWeld([System.Runtime.InteropServices.In] int num, out int iNodeSize, out int iBodySize, out int iBreak, out float offset, out float nForce, out float nForceExp, out float nStress, out float nStressExp, out float sForce, out float sForceExp, out float sStress, out float sStressExp, out float fEffDiam);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(47)]
    public extern virtual void ADPullSpotWeldData([System.Runtime.InteropServices.In] int num, out int iNodes, out int iBodies);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(48)]
    public extern virtual void ADPullPartName([System.Runtime.InteropServices.In] int num, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(49)]
    public extern virtual void ADPullStepControls(out int iData, out float dData);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(50)]
    public extern virtual void ADPullSolverControls(out int iData, out float dData);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(51)]
    public extern virtual void ADPullDampingControls(out int iData, out float dData);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(52)]
    public extern virtual void ADPullOutputControls(out int iData, out float dData);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(53)]
    public extern virtual void ADPullExeditControls(out int iData, out float dData);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(54)]
    public extern virtual void ADPullErosionControls(out int iData, out float dData);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(55)]
    public extern virtual void ADGetNumberOfVariables(out int iNum);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(56)]
    public extern virtual void ADPullVariables(out int iIDs, out int bReals, out int bResults, out int bRestarts, out int bHistorys);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(57)]
    public extern virtual void ADPullUpstreamType(out int iType);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(58)]
    public extern virtual void ADGetNumVariableShellThickness(out int iNumVSTs);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(59)]
    public extern virtual void ADPullVariableShellThickness([System.Runtime.InteropServices.In] int index, out int iType, out int direction, out int CoordSysref, out int IElementID, out int IElementIDsize, out float pVarShellThk, out int pVarShellThksize, out float pVarShellThkPos, out int pVarShellThkPossize, out Melmedex.Common.Interop.AutodynSolverAddIn.thickExpStruct expression);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(60)]
    public extern virtual void ADEvaluateExpression([System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.AutodynSolverAddIn.expressionEval e, [System.Runtime.InteropServices.In] int indVar, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref int err, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref float fval, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] ref float fOutVal);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(61)]
    public extern virtual void ADPullEulerDomainSettings(out int iCreateEulerDom, out float fpEulerDomFrameDef, out int ipIJKDens, out int ipRefFrame, out int ipBoundType4XYZFace, out int iDomainType);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(62)]
    public extern virtual void ADGetNumberOfRemotePoints(out int iNum);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(63)]
    public extern virtual void ADPullRemotePoint([System.Runtime.InteropServices.In] int num, out int iRPRefID, out int iRPNodeID, out int iNumConnectNodeIDs);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(64)]
    public extern virtual void ADPullRemotePointScoping([System.Runtime.InteropServices.In] int num, out int ipConnectNodeIDs);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(65)]
    public extern virtual void ADGetNumberOfLayeredSections(out int iNumSections);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(66)]
    public extern virtual void ADPullLayeredSectionData([System.Runtime.InteropServices.In] int num, out int iNumLayers, out int iCoordSysId, out int iNumElems);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(67)]
    public extern virtual void ADPullSectionLayerData([System.Runtime.InteropServices.In] int iNumSection, [System.Runtime.InteropServices.In] int iNumLayer, out int iMatID, out float fThickness, out float fAngle);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(68)]
    public extern virtual void ADPullLayeredSectionScope([System.Runtime.InteropServices.In] int num, out int iElemIDs);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(69)]
    public extern virtual void ADPullPreferenceTypeControls(out int iData);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(70)]
    public extern virtual void ADGet2DAndAxialPlanar(out int Is2D, out int AxialPlanar);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(71)]
    public extern virtual void ADPullSprings(out int iSprId, out int iSprNStiff, out int iSprBSecId, out float iSprDamp, out int iSprContType, out int iSprRnode);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(72)]
    public extern virtual void ADGetNumberOfStiffnessDataPts(out int iNumStiffs, out int iNumStiffPoints);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(73)]
    public extern virtual void ADPullStiffnessData(out int nPts, out int bsecID, out float forces, out float displ);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(74)]
    public extern virtual void ADPullInitialConditionRstFileLocation([System.Runtime.InteropServices.In] int iIC, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(75)]
    public extern virtual void ADPullInitialConditionBodyInformation([System.Runtime.InteropServices.In] int iIC, out int veciBodyNumbers, out int veciProtoRefs);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(76)]
    public extern virtual void ADPullVariableShellThicknessSize([System.Runtime.InteropServices.In] int index, out int count, out float pVarShellThk, out float pVarShellThkPos);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(77)]
    public extern virtual void ADGetNumJoints(out int iNumJoints);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.Runtime.InteropServices.DispId(78)]
    public extern virtual void ADPullJoint([System.Runtime.InteropServices.In] ref int iJointNum, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name, out int iJointType, out uint iMobileNodeID, out uint iReferenceNodeID, out int iXDOF, out int iYDOF, out int iZDOF, out int iRXDOF, out int iRYDOF, out int iRZDOF, out uint iJointReferenceCoordSysId, out uint iJointMobileCoordSysId, [System.Runtime.InteropServices.Out] nint iStopTypes, [System.Runtime.InteropServices.Out] nint iStopVals, out float iRestitutionValue, [System.Runtime.InteropServices.Out] nint iStiffnessVals, [System.Runtime.InteropServices.Out] nint iDampingVals, out uint iJointWBElementId, out uint iJointObjId, out float dynamicFrictionCoefficient, out float frictionEffectiveLength, out float frictionInnerRadius, out float frictionOuterRadius, out float frictionRadius);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(79)]
    public extern virtual void ADGetNumJointLoads(out int iNumJointLoads);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(80)]
    public extern virtual void ADGetJointLoadsDatasize([System.Runtime.InteropServices.In] ref int JointLoadNum, out int iDataSize);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(81)]
    public extern virtual void ADPullJointLoads([System.Runtime.InteropServices.In] ref int iJointLoadNum, out int iJointObjId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string DOF, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Type, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Def, out Melmedex.Common.Interop.AutodynSolverAddIn.expressionEval expression, out int icaseID);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(82)]
    public extern virtual void ADGetJointLoadData([System.Runtime.InteropServices.In] ref int JointLoadNum, out float fData);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(83)]
    public extern virtual void ADGetNumSteps(out int iNumSteps);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(84)]
    public extern virtual void ADGetNumLCases(out int iNumLCases);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(85)]
    public extern virtual void ADPullSteps([System.Runtime.InteropServices.In] int num, out int stepID, out int stepType, out double stepEndTimes, out double stepStaticDamping, out int stepOutputType, out double stepOutputTime, out int stepOutputCycle, out int stepOutputFreq, out int stepRestartType, out double stepRestartTime, out int stepRestartCycle, out int stepRestartFreq, out int stepProbeType, out int stepProbeCycle, out double stepProbeTime, out double stepADRConvergenceTolerance, out int stepADRMaximumIterations, out int stepADRConvergenceMethod, out int stepMassScaling, out double stepMinCFLTime);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(86)]
    public extern virtual void ADPullCases([System.Runtime.InteropServices.In] int num, out int caseID, [System.Runtime.InteropServices.In] int numSteps, out int stepBitmask);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(87)]
    public extern virtual void ADGetNumImportedExternalLoads(out int iNumImportedExternalLoads);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(88)]
    public extern virtual void ADGetImportedExternalLoadsDatasize([System.Runtime.InteropServices.In] ref int iLoadNum, out int iNodeSize, out int iDataSize);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(89)]
    public extern virtual void ADPullImportedExternalLoads([System.Runtime.InteropServices.In] ref int iLoadNum, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name, out int iNodeIDs, out float fData, out int icaseID);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(90)]
    public extern virtual void ADGetBodyControlsDatasize(out int iNumBodies, out int iDataSize);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(91)]
    public extern virtual void ADPullBodyControls(out int iBodyIds, out int iBodyMatrix, out float fBodyData);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(92)]
    public extern virtual void ADPullCommandSnippets([System.Runtime.InteropServices.In] ref int SnippetCounter, out int SnipID, out int SnipLen, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string SnipString);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(93)]
    public extern virtual void ADGetNumCommandSnippets(out int iNumSnips);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(94)]
    public extern virtual void ADPullSPHDomainSettings(out int ipBodyProtoID, out int ipBodyRefFrame, out int ipBodyMatID, out double fpBodyPartSize, out int bCreateSPHDomain);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(95)]
    public extern virtual void ADGetNumElementControls(out int iNumECs);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(96)]
    public extern virtual void ADGetElementControlData([System.Runtime.InteropServices.In] int iNumEC, out int iNumBodies, out int iLoadCaseId);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(97)]
    public extern virtual void ADGetElementControlWBBodyIds([System.Runtime.InteropServices.In] int iNumEC, out int iWBBodyIds);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern virtual void Input([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFileName, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsCAERepOutputFileName);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern virtual void Solve();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    public extern virtual string Output();

    /// <summary>
    /// The property has a setter and no getter, so the callback object can be assigned but never
    /// read back through this wrapper.
    /// </summary>
    public extern virtual object ProgressCallback
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        set;
    }
}
