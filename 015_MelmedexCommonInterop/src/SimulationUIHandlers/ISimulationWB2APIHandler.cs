/*
 * Declares the managed view of a dual COM interface: the runtime forwards each member, in
 * declaration order, to a vtable slot of the native object that answers for this IID. No managed
 * state or logic lives here. Each call marshals its arguments, runs the native method and turns a
 * failing HRESULT into a managed exception. Strings travel as BSTRs, collections and callbacks as
 * interface pointers, flags as VARIANT_BOOL, and the rest as ints, doubles or enums. Many members
 * take plain int identifiers named for models, environments, solutions or objects, and the
 * signatures cannot stop one kind being passed where another belongs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.SimulationFilters;
using Melmedex.Common.Interop.TPLACOp;
using Melmedex.Common.Interop.ModelAssembly;
using Melmedex.Common.Interop.VelmeLia;

namespace Melmedex.Common.Interop.SimulationUIHandlers
{
    /// <summary>
    /// ComImport marks this as a description of an existing COM interface, and the Guid must equal
    /// the native IID. Casting a COM object to this type runs QueryInterface with that IID, so a
    /// wrong value shows up as an InvalidCastException at the cast, not at a later call.
    /// </summary>
    [ComImport(), Guid("9AFCC244-1F58-4742-9E95-512E8431B6F7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISimulationWB2APIHandler
    {
        /// <summary>
        /// The interface is dual, so the native vtable starts with the three IUnknown and four
        /// IDispatch slots, and this first member maps to the slot after them. Each later member
        /// takes the next slot, so inserting, removing or reordering members silently sends every
        /// later call to the wrong native method. InternalCall gives these members no IL body.
        /// PreserveSig is not set, so a non-void result is the native trailing out-retval argument
        /// and the HRESULT is never returned to callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int AttachMesh([In, MarshalAs(UnmanagedType.BStr)] string bsFilename, [In] int inPrototypeID, [In] bool generatedFromModelAssembly);

        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetModelID([In] int inPrototypeID);

        /// <summary>
        /// The collection goes across as an interface pointer for IAnsBSTRColl, obtained from the
        /// argument; a null argument passes a null pointer. The bool goes across as a VARIANT_BOOL,
        /// as every bool in this interface does.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AttachEngineeringData([In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pFileNamesColl, [In] bool vbValidateNoPendingResults);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ViewGeometry([In] int modelID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void EditMesh([In] int modelID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void EditSetup([In] int environmentID);

        /// <summary>
        /// A returned VARIANT_BOOL becomes false for zero and true for any other value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsDSDBOpen([In, MarshalAs(UnmanagedType.BStr)] string bsFilename);

        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetMeshID([In] int modelID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetResultID([In] int environmentID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ViewResults([In] int answersetId);

        /// <summary>
        /// The three type strings come in the order analysis, physics, solver.
        /// CreateExternalFieldData uses physics, analysis, solver, and ChangeAnalysisType uses
        /// physics, analysis. All are plain strings, so a swapped order still compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int CreateBranch([In, MarshalAs(UnmanagedType.BStr)] string bsAnalysisType, [In, MarshalAs(UnmanagedType.BStr)] string bsPhysicsType, [In, MarshalAs(UnmanagedType.BStr)] string bsSolverType, [In] int modelID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateModel([In] int modelID, [In] bool vbUsedInModelAssembly);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ActivateWB();

        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetObjectState([In] int objectID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateGeometryUsingSimulationParameters([In] int modelID, [In] bool vbRefreshFromDisk, [In, MarshalAs(UnmanagedType.BStr)] string bsGeometryFilename);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateMeshUsingSimulationParameters([In] int modelID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateSetupUsingSimulationParameters([In] int modelID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExtractParameters([In] int modelID);

        /// <summary>
        /// The returned BSTR is copied into a managed string and then freed by the marshaler, so
        /// callers never own native memory here; a null BSTR comes back as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string WriteMeshFile([In, MarshalAs(UnmanagedType.BStr)] string bsWorkingDirectory, [In, MarshalAs(UnmanagedType.BStr)] string bsEntityType, [In, MarshalAs(UnmanagedType.BStr)] string bsUnitSystem, [In] int dsID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMeshGenerationErrorString([In, MarshalAs(UnmanagedType.BStr)] string bsEntityType);

        /// <summary>
        /// Both paths are strings passed by position, geometry file first and mesh file second;
        /// swapping them compiles without warning.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GenerateModelAssemblyOutput([In, MarshalAs(UnmanagedType.BStr)] string bsGeometryFile, 
                                         [In, MarshalAs(UnmanagedType.BStr)] string bsMeshFile);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CleanModel([In] int modelID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CleanSolution([In] int solutionID);

        /// <summary>
        /// With no [In], these by-value parameters still default to input-only, and Int32 is the
        /// same type as int, so they marshal exactly like the attributed ones elsewhere.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeObjectCaption(Int32 objectID, [MarshalAs(UnmanagedType.BStr)] string bsCaption);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeObjectCellID(Int32 objectID, [MarshalAs(UnmanagedType.BStr)] string bsCellID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetEnvironmentWorkingDirectory([In] int environmentID);

        /// <summary>
        /// The twelve parameters are the int environment, seven strings, the int port, two bools
        /// and a trailing out argument. Here heldLicenseValue comes before licenseStatsId, while
        /// ChangeExternalFieldDataFile and CreateExternalFieldData take them the other way round.
        /// useSec is a string, not a bool. ppDCSJobInfo comes back as an IDispatch wrapped as
        /// object, or as null, and callers must cast it to a specific interface, which triggers
        /// QueryInterface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string UpdateSolution([In] int environmentID, [In, MarshalAs(UnmanagedType.BStr)] string solveHandlerName, [In, MarshalAs(UnmanagedType.BStr)] string couplingServiceIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string couplingServiceHost, [In] int couplingServicePort, [In, MarshalAs(UnmanagedType.BStr)] string couplingLicensingId, [In, MarshalAs(UnmanagedType.BStr)] string heldLicenseValue, [In, MarshalAs(UnmanagedType.BStr)] string licenseStatsId, [In, MarshalAs(UnmanagedType.BStr)] string useSec, [In] bool isDesignPointUpdate, [In] bool isRunningAsPartOfRsmJobOnHpc, [MarshalAs(UnmanagedType.IDispatch)] out object ppDCSJobInfo);

        /// <summary>
        /// C# callers that leave out the flag get true compiled into their call site, so the native
        /// method always receives an explicit value. Changing this default affects only callers
        /// that are recompiled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RunScript([In, MarshalAs(UnmanagedType.BStr)] string bsFilename, [In] bool vbCloseOnFinished = true);

        /// <summary>
        /// The two environment ints share one type and go by position, so swapping them compiles.
        /// The same holds for UnlinkEnvironments and LinkExists below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LinkEnvironments([In] int environmentID1, [In] int environmentID2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnlinkEnvironments([In] int environmentId1, [In] int environmentId2);

        /// <summary>
        /// A member with no arguments still takes its own vtable slot and returns only an HRESULT,
        /// which becomes an exception on failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnlinkUnderdefinedEnvironments();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool LinkExists([In] int environmentID1, [In] int environmentID2);

        /// <summary>
        /// The three strings keep the order file name, full path, job name. OpenDSDB adds a leading
        /// folder string to that sequence, and PreviewNumObjectsInDSDB uses the same first three
        /// strings as OpenDSDB.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveDSDB([In, MarshalAs(UnmanagedType.BStr)] string bsFilename, [In, MarshalAs(UnmanagedType.BStr)] string bsFullPath, [In, MarshalAs(UnmanagedType.BStr)] string bsJobName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        Int32 OpenDSDB([In, MarshalAs(UnmanagedType.BStr)] string bsFileFolder, [In, MarshalAs(UnmanagedType.BStr)] string bsFilename, [In, MarshalAs(UnmanagedType.BStr)] string bsFullPath, [In, MarshalAs(UnmanagedType.BStr)] string bsJobName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveDSDBAs([In, MarshalAs(UnmanagedType.BStr)] string bsFilename);

        /// <summary>
        /// After the load ID, file name and data identifier come licenseStatsId and then
        /// heldLicenseValue, the same order as in CreateExternalFieldData.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeExternalFieldDataFile([In] int loadID, [In, MarshalAs(UnmanagedType.BStr)] string bsFilename, [In, MarshalAs(UnmanagedType.BStr)] string bsDataIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string licenseStatsId, [In, MarshalAs(UnmanagedType.BStr)] string heldLicenseValue);

        /// <summary>
        /// The nine parameters are five type or identifier strings, the int environment, the file
        /// name and the two license strings, in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int CreateExternalFieldData([In, MarshalAs(UnmanagedType.BStr)] string bsPhysicsType, [In, MarshalAs(UnmanagedType.BStr)] string bsAnalysisType, [In, MarshalAs(UnmanagedType.BStr)] string bsSolverType, [In, MarshalAs(UnmanagedType.BStr)] string bsDataIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string bsSourceDimension, [In] int environmentID, [In, MarshalAs(UnmanagedType.BStr)] string bsFilename, [In, MarshalAs(UnmanagedType.BStr)] string licenseStatsId, [In, MarshalAs(UnmanagedType.BStr)] string heldLicenseValue);

        /// <summary>
        /// The returned collection is a runtime-callable wrapper holding one native reference,
        /// which is released only when the wrapper is released through Marshal.ReleaseComObject or
        /// finalized. This holds for every interface this type returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsVARIANTColl GetAllExternalFieldDataIDs([In] int environmentID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetExternalFieldDataID([In] int environmentID, [In, MarshalAs(UnmanagedType.BStr)] string bsDataIdentifier);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveExternalFieldData([In] int loadID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void FilterAnalysis([In, MarshalAs(UnmanagedType.Interface)] ISimulationFilterCollection pFilters);

        /// <summary>
        /// An argument marshaled as IDispatch gives the callee the object's IDispatch. A managed
        /// object is exposed through a COM-callable wrapper, which keeps it alive while native
        /// references remain. UpdateGeometryPreferences below takes a parameter of the same name
        /// and type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateGlobalPreferences([In, MarshalAs(UnmanagedType.IDispatch)] object pGlobalPreferences);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string WriteMELMEDEXInputFile([In] int environmentID, [In, MarshalAs(UnmanagedType.BStr)] string bsWorkingDirectory, [In, MarshalAs(UnmanagedType.BStr)] string bsFileName);

        /// <summary>
        /// The two paths, the flag and the source persistence ID are positional; the first and last
        /// strings are easy to confuse, since both sit beside other strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsVARIANTColl SplitDatabase([In, MarshalAs(UnmanagedType.BStr)] string bsWorkingDirectory, [In, MarshalAs(UnmanagedType.BStr)] string bsFilePath, [In] bool vbSetThisAsSource, [In, MarshalAs(UnmanagedType.BStr)] string bsSourcePersistenceId);

        /// <summary>
        /// The ID and value collections travel as two independent interface pointers, and nothing
        /// in the signature ties their element counts or order together.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool ChangeParameterValues([In] int modelID, [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl parameterIDCollection, [In, MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl parameterValueCollection);

        /// <summary>
        /// The coupling arguments keep the same order as in UpdateSolution: identifier, host, int
        /// port, licensing ID. Here they follow a string job ID instead of a handler name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DownloadResults([In] int envId, [In, MarshalAs(UnmanagedType.BStr)] string jobId, [In, MarshalAs(UnmanagedType.BStr)] string couplingServiceIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string couplingServiceHost, [In] int couplingServicePort, [In, MarshalAs(UnmanagedType.BStr)] string couplingLicensingId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateGeometryPreferences([In, MarshalAs(UnmanagedType.IDispatch)] object pGlobalPreferences);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsVARIANTColl GetLinkedEnvironmentIds();
        /// <summary>
        /// The int comes first and the flag second, as in most setters here that pair an identifier
        /// with a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetGenerateInputFile([In] int envId, [In] bool vbGenerate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetProjectDirectory([In] int envID, [In, MarshalAs(UnmanagedType.BStr)] string bsDirectory);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteEnvironment([In] int envId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteOtherEnvironments([In] int envId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetEnvironmentsCount();
        /// <summary>
        /// Cell type comes before the system ID; both are ints, so reversing them compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetCellState([In] int iCellType, [In] int idSystem);
        /// <summary>
        /// The parameter names differ across the Clean and Reset groups: the Setup members take
        /// envID, the Model members take modelID, and the Solution and Results members take
        /// solutionID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CleanSetup([In] int envID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CleanResults([In] int solutionID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetModel([In] int modelID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetSolution([In] int solutionID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetSetup([In] int envID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetResults([In] int solutionID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateCADParametersFromCAD([In] int modelId);
        /// <summary>
        /// Here licenseStatsId comes before heldLicenseId, while CheckoutDefaultLicense takes
        /// heldLicenseId first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateSetup([In] int envID, [In, MarshalAs(UnmanagedType.BStr)] string licenseStatsId, [In, MarshalAs(UnmanagedType.BStr)] string heldLicenseId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateResults([In] int envID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool MeshGenerated([In] int modelID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetResultFileName([In] int environmentID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetModelDirectory([In] int modelId, [In, MarshalAs(UnmanagedType.BStr)] string bstrDirectory);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StopProcessing();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSystemCaptionInEnvironment([In] int EnvId, [In, MarshalAs(UnmanagedType.BStr)] string bstrSystemCaption);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSystemCaptionInModel([In] int ModelId, [In, MarshalAs(UnmanagedType.BStr)] string bstrSystemCaption);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CleanupImportedLoads();
        /// <summary>
        /// A collection of IDs goes in and a separate BSTR collection comes back as its own
        /// wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBSTRColl GetParameterUnits([In] int modelID, [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl parameterIDCollection);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetBrowseMode([In] bool vbBrowseMode); 
        /// <summary>
        /// The six parameters are three strings, the int environment and two bools, all positional,
        /// so a swapped path or flag compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExportDatabase([In, MarshalAs(UnmanagedType.BStr)] string bsFilePath,
                            [In, MarshalAs(UnmanagedType.BStr)] string bsModelDirectory,
                            [In, MarshalAs(UnmanagedType.BStr)] string bsProjectDirectory,
                            [In] int EnvIdToKeep,
                            [In] bool vbCleanupSetup,
                            [In] bool bvCleanupImportedLoads);
        /// <summary>
        /// Two bools in a row give no type check on their order at the call site.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ApplyFiltering([In] bool vbAddEnvironment, [In] bool vbNotifyChange);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetScratchSolutionDirectory([In] int modelId, [In, MarshalAs(UnmanagedType.BStr)] string bstrDirectory); 
        /// <summary>
        /// The string ID comes before the int environment, which reverses the identifier-first
        /// order of most members here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteImportedLoadsById([In, MarshalAs(UnmanagedType.BStr)] string bsId, [In] int iEnvId); 
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetProjectSaved(); 
        /// <summary>
        /// The physics string comes before the analysis string, unlike CreateBranch, which puts
        /// analysis first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeAnalysisType([In] int environmentID, 
                                [In, MarshalAs(UnmanagedType.BStr)] string bsPhsyicsType,
                                [In, MarshalAs(UnmanagedType.BStr)] string bsAnalysisType); 
        [MethodImpl(MethodImplOptions.InternalCall)] 
        void ChangeSolverType([In] int environmentID, [In, MarshalAs(UnmanagedType.BStr)] string bsSolverType);
        /// <summary>
        /// Both the argument and the result are interface pointers, so any number of settings can
        /// cross in one call without changing this slot's signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IExportDBResult ExportDB([In, MarshalAs(UnmanagedType.Interface)] IExportDBArgs Args);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetModelParameters([In] int inModelID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetSimulationParametersCount();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void VerifyLicensingState([In] int EnvId);

        /// <summary>
        /// The result is an IAnsUINTColl, unlike the VARIANT and BSTR collections returned
        /// elsewhere; iCLSIDOfInterest is passed as a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsUINTColl PreviewNumObjectsInDSDB([In, MarshalAs(UnmanagedType.BStr)] string bsFileFolder, [In, MarshalAs(UnmanagedType.BStr)] string bsFilename, [In, MarshalAs(UnmanagedType.BStr)] string bsFullPath, [In] int iCLSIDOfInterest);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearProjectScratchDirectory([In] int environmentID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CleanSetupFilesAndSolutionOnDuplicate([In] int envID);

        /// <summary>
        /// The environment int comes first and the include flag second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsVARIANTColl FilterParameterSet([In] int nEnvId, [In] bool vntbIncludeModelParameters);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool HasConvergenceObject([In] int environmentID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CheckIfAcleIsAvailable();

        /// <summary>
        /// COM vtables have no overloads, so this variant has its own name and slot. It takes the
        /// environment int first and a folder path last, and it returns nothing, unlike
        /// WriteMeshFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WriteMeshFile2([In] int environmentID, 
                            [In, MarshalAs(UnmanagedType.BStr)] string bsEntityType,
                            [In, MarshalAs(UnmanagedType.BStr)] string bsFolderPath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeEditorEnabledState([In] bool enableWindow);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearRemoteJobInformation([In] int environmentId);
        /// <summary>
        /// Both arguments are strings, path first and plug-in name second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateCADFilePath([In, MarshalAs(UnmanagedType.BStr)] string filePath,
                               [In, MarshalAs(UnmanagedType.BStr)] string plugInName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBSTRColl GetAllNamedSelectionNames();

        /// <summary>
        /// This and the next three getters each return a BSTR that is copied to a managed string
        /// and freed, or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUnitSystem([In] int environmentId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCADUnitSystem([In] int modelId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetActiveUnitSystem([In] int modelId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSolverFilesDirectory([In] int environmentId);
        /// <summary>
        /// The callee sets both out collections in one call and each comes back as its own wrapper.
        /// On a failing HRESULT an exception is thrown, so callers cannot read either value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetAllFluidSolidInterfaceNames([In] int environmentId,
                                            [MarshalAs(UnmanagedType.Interface)] out IAnsBSTRColl fluidSolidInterfaceDisplayNameCollection,
                                            [MarshalAs(UnmanagedType.Interface)] out IAnsBSTRColl fluidSolidInterfaceSolverNameCollection);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDesignAssessmentFile([In] int environmentId, 
                                     [In, MarshalAs(UnmanagedType.BStr)] string bsFilePath);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InvalidateSolution([In] int answerSetId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InterruptProcessing();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ValidateMechanicalIsNotCurrentlySolvingAndDoesNotHavePendingResults([In] int environmentId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBSTRColl GetPrerequisiteFiles([In] int environmentId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetExternalFieldDataIdentifier([In] int sourceEnvironmentId, [In] int sinkEnvironmentId);
        /// <summary>
        /// The double comes back through an out-retval double pointer, with no conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetEndTime([In] int environmentID);
        /// <summary>
        /// The three strings go in the order capability list, held license ID, stats ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CheckoutDefaultLicense([In, MarshalAs(UnmanagedType.BStr)] string bsLicenseCapabilityList,
                                    [In, MarshalAs(UnmanagedType.BStr)] string heldLicenseId,
                                    [In, MarshalAs(UnmanagedType.BStr)] string licenseStatsId); 
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReleaseLicense();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CloseDSDB();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HideApplicationWindow();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadPreferences();
        /// <summary>
        /// The enum crosses as its underlying integer, so its member values must match the native
        /// definition exactly. The three collections follow as separate interface pointers. The
        /// enum's full name resolves to the same type the using directive imports.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ImportExternalEnhancedModel([In] Melmedex.Common.Interop.DSObjectTypes.DSExternalEnhancedModelType eEnhancedType,
                                         [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pFileToAddColl,
                                         [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pFileToRemoveColl,
                                         [In, MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl pFileToAddMappingColl);
        /// <summary>
        /// This member and the next, plus UpdateExternalEnhancedModel, take only the enum value;
        /// CreateExternalEnhancedModel alone returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int CreateExternalEnhancedModel([In] Melmedex.Common.Interop.DSObjectTypes.DSExternalEnhancedModelType eEnhancedType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveExternalEnhancedModel([In] Melmedex.Common.Interop.DSObjectTypes.DSExternalEnhancedModelType eEnhancedType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CloseReaderFiles([In] int environmentID);

        /// <summary>
        /// Only a VARIANT_BOOL comes back here; assembly mesh interfaces are returned by
        /// GetAssemblyMeshFromFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetAssemblyMesh();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetParameterVisibility([In] bool isVisible);

        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetMeshingSolverSetting();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void AllUpdatesCompleted([In, MarshalAs(UnmanagedType.BStr)] string updateStatus);

        /// <summary>
        /// This returns an int for an environment and a solver name;
        /// GetFSIPhysicsTypeDataToTransfer takes the same two arguments and returns a BSTR
        /// collection instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetFSIDataToTransfer([In] int environmentID, [In, MarshalAs(UnmanagedType.BStr)] string solverName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExportGeometryASM([In, MarshalAs(UnmanagedType.BStr)] string bsFilename);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExportMeshASM([In, MarshalAs(UnmanagedType.BStr)] string bsFilename);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExportJournalASM([In, MarshalAs(UnmanagedType.BStr)] string bsFilename);

        /// <summary>
        /// Four BSTR collections go across as separate pointers, followed by an int nameType, whose
        /// values are not defined in this code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateModelAssemblyDataCellIds([In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pContainerNameColl,
                                            [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pSystemDisplayNameColl,
                                            [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pCellIdsColl,
                                            [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pUserTagColl,
                                            [In] int nameType);

        /// <summary>
        /// The old collection comes before the new one; both have the same interface type, so
        /// swapping them compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateDataCellIdSet([In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pOldCellIdsColl,
                                 [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pNewCellIdsColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool HasCADParameter([In] int modelID, [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl parameterIDCollection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoSelectiveUpdate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitializeAddins();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CleanAddins();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDesignpointUpdate([In] int ModelId, [In] bool isTrue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsRestartAvailable(Int32 idSystem);

        /// <summary>
        /// The second parameter, whatever its name, carries an IPmPartMgr interface pointer and not
        /// a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int AttachPartManager([In, MarshalAs(UnmanagedType.BStr)] string bsPIName, [In, MarshalAs(UnmanagedType.Interface)] IPmPartMgr bsFilename, [In] int inPrototypeID);
        /// <summary>
        /// This has the same trailing int and bool as AttachMesh, but the mesh arrives as an
        /// IAssemblyMesh interface pointer in place of a file name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int AttachAssemblyMesh([In, MarshalAs(UnmanagedType.Interface)] IAssemblyMesh piAssemblyMesh, [In] int inPrototypeID, [In] bool generatedFromModelAssembly);

        /// <summary>
        /// Both option arguments are interface pointers; the result is a VARIANT_BOOL turned into a
        /// bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool AssembleDatabases([In, MarshalAs(UnmanagedType.Interface)] IModelAssemblyFileOptionColl pFileOptionColl, [In, MarshalAs(UnmanagedType.Interface)] IModelAssemblyOptions piAssemblyOptions);

        /// <summary>
        /// Each returned IPmPartMgr is a wrapper over a native reference and follows the same
        /// release rule as other returned interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmPartMgr GetPartManager();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmPartMgr GetPartManagerFromFile([In, MarshalAs(UnmanagedType.BStr)] string bsDatabaseFile);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAssemblyMesh GetAssemblyMeshFromFile([In, MarshalAs(UnmanagedType.BStr)] string bsDatabaseFile);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool PrepareDatabaseForModelAssembly([In, MarshalAs(UnmanagedType.BStr)] string bsDatabaseFile);

        /// <summary>
        /// When the callback and progress objects are managed, the native side reaches them through
        /// COM-callable wrappers and can call back into managed code. They stay alive while native
        /// references are held.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RunInBackgroundWithProgress([In, MarshalAs(UnmanagedType.Interface)] IAnsDelegate pCallback, [In, MarshalAs(UnmanagedType.Interface)] IAnsProgress pAnsProgress);

        /// <summary>
        /// The extension string comes before the file name; both are BSTRs passed by position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RunPythonScript([In, MarshalAs(UnmanagedType.BStr)] string extension,[In, MarshalAs(UnmanagedType.BStr)] string bsFilename);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool HasNodeMerge();

        /// <summary>
        /// The time and scale-factor double collections and the mesh-file collection cross as three
        /// independent pointers, and the signature does not link their lengths.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GenerateCDBFilesFromResultTime([In] int environmentID,
                                              [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pdTimeColl,
                                              [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pdScaleFactorColl,
                                              [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pbsMeshFileColl);

        /// <summary>
        /// This matches the time-based variant but takes an IAnsIntColl of modes where that one
        /// takes doubles, so it needs its own slot and name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GenerateCDBFilesFromResultMode([In] int environmentID,
                                              [In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl piModeColl,
                                              [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pdScaleFactorColl,
                                              [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pbsMeshFileColl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExportProtoProperties([In] int environmentID,
                                    [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pbsMeshFileColl);

        /// <summary>
        /// The two path strings are positional, and both are strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateAssemblyFilePaths([In] int modelId, [In, MarshalAs(UnmanagedType.BStr)] string filePathPMDB, [In, MarshalAs(UnmanagedType.BStr)] string filePathACMO);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void StopSolutionOnEnvironment([In] int environmentID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void InterruptSolutionOnEnvironment([In] int environmentID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool AreTherePendingRSMJobs();

        /// <summary>
        /// Physics types arrive as a collection here, unlike the single physics string in
        /// ChangeAnalysisType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ChangePhysicsType([In] int environmentID, [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pPhysicsTypeColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExportTopologyOptimizationModelFiles([In] int environmentID, [In, MarshalAs(UnmanagedType.BStr)] string bsPMDBFileName, [In, MarshalAs(UnmanagedType.BStr)] string bsSTLFileName);

        /// <summary>
        /// The output kind is an enum passed as its underlying integer, so its values must match
        /// the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExportTopologyOptimizationResult([In] int environmentID, [In, MarshalAs(UnmanagedType.BStr)] string outputFilenameWithoutExtension, [In] DSTopologyOptimizationOutputs exportType);

        /// <summary>
        /// The leading order matches CreateBranch: analysis, then physics (here a collection), then
        /// solver and the model int. Two bools follow.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int CreateMultiphysicsBranch([In, MarshalAs(UnmanagedType.BStr)] string bsAnalysisType, [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pPhysicsTypeColl, [In, MarshalAs(UnmanagedType.BStr)] string bsSolverType, [In] int modelID, [In] bool vbHasUpstreamEnvironment, [In] bool vbAcousticMultiphysics);

        /// <summary>
        /// This has the same shape as GenerateCDBFilesFromResultTime, with time and scale-factor
        /// doubles and mesh-file strings, and a BSTR result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GenerateMechdatFilesFromResultTime([In] int environmentID,
                                                  [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pdTimeColl,
                                                  [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pdScaleFactorColl,
                                                  [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pbsMeshFileColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UserTransaction([In] bool vbEnd);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeEnhancedModelProjectDirectory([In, MarshalAs(UnmanagedType.BStr)] string bsOldDir, [In, MarshalAs(UnmanagedType.BStr)] string bsNewDir);

        /// <summary>
        /// Callers that omit vbIs2D get false compiled in; vbEmptyAttach has no default and must
        /// always be given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int CreateModel([In] bool vbEmptyAttach, [In] bool vbIs2D = false);

        /// <summary>
        /// The [Out] bool comes back as a VARIANT_BOOL written by the callee. Callers can read it
        /// only after the call returns without an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReplaceGeometry([In, MarshalAs(UnmanagedType.BStr)] string bsPIName, [In, MarshalAs(UnmanagedType.BStr)] string bsFilename, [In] bool vbAllowMeshing, [In, MarshalAs(UnmanagedType.Interface)] IModelAssemblyFileOptionColl pFileOptionColl, [Out] out bool vbBreakAssoc);

        /// <summary>
        /// The first four parameters match ReplaceGeometry, but the call ends with an input flag
        /// instead of an output one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AttachGeometryNew([In, MarshalAs(UnmanagedType.BStr)] string bsPIName, [In, MarshalAs(UnmanagedType.BStr)] string bsFilename, [In] bool vbAllowMeshing, [In, MarshalAs(UnmanagedType.Interface)] IModelAssemblyFileOptionColl pFileOptionColl, [In] bool vbFromGeometry);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReactToGeometryChange();

        /// <summary>
        /// These parameters have no [In]; being by value, they are still input-only. The int flag
        /// follows the message string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendMessageToSimulation([MarshalAs(UnmanagedType.BStr)] string bsMessage, int iMessageFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateExternalEnhancedModel([In] Melmedex.Common.Interop.DSObjectTypes.DSExternalEnhancedModelType eEnhancedType);
        /// <summary>
        /// Two out collections, one UINT and one BSTR, are filled in the same call and arrive as
        /// separate wrappers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CollectExportedTopoSmoothingResults([In] int envId, [MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl ppExportedTopoSmoothingResults, [MarshalAs(UnmanagedType.Interface)] out IAnsBSTRColl ppExportedTopoSmoothingPaths);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsVARIANTColl GetCondensedPartIds();

        /// <summary>
        /// Two ints, object ID then dispID, come before the path collection; the ints are easy to
        /// swap.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateFilePaths([In] int objectID, [In] int dispID, [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl path);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void NewExtensionLoaded();

        /// <summary>
        /// This has its own slot and takes only the callback, with no progress object, unlike
        /// RunInBackgroundWithProgress.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RunInBackgroundWithProgress2([In, MarshalAs(UnmanagedType.Interface)] IAnsDelegate pCallback);

        /// <summary>
        /// The elapsed time is a double in seconds, passed with the model int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddExternalImportElapsedTime([In] int modelId, [In] double dTimeInSecs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool DoesPartAssemblyExist();

        /// <summary>
        /// The model int comes before the environment int, and then the path.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WriteSCPFiles([In] int modelId, [In] int envId, [In, MarshalAs(UnmanagedType.BStr)] string filePath);

        /// <summary>
        /// Three bools follow the file name, and only their position tells them apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExportDeformationResultObj([In] int environmentID, [In, MarshalAs(UnmanagedType.BStr)] string bsFileName, [In] bool vbExportPerResult, [In] bool vbWriteDeformedNodeLocations, [In] bool vbWriteDeformationsInNormal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBSTRColl GetFSIPhysicsTypeDataToTransfer([In] int environmentID, [In, MarshalAs(UnmanagedType.BStr)] string solverName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitializeAMSetupObj();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetWBProjectID([In, MarshalAs(UnmanagedType.BStr)] string bsWBProjectID);
        /// <summary>
        /// This is the last vtable slot. A new member belongs at the same position the native
        /// interface gives it, so appending after this line matches only a native method added
        /// after this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetGeometryCellInformation([In] int dsModelId, [In, MarshalAs(UnmanagedType.BStr)] string geometryCellId, [In] bool hasCellInSystem);
    }
}
