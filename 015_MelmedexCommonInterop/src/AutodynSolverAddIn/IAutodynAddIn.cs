/*
 * Declares the imported COM contract through which managed code drives a solver add-in and reads a
 * model out of it. No managed code or state lives here: the runtime forwards each call to the COM
 * object, and every reported value comes from that object. OnLoad hands the object a manager
 * interface and OnUnload closes that session. Between them, the ADGet methods report counts and
 * sizes, and the ADPull methods return records, many of them picked by an index argument. Results
 * come back through out parameters, with text marshaled as BSTR and converted to managed strings.
 */
namespace Melmedex.Common.Interop.AutodynSolverAddIn
{
    /// <summary>
    /// ComImport plus the Guid make the runtime treat this as the COM interface with that
    /// identifier, not as a managed type, so the Guid must match the server's or casting an object
    /// to it fails. InterfaceIsDual allows calls through the vtable or through IDispatch using each
    /// member's DispId. Vtable slots follow the declaration order below, so reordering or inserting
    /// members shifts every later slot and routes early-bound calls to the wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("af90e87e-1bb9-4d4a-8608-7704613e67ba")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAutodynAddIn : Melmedex.Common.Interop.MelmedexWB.IWBAddin
    {
        /// <summary>
        /// InternalCall, set on every member here, means there is no managed body and the runtime
        /// routes the call into the COM object. The manager is passed as a COM interface pointer,
        /// so the object receives a reference to the caller's manager, not a copy of it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void OnLoad([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexWB.IWBAddinManager pAddInManager);

        /// <summary>
        /// Takes no arguments and returns nothing, so a failure can only reach the caller as an
        /// exception that the runtime maps from the returned HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void OnUnload();

        /// <summary>
        /// The marshaler turns the returned BSTR into a managed string and frees the native one, so
        /// callers get an ordinary string with nothing to release; a null BSTR arrives as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetZeroFile();

        /// <summary>
        /// bool is not blittable, so with only In the marshaler copies the value into the call and
        /// does not copy it back; the caller's variable keeps its original value whatever the
        /// callee does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void SetCAERepProcessMethod([System.Runtime.InteropServices.InAttribute()] ref bool vbIsPushOperation);

        /// <summary>
        /// Units arrive as a single int code, and its meaning is set by the COM object, not by
        /// anything declared here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void ADGetModelUnits(out int MU);

        /// <summary>
        /// Reports one int; ADPullCoordSystems takes no index, so this count is not tied to any
        /// per-item call in this interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void ADGetNumCoordSystems(out int iNumCSys);

        /// <summary>
        /// Reports the node count as one int; no argument narrows it to a subset of the model.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void ADGetNumNodes(out int iNumNodes);

        /// <summary>
        /// Reports the element count; ADPullElements takes no index, so the count is not used to
        /// address it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void ADGetNumElements(out int iNumElements);

        /// <summary>
        /// Body count; ADPullBodyName takes an int index, which this count can bound, though the
        /// index base is set by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void ADGetNumBodies(out int iNumBodies);

        /// <summary>
        /// Material count; ADPullMaterial and the material-variable methods take a material index
        /// that this count can bound.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void ADGetNumMaterials(out int iNumMats);

        /// <summary>
        /// Part count; ADPullPartName takes an int index that this count can bound.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void ADGetNumParts(out int iNumParts);

        /// <summary>
        /// Initial-condition count; the three methods that take iIC can use it as the loop bound.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void ADGetNumInitialConditions(out int iNumICs);

        /// <summary>
        /// Cross-section count; ADPullCrossSections has no index argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void ADGetNumCrossSections(out int iNumCSs);

        /// <summary>
        /// Boundary-condition count; ADPullBCSize and ADPullBoundaryCondition share a ref int index
        /// that this count can bound.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void ADGetNumBoundaryConditions(out int iNumBCs);

        /// <summary>
        /// Symmetry-plane count; ADPullSymSize and ADPullSymmetryPlanes share a ref int index that
        /// this count can bound.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void ADGetNumSymmetryPlanes(out int iNumSyms);

        /// <summary>
        /// num is the only input; the five outputs come back in this positional order.
        /// ADPullMaterialVariable takes a material, an enumMatVarType and a variable index, so a
        /// caller can use these counts to bound that index per category.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void ADGetNumMaterialVariables([System.Runtime.InteropServices.InAttribute()] int num, out int numEOS, out int numSTR, out int numFAI, out int numCrack, out int numStoch);

        /// <summary>
        /// Same shape as ADGetNumMaterialVariables but a separate dispatch member; these counts can
        /// bound the variable index passed to ADPullMaterialOption.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        void ADGetNumMaterialOptions([System.Runtime.InteropServices.InAttribute()] int num, out int numEOS, out int numSTR, out int numFAI, out int numCrack, out int numStoch);

        /// <summary>
        /// Named-selection count; ADPullNamedSelectionSize and ADPullNamedSelection take an index
        /// that this count can bound.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        void ADGetNumNamedSelections(out int iNumNamedSelections);

        /// <summary>
        /// Tracker count; ADPullTracker and ADPullTrackerBodies take an index that this count can
        /// bound.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        void ADGetNumTrackers(out int iNumTrackers);

        /// <summary>
        /// Interaction-group count; ADPullInteractionGroup takes an index that this count can
        /// bound.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        void ADGetNumInteractionGroups(out int iNumInteractionGroups);

        /// <summary>
        /// Returns nine counts in one call, one per contact kind named by its parameter.
        /// ADPullInteractionType and ADPullInteractionData take a kind plus an index, so these
        /// counts can bound that index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        void ADGetNumberOfContacts(out int iNumInteracts, out int iNumBonded, out int iNumSprings, out int iNumBeams, out int iNumNoSeperations, out int iNumFrictionless, out int iNumFrictional, out int iNumWelds, out int iNumManualContacts);

        /// <summary>
        /// Has no index or size argument; the declared out types carry back one int and one float
        /// to managed code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        void ADPullCoordSystems(out int iCSysID, out float fdata);

        /// <summary>
        /// Node data comes back as double, while most real values in this interface are float;
        /// ADPullSteps and ADPullSPHDomainSettings are the only other members that use double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        void ADPullNodes(out double dNodes, out int iNodeIds);

        /// <summary>
        /// Returns every body field in one call through 32 out parameters, mixing int and float.
        /// Arguments are matched by position at the COM boundary, so callers must pass them in
        /// exactly this order. The nine fE values run E11 to E33, row then column, and isRigid is
        /// an int, not a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        void ADPullBodies(out int iBodyIDs, out int iMatIDs, out int iPartIDs, out float fRefTemp, out float fShellThick, out int iXSectionIDs, out int iCSystemIDs, out int iICvLinID, out int iICvAngID, out int isRigid, out int iBodyBC, out int iRefFrame, out int iBodyRigidElemIDs, out int iBodyRigidNodeIDs, out float fIxx, out float fIyy, out float fIzz, out float fE11, out float fE12, out float fE13, out float fE21, out float fE22, out float fE23, out float fE31, out float fE32, out float fE33, out float fBodyMass, out float fBodyCoGx, out float fBodyCoGy, out float fBodyCoGz, out int iRigidBodyBehavior, out int iRigidBodyBehaviorPerBody);

        /// <summary>
        /// Four int outputs in a fixed order: connectivity, type, id and owning body, as the names
        /// state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        void ADPullElements(out int iElementCon, out int iElementType, out int iElementId, out int iElementBody);

        /// <summary>
        /// A single int output with no index argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        void ADPullPartIds(out int Ids);

        /// <summary>
        /// iIC selects the condition. iNumBodies and iNumProtoRef describe the body data that
        /// ADPullInitialConditionBodyInformation returns for the same iIC, so the two calls are
        /// addressed alike.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        void ADPullInitialCondition([System.Runtime.InteropServices.InAttribute()] int iIC, out int iType, out int iICID, out int iCSysID, out float fX, out float fY, out float fZ, out int iNumBodies, out int iNumProtoRef, out float fPSTime, out float fPSTimeStepFactor, out int iTransMode, out int iPressureInit);

        /// <summary>
        /// iCSarea, iCSIyy and iCSIzz are declared float despite their i prefix, so read them by
        /// their declared type, not their names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        void ADPullCrossSections(out int iCSId, out int iCStype, out float iCSarea, out float iCSIyy, out float iCSIzz, out float fCSdata);

        /// <summary>
        /// The index is passed by reference but marked In. Node count and data size come back for
        /// the same index that ADPullBoundaryCondition accepts, so a caller can read the sizes
        /// before the data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        void ADPullBCSize([System.Runtime.InteropServices.InAttribute()] ref int iBCnum, out int iBCnumNodes, out int iBCdataSize);

        /// <summary>
        /// Same index convention as ADPullBCSize. The name arrives as a BSTR converted to a string,
        /// and expressions is an out struct filled by the callee according to the declared layout
        /// of expressionstruct. Eleven outputs follow the index in positional order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        void ADPullBoundaryCondition([System.Runtime.InteropServices.InAttribute()] ref int iBCnum, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name, out int iBCType, out int iBCnodeIDs, out float fBCdata, out int iBCCSysID, out int iBCCSysID2, out Melmedex.Common.Interop.AutodynSolverAddIn.expressionstruct expressions, out int distLoad, out int iCaseID, out int iWBBCID);

        /// <summary>
        /// Mirrors ADPullBCSize for symmetry planes: node count and data size come back for the
        /// same index that ADPullSymmetryPlanes takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        void ADPullSymSize([System.Runtime.InteropServices.InAttribute()] ref int iSymNum, out int iSymNumNodes, out int iSymDataSize);

        /// <summary>
        /// Shares its ref int index with ADPullSymSize; it returns a name, node ids, float data and
        /// a coordinate-system id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        void ADPullSymmetryPlanes([System.Runtime.InteropServices.InAttribute()] ref int iSymNum, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name, out int iSymNodeIDs, out float fSymData, out int iSymCSysID);

        /// <summary>
        /// num picks the material; its integer and real data come back through separate out
        /// parameters, and its name comes back as a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        void ADPullMaterial([System.Runtime.InteropServices.InAttribute()] int num, out int iData, out float fData, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name);

        /// <summary>
        /// Three inputs select the value: material index, category from enumMatVarType, and the
        /// index within that category. The value is a float named _var, returned with an id and a
        /// name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        void ADPullMaterialVariable([System.Runtime.InteropServices.InAttribute()] int iMatnum, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.AutodynSolverAddIn.enumMatVarType eVarType, [System.Runtime.InteropServices.InAttribute()] int iVarNum, out int ID, out float _var, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name);

        /// <summary>
        /// Same three-part selector as ADPullMaterialVariable, but every output is an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        void ADPullMaterialOption([System.Runtime.InteropServices.InAttribute()] int iMatnum, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.AutodynSolverAddIn.enumMatVarType eVarType, [System.Runtime.InteropServices.InAttribute()] int iVarNum, out int ID, out int iOptNumOut, out int iOptSel, out int iLevel);

        /// <summary>
        /// Returns only the data size for selection iNamSel, so a caller can learn the size before
        /// calling ADPullNamedSelection with the same index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        void ADPullNamedSelectionSize([System.Runtime.InteropServices.InAttribute()] int iNamSel, out int iDataSize);

        /// <summary>
        /// Same iNamSel as ADPullNamedSelectionSize; it returns the name, an int type and the int
        /// data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        void ADPullNamedSelection([System.Runtime.InteropServices.InAttribute()] int iNamSel, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name, out int iType, out int iData);

        /// <summary>
        /// num picks the body; only its name comes back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        void ADPullBodyName([System.Runtime.InteropServices.InAttribute()] int num, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name);

        /// <summary>
        /// The num argument is shared with ADPullTrackerBodies, and iNumBodies here describes the
        /// list that call returns. The point coordinates are floats and lcSys is an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        void ADPullTracker([System.Runtime.InteropServices.InAttribute()] int num, out int iID, out int iType, out int iNumBodies, out int iNumNodes, out int iIDNodes, out float fPtx, out float fPty, out float fPtz, out int lcSys);

        /// <summary>
        /// Returns the body list for tracker num; ADPullTracker with the same num reports how many
        /// bodies it holds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        void ADPullTrackerBodies([System.Runtime.InteropServices.InAttribute()] int num, out int iBodyList);

        /// <summary>
        /// Thirteen outputs for group num, mostly ints; only the tolerance, region and proximity
        /// values are floats.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        void ADPullInteractionGroup([System.Runtime.InteropServices.InAttribute()] int num, out int iDetectionType, out int iFormulation, out int iSelfContact, out int iUseElementContact, out int iUseNodalShellThickness, out int iSlidingContact, out float fElementContactTol, out int iUseRegion, out int iUseEdgeEdge, out float fRegionData, out float fProxData, out int iManualContactTreatment);

        /// <summary>
        /// iInteractType picks the contact kind and num the item within it. The returned body, node
        /// and data counts describe what ADPullInteractionData gives back for the same pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        void ADPullInteractionType([System.Runtime.InteropServices.InAttribute()] int iInteractType, [System.Runtime.InteropServices.InAttribute()] int num, out int iScopeType, out int iNumBodies, out int iNumNodes, out int iDataSize, out int iSymmetry);

        /// <summary>
        /// Takes the same (iInteractType, num) pair as ADPullInteractionType; bodies, sources and
        /// nodes come back as ints, and the data comes back as floats.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        void ADPullInteractionData([System.Runtime.InteropServices.InAttribute()] int iInteractType, [System.Runtime.InteropServices.InAttribute()] int num, out int iBodies, out int iSourcesArray, out int ivecNodes, out float fData);

        /// <summary>
        /// iSourceSize and iTargetSize describe what ADPullBondedContactBodies returns for the same
        /// num. Force and stress values come in value-and-exponent pairs, and the name is the last
        /// parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        void ADPullBondedContact([System.Runtime.InteropServices.InAttribute()] int num, out int iType, out int iSourceSize, out int iTargetSize, out int iBreak, out float offset, out float nForce, out float nForceExp, out float nStress, out float nStressExp, out float sForce, out float sForceExp, out float sStress, out float sStressExp, out int iSymBeh, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string NameBond);

        /// <summary>
        /// Returns the source and target bodies for bonded contact num; their sizes come from
        /// ADPullBondedContact.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        void ADPullBondedContactBodies([System.Runtime.InteropServices.InAttribute()] int num, out int iSources, out int iTargets);

        /// <summary>
        /// iNodeSize and iBodySize describe what ADPullSpotWeldData returns for the same num; the
        /// strength values and the diameter are floats.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        void ADPullSpotWeld([System.Runtime.InteropServices.InAttribute()] int num, out int iNodeSize, out int iBodySize, out int iBreak, out float offset, out float nForce, out float nForceExp, out float nStress, out float nStressExp, out float sForce, out float sForceExp, out float sStress, out float sStressExp, out float fEffDiam);

        /// <summary>
        /// Returns nodes and bodies for weld num, sized by ADPullSpotWeld.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        void ADPullSpotWeldData([System.Runtime.InteropServices.InAttribute()] int num, out int iNodes, out int iBodies);

        /// <summary>
        /// num picks the part; only its name comes back as a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        void ADPullPartName([System.Runtime.InteropServices.InAttribute()] int num, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name);

        /// <summary>
        /// Like the five control methods after it, this returns one int and one value named dData.
        /// Despite the d prefix, dData is declared float here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        void ADPullStepControls(out int iData, out float dData);

        /// <summary>
        /// Same int-and-float shape as the other control methods, as a separate dispatch member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        void ADPullSolverControls(out int iData, out float dData);

        /// <summary>
        /// Same int-and-float shape; dData is a float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        void ADPullDampingControls(out int iData, out float dData);

        /// <summary>
        /// Same int-and-float shape; dData is a float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        void ADPullOutputControls(out int iData, out float dData);

        /// <summary>
        /// Same int-and-float shape; dData is a float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        void ADPullExeditControls(out int iData, out float dData);

        /// <summary>
        /// Same int-and-float shape; dData is a float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        void ADPullErosionControls(out int iData, out float dData);

        /// <summary>
        /// Reports a variable count as one int; ADPullVariables takes no index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        void ADGetNumberOfVariables(out int iNum);

        /// <summary>
        /// The four outputs with a b prefix are ints, not bools, so they cross the boundary as
        /// 32-bit integers and any nonzero test is up to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        void ADPullVariables(out int iIDs, out int bReals, out int bResults, out int bRestarts, out int bHistorys);

        /// <summary>
        /// One int type code, read with no arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        void ADPullUpstreamType(out int iType);

        /// <summary>
        /// Count that can bound the index passed to ADPullVariableShellThickness and
        /// ADPullVariableShellThicknessSize.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        void ADGetNumVariableShellThickness(out int iNumVSTs);

        /// <summary>
        /// Each data output is followed by its own size output: element ids, thickness values and
        /// positions. The expression comes back in a thickExpStruct.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        void ADPullVariableShellThickness([System.Runtime.InteropServices.InAttribute()] int index, out int iType, out int direction, out int CoordSysref, out int IElementID, out int IElementIDsize, out float pVarShellThk, out int pVarShellThksize, out float pVarShellThkPos, out int pVarShellThkPossize, out Melmedex.Common.Interop.AutodynSolverAddIn.thickExpStruct expression);

        /// <summary>
        /// e travels by reference but is marked In. The three refs marked In and Out are marshaled
        /// into the call and copied back, so callers must set them first and read results from the
        /// same variables. err is an int status.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        void ADEvaluateExpression([System.Runtime.InteropServices.InAttribute()] ref Melmedex.Common.Interop.AutodynSolverAddIn.expressionEval e, [System.Runtime.InteropServices.InAttribute()] int indVar, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int err, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float fval, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float fOutVal);

        /// <summary>
        /// Six outputs in fixed order; the frame definition is a float, while density, reference
        /// frame and boundary types are ints.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        void ADPullEulerDomainSettings(out int iCreateEulerDom, out float fpEulerDomFrameDef, out int ipIJKDens, out int ipRefFrame, out int ipBoundType4XYZFace, out int iDomainType);

        /// <summary>
        /// Remote-point count that can bound num in ADPullRemotePoint and ADPullRemotePointScoping.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        void ADGetNumberOfRemotePoints(out int iNum);

        /// <summary>
        /// iNumConnectNodeIDs describes the node list that ADPullRemotePointScoping returns for the
        /// same num.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        void ADPullRemotePoint([System.Runtime.InteropServices.InAttribute()] int num, out int iRPRefID, out int iRPNodeID, out int iNumConnectNodeIDs);

        /// <summary>
        /// Returns the connected node ids for point num, counted by ADPullRemotePoint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        void ADPullRemotePointScoping([System.Runtime.InteropServices.InAttribute()] int num, out int ipConnectNodeIDs);

        /// <summary>
        /// Section count that can bound num in ADPullLayeredSectionData and
        /// ADPullLayeredSectionScope.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        void ADGetNumberOfLayeredSections(out int iNumSections);

        /// <summary>
        /// iNumLayers can bound the layer index of ADPullSectionLayerData, and iNumElems describes
        /// ADPullLayeredSectionScope's output for the same num.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        void ADPullLayeredSectionData([System.Runtime.InteropServices.InAttribute()] int num, out int iNumLayers, out int iCoordSysId, out int iNumElems);

        /// <summary>
        /// Two indices select one layer of one section; material id, thickness and angle come back,
        /// the last two as floats.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        void ADPullSectionLayerData([System.Runtime.InteropServices.InAttribute()] int iNumSection, [System.Runtime.InteropServices.InAttribute()] int iNumLayer, out int iMatID, out float fThickness, out float fAngle);

        /// <summary>
        /// Returns the element ids for section num, counted by ADPullLayeredSectionData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        void ADPullLayeredSectionScope([System.Runtime.InteropServices.InAttribute()] int num, out int iElemIDs);

        /// <summary>
        /// The only control method with an int output and no float companion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        void ADPullPreferenceTypeControls(out int iData);

        /// <summary>
        /// Two separate int outputs, one per name, returned together in one call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        void ADGet2DAndAxialPlanar(out int Is2D, out int AxialPlanar);

        /// <summary>
        /// iSprDamp is a float despite its prefix; the other five outputs are ints.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        void ADPullSprings(out int iSprId, out int iSprNStiff, out int iSprBSecId, out float iSprDamp, out int iSprContType, out int iSprRnode);

        /// <summary>
        /// Two counts; ADPullStiffnessData takes no index, so these are not used to address it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        void ADGetNumberOfStiffnessDataPts(out int iNumStiffs, out int iNumStiffPoints);

        /// <summary>
        /// Point count, section id, forces and displacements, in that positional order; forces and
        /// displacements are floats.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        void ADPullStiffnessData(out int nPts, out int bsecID, out float forces, out float displ);

        /// <summary>
        /// iIC matches the index used by ADPullInitialCondition; the location comes back as a
        /// string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        void ADPullInitialConditionRstFileLocation([System.Runtime.InteropServices.InAttribute()] int iIC, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name);

        /// <summary>
        /// Body numbers and proto references for condition iIC, described by the counts from
        /// ADPullInitialCondition.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        void ADPullInitialConditionBodyInformation([System.Runtime.InteropServices.InAttribute()] int iIC, out int veciBodyNumbers, out int veciProtoRefs);

        /// <summary>
        /// A count plus thickness and position values for the given index, as floats.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        void ADPullVariableShellThicknessSize([System.Runtime.InteropServices.InAttribute()] int index, out int count, out float pVarShellThk, out float pVarShellThkPos);

        /// <summary>
        /// Joint count that can bound the ref int index passed to ADPullJoint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        void ADGetNumJoints(out int iNumJoints);

        /// <summary>
        /// Hidden from editor completion but still callable. The four IntPtr parameters are passed
        /// by value, so the native side can only write through memory the caller points at, and the
        /// caller allocates and frees it. Ids come back as uint, and the friction and restitution
        /// values as floats.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void ADPullJoint([System.Runtime.InteropServices.InAttribute()] ref int iJointNum, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name, out int iJointType, out uint iMobileNodeID, out uint iReferenceNodeID, out int iXDOF, out int iYDOF, out int iZDOF, out int iRXDOF, out int iRYDOF, out int iRZDOF, out uint iJointReferenceCoordSysId, out uint iJointMobileCoordSysId, [System.Runtime.InteropServices.OutAttribute()] System.IntPtr iStopTypes, [System.Runtime.InteropServices.OutAttribute()] System.IntPtr iStopVals, out float iRestitutionValue, [System.Runtime.InteropServices.OutAttribute()] System.IntPtr iStiffnessVals, [System.Runtime.InteropServices.OutAttribute()] System.IntPtr iDampingVals, out uint iJointWBElementId, out uint iJointObjId, out float dynamicFrictionCoefficient, out float frictionEffectiveLength, out float frictionInnerRadius, out float frictionOuterRadius, out float frictionRadius);

        /// <summary>
        /// Count that can bound the index passed to ADGetJointLoadsDatasize, ADPullJointLoads and
        /// ADGetJointLoadData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        void ADGetNumJointLoads(out int iNumJointLoads);

        /// <summary>
        /// Reports the data size for a joint load by ref index, so a caller can size before calling
        /// ADGetJointLoadData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        void ADGetJointLoadsDatasize([System.Runtime.InteropServices.InAttribute()] ref int JointLoadNum, out int iDataSize);

        /// <summary>
        /// DOF, Type and Def come back as separate strings. The expression is an expressionEval,
        /// the same struct type ADEvaluateExpression takes, so a value returned here can be passed
        /// there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        void ADPullJointLoads([System.Runtime.InteropServices.InAttribute()] ref int iJointLoadNum, out int iJointObjId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string DOF, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Type, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Def, out Melmedex.Common.Interop.AutodynSolverAddIn.expressionEval expression, out int icaseID);

        /// <summary>
        /// Float data for the same joint-load index used by ADGetJointLoadsDatasize.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        void ADGetJointLoadData([System.Runtime.InteropServices.InAttribute()] ref int JointLoadNum, out float fData);

        /// <summary>
        /// Step count that can bound num in ADPullSteps and supply numSteps to ADPullCases.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        void ADGetNumSteps(out int iNumSteps);

        /// <summary>
        /// Case count that can bound num in ADPullCases.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        void ADGetNumLCases(out int iNumLCases);

        /// <summary>
        /// Twenty outputs for step num in fixed order. Times, damping and tolerance are double,
        /// while types, cycles, frequencies and iteration limits are int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        void ADPullSteps([System.Runtime.InteropServices.InAttribute()] int num, out int stepID, out int stepType, out double stepEndTimes, out double stepStaticDamping, out int stepOutputType, out double stepOutputTime, out int stepOutputCycle, out int stepOutputFreq, out int stepRestartType, out double stepRestartTime, out int stepRestartCycle, out int stepRestartFreq, out int stepProbeType, out int stepProbeCycle, out double stepProbeTime, out double stepADRConvergenceTolerance, out int stepADRMaximumIterations, out int stepADRConvergenceMethod, out int stepMassScaling, out double stepMinCFLTime);

        /// <summary>
        /// numSteps is an input placed after the out caseID, so argument order matters. stepBitmask
        /// is one int returned for the case.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        void ADPullCases([System.Runtime.InteropServices.InAttribute()] int num, out int caseID, [System.Runtime.InteropServices.InAttribute()] int numSteps, out int stepBitmask);

        /// <summary>
        /// Count that can bound the ref index of the two imported-load methods below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        void ADGetNumImportedExternalLoads(out int iNumImportedExternalLoads);

        /// <summary>
        /// Node count and data size for one imported load, read before ADPullImportedExternalLoads
        /// with the same index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        void ADGetImportedExternalLoadsDatasize([System.Runtime.InteropServices.InAttribute()] ref int iLoadNum, out int iNodeSize, out int iDataSize);

        /// <summary>
        /// Returns name, node ids, float data and a case id for the load selected by the ref index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        void ADPullImportedExternalLoads([System.Runtime.InteropServices.InAttribute()] ref int iLoadNum, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name, out int iNodeIDs, out float fData, out int icaseID);

        /// <summary>
        /// Body count and data size for what ADPullBodyControls returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        void ADGetBodyControlsDatasize(out int iNumBodies, out int iDataSize);

        /// <summary>
        /// Takes no index; body ids, an int matrix and float data come back together.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        void ADPullBodyControls(out int iBodyIds, out int iBodyMatrix, out float fBodyData);

        /// <summary>
        /// A BSTR carries its own length prefix, so the managed string already has a Length;
        /// SnipLen is a separate value reported by the object. DispId and vtable order place this
        /// before the count method, which sets no calling order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        void ADPullCommandSnippets([System.Runtime.InteropServices.InAttribute()] ref int SnippetCounter, out int SnipID, out int SnipLen, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string SnipString);

        /// <summary>
        /// Count that can bound SnippetCounter in ADPullCommandSnippets.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        void ADGetNumCommandSnippets(out int iNumSnips);

        /// <summary>
        /// Particle size is a double; bCreateSPHDomain is an int, not a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        void ADPullSPHDomainSettings(out int ipBodyProtoID, out int ipBodyRefFrame, out int ipBodyMatID, out double fpBodyPartSize, out int bCreateSPHDomain);

        /// <summary>
        /// Element-control count that can bound iNumEC in the two methods below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        void ADGetNumElementControls(out int iNumECs);

        /// <summary>
        /// iNumBodies describes the id list that ADGetElementControlWBBodyIds returns for the same
        /// iNumEC.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        void ADGetElementControlData([System.Runtime.InteropServices.InAttribute()] int iNumEC, out int iNumBodies, out int iLoadCaseId);

        /// <summary>
        /// Body ids for element control iNumEC, counted by ADGetElementControlData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        void ADGetElementControlWBBodyIds([System.Runtime.InteropServices.InAttribute()] int iNumEC, out int iWBBodyIds);
    }
}
