/*
 * Declares a managed view of a native COM interface so .NET code can call an unmanaged object
 * through its vtable. The members cover objects addressed by unsigned integer ids, class
 * registration, services keyed by Guid, system variables, events, attributes, files and
 * preferences. Nothing here has a body: each member is a slot whose position, parameter types and
 * marshaling attributes must match the native interface exactly. A failing HRESULT surfaces as a
 * COMException, while the many out int status parameters carry a separate result that callers must
 * check themselves.
 */
namespace Melmedex.Common.Interop.DSCALCore
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the IID queried when a COM object is cast to this interface. InterfaceIsIUnknown
    /// means the slots start right after QueryInterface, AddRef and Release and follow declaration
    /// order, with no IDispatch slots. Inserting, removing or reordering any member below shifts
    /// every later slot, so calls land on the wrong native method. Member names play no part in
    /// this binding; only order and signature do.
    /// </summary>
    [Guid("e406d072-9FE9-403D-A8B0-2F3103ACCF6A"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSCALAccessor
    {
        /// <summary>
        /// For a parameter typed object, IUnknown marshaling passes the object's IUnknown pointer
        /// rather than a specific interface, so any COM-visible object is accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void init([In, MarshalAs(UnmanagedType.IUnknown)] object pDSCal);
        /// <summary>
        /// When the native side returns a null interface pointer, ppObject comes back null rather
        /// than throwing, so callers must test it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getObject([In] uint objId, [MarshalAs(UnmanagedType.Interface)] out object ppObject);
        /// <summary>
        /// The default for sourceId is a C# compile-time default: a caller that omits it sends 0,
        /// and that value is fixed into the calling assembly when it compiles. iIsTrans crosses as
        /// a plain 32-bit integer with no bool conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void addObject(out uint pObjId, [In, MarshalAs(UnmanagedType.Interface)] object pObj, [In] int iIsTrans, [In] uint sourceId = 0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void addObjectWithReservedId([In] ref uint pObjId, [In, MarshalAs(UnmanagedType.Interface)] object pObj, [In] int iIsTrans, [In] uint sourceId = 0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void eraseObject([In] uint objId, out uint pulStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void nextId(out uint pObjId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void generateNewId(out uint pObjId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGroup([In, MarshalAs(UnmanagedType.BStr)] string csName, [MarshalAs(UnmanagedType.Interface)] out object ppGroup, out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setGroup([In, MarshalAs(UnmanagedType.BStr)] string csName, [In, MarshalAs(UnmanagedType.Interface)] object pGroup, out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSysVar([In, MarshalAs(UnmanagedType.BStr)] string csKey, [MarshalAs(UnmanagedType.BStr)] out string pcsValue, out int piReadOnly, out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSysVar2([In] int iIndex, [MarshalAs(UnmanagedType.BStr)] out string pcsKey, [MarshalAs(UnmanagedType.BStr)] out string pcsValue, out int piReadOnly, out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSysVar([In, MarshalAs(UnmanagedType.BStr)] string csKey, [In, MarshalAs(UnmanagedType.BStr)] string csValue, [In] int iReadOnly, out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void registerCommand([In, MarshalAs(UnmanagedType.BStr)] string csStr, [In, MarshalAs(UnmanagedType.Interface)] object pdsCallback);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void registerClass([In] uint ulClsid, [In, MarshalAs(UnmanagedType.Interface)] object pPseudoConstructor, [In] int iVersion, out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void createInstance([In] uint ulClsid, [MarshalAs(UnmanagedType.Interface)] out object ppObject);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void lookupClass([In] uint ulClsid, out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void lookupClassVersion([In] uint ulClsid, out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void callCommand([In, MarshalAs(UnmanagedType.BStr)] string csCmd, out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void loadService([In] ref Guid pServiceId, out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void addService([In] ref Guid pServiceId, [In, MarshalAs(UnmanagedType.IUnknown)] object pIPtr, out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void unloadService([In] ref Guid pServiceId, out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getServicePtr([In] ref Guid pServiceId, [MarshalAs(UnmanagedType.IUnknown)] out object ppIPtr, out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setOnInitParam([In, MarshalAs(UnmanagedType.IUnknown)] object pIParam);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void loadServices([In, MarshalAs(UnmanagedType.BStr)] string csFilename);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void attachAttribute([In, MarshalAs(UnmanagedType.Interface)] object pPartId, [In, MarshalAs(UnmanagedType.Interface)] object pReference, [In] uint objId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void detachAttribute([In, MarshalAs(UnmanagedType.Interface)] object pPartId, [In, MarshalAs(UnmanagedType.Interface)] object pReference, [In] uint objId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAttributes([In, MarshalAs(UnmanagedType.Interface)] object pPartId, [In, MarshalAs(UnmanagedType.Interface)] object pReference, [MarshalAs(UnmanagedType.Interface)] out object ppIdList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAttributeCell();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAttributeOwners([In] uint objectId, [MarshalAs(UnmanagedType.Interface)] out object ppRefs);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void highlightList([In, MarshalAs(UnmanagedType.Interface)] object pPartId, [In, MarshalAs(UnmanagedType.Interface)] object topoidList, [In] int iFlag, out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void highlightVertexList([MarshalAs(UnmanagedType.IUnknown)] object pDSVertexList, uint entityFlag, uint drawFlags);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void AddLabel([In] int dbid, [In] int clsid, [In, MarshalAs(UnmanagedType.BStr)] string bsText, [In] double x, [In] double y, [In] double z, out int labelId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveLabel([In] int labelId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void fireEvent([In] int type, [In, MarshalAs(UnmanagedType.Interface)] object pEvent, [In] int iFireNow, out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void addEventHandler([In] int type, [In, MarshalAs(UnmanagedType.Interface)] object pHandler, out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void delEventHandler([In] int type, [In, MarshalAs(UnmanagedType.Interface)] object pHandler, out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void suppressEvents(out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void enableEvents(out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void docCurrent([MarshalAs(UnmanagedType.Interface)] out object ppDoc);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void docGetDB([In, MarshalAs(UnmanagedType.Interface)] object pDoc, [MarshalAs(UnmanagedType.Interface)] out object ppDb);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void fileOpen([In, MarshalAs(UnmanagedType.BStr)] string filename);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void fileSaveAs([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress pProgress);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void fileNew();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void fileClose();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setInteractorProvider([In, MarshalAs(UnmanagedType.Interface)] object pIP);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getInteractorProvider([MarshalAs(UnmanagedType.Interface)] out object pIP);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void handlePartnerDataOnFileOperation([In] int bVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSysVarEx([In, MarshalAs(UnmanagedType.BStr)] string csKey, [In, MarshalAs(UnmanagedType.BStr)] string csValue, [In] int iReadOnly, [In] int iVarType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSysVarEx([In, MarshalAs(UnmanagedType.BStr)] string csKey, [MarshalAs(UnmanagedType.BStr)] out string pcsValue, out int piReadOnly, out int piVarType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSysVar2Ex([In] int iIndex, [MarshalAs(UnmanagedType.BStr)] out string pcsKey, [MarshalAs(UnmanagedType.BStr)] out string pcsValue, out int piReadOnly, out int piVarType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getActivePartMgr([MarshalAs(UnmanagedType.IUnknown)] ref object pPartMgr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setActivePartMgr([MarshalAs(UnmanagedType.IUnknown)] object pPartMgr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGeometryGraphicsEngine([MarshalAs(UnmanagedType.IUnknown)] ref object pGraphicsEngine);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setStringTable([MarshalAs(UnmanagedType.IUnknown)] object pStringTableUnk);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void localString([In, MarshalAs(UnmanagedType.BStr)] string bsStringId, [MarshalAs(UnmanagedType.BStr)] out string pbsString);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void localFillString([In, MarshalAs(UnmanagedType.BStr)] string bsStringId, [In, MarshalAs(UnmanagedType.BStr)] string bsStringFill, [MarshalAs(UnmanagedType.BStr)] out string pbsString);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setScriptObj([In, MarshalAs(UnmanagedType.IDispatch)] object pScriptObjDisp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void scriptCallBack_0([In, MarshalAs(UnmanagedType.BStr)] string methodName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void verifyInternalCommunications();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setGraphicsHandler([MarshalAs(UnmanagedType.IUnknown)] object pGfxMgr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setErrorFeedbackHandler([MarshalAs(UnmanagedType.IUnknown)] object pFeedbackUnk);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void sendErrorFeedback([MarshalAs(UnmanagedType.BStr)] string bsMsg, [MarshalAs(UnmanagedType.BStr)] string bsFile, int lLineNo, uint hres);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setPreferenceManager([In, MarshalAs(UnmanagedType.IUnknown)] object pPrefMgrUnk);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Preference([In, MarshalAs(UnmanagedType.BStr)] string bsPreferenceId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object PreferenceList([In, MarshalAs(UnmanagedType.BStr)] string bsPreferenceId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSecurityBoss([MarshalAs(UnmanagedType.IUnknown)] object pSecurityUnk);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSecurityBoss([MarshalAs(UnmanagedType.IUnknown)] ref object ppSecurityUnk);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void fileDetails([In, MarshalAs(UnmanagedType.BStr)] string filename, [MarshalAs(UnmanagedType.BStr)] out string pDescription);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getWorkingDirectory();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getJobName();
        /// <summary>
        /// Both strings are sent in a single call; getWorkingDirectory and getJobName read them
        /// back as return values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setInitalWorkDirAndJob([In, MarshalAs(UnmanagedType.BStr)] string bsWorkDir, [In, MarshalAs(UnmanagedType.BStr)] string bsJobName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setTreeRoot([In, MarshalAs(UnmanagedType.IDispatch)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object getEDApplet();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void putEDApplet([In, MarshalAs(UnmanagedType.IDispatch)] object pVal);
        /// <summary>
        /// vtValue is packed into a VARIANT from the managed value's type. By default, bool
        /// parameters on COM interface methods cross as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AssignPreference([In, MarshalAs(UnmanagedType.BStr)] string bsPreferenceId, [In, MarshalAs(UnmanagedType.Struct)] object vtValue, [In] bool bCommitChangesNow);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDBVersion([MarshalAs(UnmanagedType.BStr)] out string versionName, out int versionNum, [MarshalAs(UnmanagedType.BStr)] out string productTypeString);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object getProjectLibrary();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateDefaultMaterials();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateDefaultMaterial();
        /// <summary>
        /// getDefaultMaterial, getDefaultConvection and getDefaultFieldMaterial receive IDispatch
        /// results through ref parameters, so the variable's prior value is also sent in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDefaultMaterial([MarshalAs(UnmanagedType.IDispatch)] ref object ppVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDefaultConvection([MarshalAs(UnmanagedType.IDispatch)] ref object ppVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateDefaultFieldMaterial();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDefaultFieldMaterial([MarshalAs(UnmanagedType.IDispatch)] ref object ppVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateDefaultConvection();
        [MethodImpl(MethodImplOptions.InternalCall)]
        int getEDAUnitSystemID();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void attachAttributeBySubset([In, MarshalAs(UnmanagedType.Interface)] object pPartId, [In, MarshalAs(UnmanagedType.Interface)] object pReference, [In] uint objId, [In] int iSubset);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void detachAttributeBySubset([In, MarshalAs(UnmanagedType.Interface)] object pPartId, [In, MarshalAs(UnmanagedType.Interface)] object pReference, [In] uint objId, [In] int iSubset);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setOnSaveDelegate([In, MarshalAs(UnmanagedType.IDispatch)] object pIEvtOnSaveDelegate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setOnLoadDelegate([In, MarshalAs(UnmanagedType.IDispatch)] object pIEvtOnLoadDelegate);

        /// <summary>
        /// A get-only property takes a single slot for its getter, at this point in the order. The
        /// attributes inside apply to the getter's return value, marshaled as IUnknown.
        /// </summary>
        object Solvers
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void fileProductVersionNumber([In, MarshalAs(UnmanagedType.BStr)] string filename, [MarshalAs(UnmanagedType.BStr)] out string pbstrProdVersionNumber);
        /// <summary>
        /// Unlike localFillString's single fill string, the fill values arrive as one IDispatch
        /// collection object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void localFillStringN([In, MarshalAs(UnmanagedType.BStr)] string bsStringId, [In, MarshalAs(UnmanagedType.IDispatch)] object pBSTRColl, [MarshalAs(UnmanagedType.BStr)] out string pbsString);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setWB([MarshalAs(UnmanagedType.IUnknown)] object pWbUnk);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getWB([MarshalAs(UnmanagedType.IUnknown)] ref object ppWbUnk);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setParameterSetItfHolder([MarshalAs(UnmanagedType.IUnknown)] object pParamSetItfHolder);
        /// <summary>
        /// Same as addEventHandler plus a BSTR handler name, with the status still in the last
        /// position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void addNamedEventHandler([In] int type, [In, MarshalAs(UnmanagedType.Interface)] object pHandler, [In, MarshalAs(UnmanagedType.BStr)] string bsHandlerName, out int piStatus);
        /// <summary>
        /// pushDataMutation and popDataMutation take no arguments and return no status, so only a
        /// failing HRESULT signals a problem.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void pushDataMutation();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void popDataMutation();
        /// <summary>
        /// The id collection is marshaled as an interface, and the class-id list as IUnknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void cloakObjects([In, MarshalAs(UnmanagedType.Interface)] object objIds, [In, MarshalAs(UnmanagedType.IUnknown)] object pClsidList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void uncloakAllObjects();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setPartManagerUseMarks(int useMarks);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setAppletMode([In, MarshalAs(UnmanagedType.BStr)] string bsAppletMode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAppletMode([MarshalAs(UnmanagedType.BStr)] out string pbsAppletMode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAppVersion([MarshalAs(UnmanagedType.BStr)] out string versionName, [MarshalAs(UnmanagedType.BStr)] out string productTypeString);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDBCodedVersionNumber(out uint pDBCodedVersionNum);
        /// <summary>
        /// All three collections come back as typed out interfaces, so the runtime performs
        /// QueryInterface for each; any of them may be null if the native side returns a null
        /// pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void readObjectsInfoStream([In, MarshalAs(UnmanagedType.BStr)] string filename, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pObjects, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pCLSIDs, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pNames);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void attachAttributeListBySubset([In, MarshalAs(UnmanagedType.IUnknown)] object pAnsMeshReferenceList, [In, MarshalAs(UnmanagedType.IUnknown)] object pAnsGeomReferenceList, [In] uint objId, [In] int iSubset);
        /// <summary>
        /// This member has the same signature as attachAttributeListBySubset, and the detach pair
        /// below matches the same way. Only slot position tells each pair apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void attachAttributeListBySubset_BWENDT([In, MarshalAs(UnmanagedType.IUnknown)] object pAnsMeshReferenceList, [In, MarshalAs(UnmanagedType.IUnknown)] object pAnsGeomReferenceList, [In] uint objId, [In] int iSubset);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void detachAttributeListBySubset([In, MarshalAs(UnmanagedType.IUnknown)] object pAnsMeshReferenceList, [In, MarshalAs(UnmanagedType.IUnknown)] object pAnsGeomReferenceList, [In] uint objId, [In] int iSubset);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void detachAttributeListBySubset_BWENDT([In, MarshalAs(UnmanagedType.IUnknown)] object pAnsMeshReferenceList, [In, MarshalAs(UnmanagedType.IUnknown)] object pAnsGeomReferenceList, [In] uint objId, [In] int iSubset);
        /// <summary>
        /// All three arguments are typed interfaces, so mismatched objects are rejected at compile
        /// time rather than at the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void fileAppend([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.ModelAssembly.IModelAssemblyFileOption pFileOptionColl, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.ModelAssembly.IModelAssemblyOptions pAssemblyOptions, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object getPartManagerFromFile([In, MarshalAs(UnmanagedType.BStr)] string bsDatabaseFile);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object getAssemblyMeshFromFile([In, MarshalAs(UnmanagedType.BStr)] string bsDatabaseFile);
        /// <summary>
        /// The bool return crosses as VARIANT_BOOL, the default for COM interface methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool isScanResumeEnabled([In, MarshalAs(UnmanagedType.BStr)] string bsDatabaseFile);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void scriptCallbackWithId([In, MarshalAs(UnmanagedType.BStr)] string methodName, [In] uint objId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDatabaseSavePath([MarshalAs(UnmanagedType.BStr)] out string pcsPath);
        /// <summary>
        /// queueEvents and dequeEvents, with their handler methods below, mirror the suppressEvents
        /// and addEventHandler family in shape: an int type, a handler and an out status.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void queueEvents(out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void dequeEvents(out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void addEventQueueHandler([In] int type, [In, MarshalAs(UnmanagedType.Interface)] object pHandler, out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void delEventQueueHandler([In] int type, [In, MarshalAs(UnmanagedType.Interface)] object pHandler, out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void addNamedEventQueueHandler([In] int type, [In, MarshalAs(UnmanagedType.Interface)] object pHandler, [In, MarshalAs(UnmanagedType.BStr)] string bsHandlerName, out int piStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void lightExit();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getExternalAppVersion([MarshalAs(UnmanagedType.BStr)] out string versionName, [MarshalAs(UnmanagedType.BStr)] out string productTypeString);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getExternalDBVersion([MarshalAs(UnmanagedType.BStr)] out string versionName, [MarshalAs(UnmanagedType.BStr)] out string versionNum, [MarshalAs(UnmanagedType.BStr)] out string productTypeString);
        /// <summary>
        /// bAddingAttributes crosses as VARIANT_BOOL, and the other arguments match
        /// attachAttributeListBySubset.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void updateAttributesBySubset([In, MarshalAs(UnmanagedType.IUnknown)] object pAnsMeshReferenceList, [In, MarshalAs(UnmanagedType.IUnknown)] object pAnsGeomReferenceList, [In] uint objId, [In] int iSubset, [In] bool bAddingAttributes);
        /// <summary>
        /// objId is ref, so the caller's initial value is sent and the native result is copied back
        /// into the same variable; setRoot takes it by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getRoot(ref uint objId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setRoot(uint objId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void scriptCallbackWithStrings([In, MarshalAs(UnmanagedType.BStr)] string methodName, [In, MarshalAs(UnmanagedType.BStr)] string bstrArg_1, [In, MarshalAs(UnmanagedType.BStr)] string bstrArg_2);
        /// <summary>
        /// IsMeshingMode, IsResultsMode and IsStandalone each return a bool directly as the
        /// method's out-retval.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsMeshingMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsResultsMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsStandalone();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getObjectsByType([In] uint clsid, [Out, MarshalAs(UnmanagedType.IUnknown)] IntPtr pObjectList, out uint numObjs);
        /// <summary>
        /// Takes the same uint class id as getObjectsByType but returns only the count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumObjectsByType([In] uint clsid, out uint numObjs);
        /// <summary>
        /// This is the last slot. A member added to match the native interface must sit at the same
        /// position as in the native declaration, and appending after this line leaves every
        /// existing slot unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCurrentVersionNumber(out uint versionNumber);
    }
}
