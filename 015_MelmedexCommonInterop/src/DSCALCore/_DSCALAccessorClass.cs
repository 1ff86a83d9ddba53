/*
 * Gives managed code a typed handle on a COM object: constructing this class makes the runtime
 * create the COM coclass whose CLSID is the Guid below, and every member is an extern call that
 * the runtime forwards to that object's IDSCALAccessor implementation. The class keeps no managed
 * fields, so all state lives in the COM object, and the runtime callable wrapper holds its
 * reference. The marshaling attributes decide how arguments cross the boundary: strings travel as
 * BSTRs, objects as IUnknown, IDispatch or interface pointers, and object values typed Struct as
 * VARIANTs. Many calls also report an outcome in an out int status, alongside any exception the
 * runtime raises for a failing HRESULT.
 */
namespace Melmedex.Common.Interop.DSCALCore
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport together with the Guid makes `new _DSCALAccessorClass()` a COM activation of that
    /// CLSID, not a managed allocation, and FCanCreate marks the coclass as creatable.
    /// ClassInterfaceType.None means no class interface is generated, so COM clients reach these
    /// members only through IDSCALAccessor. Every member is virtual extern, so the class has no
    /// managed method bodies.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3a99b2ec-62bc-4887-99fd-315f68e7ff06")]
    public class _DSCALAccessorClass : IDSCALAccessor
    {
        /// <summary>
        /// Takes any object and marshals it as a bare IUnknown pointer, so the callee gets no
        /// interface type and must query for what it needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void init([In] [MarshalAs(UnmanagedType.IUnknown)] object pDSCal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getObject([In] uint objId, [MarshalAs(UnmanagedType.Interface)] out object ppObject);

        /// <summary>
        /// The new id comes back through pObjId. sourceId defaults to 0, so callers that omit it
        /// pass 0 rather than leaving the value unset. iIsTrans is a plain 32-bit int, not a bool,
        /// so the callee sees the raw value with no VARIANT_BOOL conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void addObject(out uint pObjId, [In] [MarshalAs(UnmanagedType.Interface)] object pObj, [In] int iIsTrans, [In] uint sourceId = 0u);

        /// <summary>
        /// Unlike addObject, the id goes in by reference, so the caller must supply an initialized
        /// variable; the [In] attribute limits marshaling to the inbound direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void addObjectWithReservedId([In] ref uint pObjId, [In] [MarshalAs(UnmanagedType.Interface)] object pObj, [In] int iIsTrans, [In] uint sourceId = 0u);

        /// <summary>
        /// The result is split across two channels: a failing HRESULT surfaces as an exception,
        /// while pulStatus returns an unsigned status code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void eraseObject([In] uint objId, out uint pulStatus);

        /// <summary>
        /// Both this method and generateNewId hand back an unsigned 32-bit id through an out
        /// parameter and take no input. The signature alone does not show whether either one
        /// reserves the id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void nextId(out uint pObjId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void generateNewId(out uint pObjId);

        /// <summary>
        /// The group name goes over as a BSTR and the group comes back as an interface pointer
        /// wrapped in a runtime callable wrapper. piStatus carries an int outcome beside the
        /// HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getGroup([In] [MarshalAs(UnmanagedType.BStr)] string csName, [MarshalAs(UnmanagedType.Interface)] out object ppGroup, out int piStatus);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setGroup([In] [MarshalAs(UnmanagedType.BStr)] string csName, [In] [MarshalAs(UnmanagedType.Interface)] object pGroup, out int piStatus);

        /// <summary>
        /// One call returns three values: the value string as a BSTR that the marshaler turns into
        /// a managed string, a read-only flag as an int, and a status int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getSysVar([In] [MarshalAs(UnmanagedType.BStr)] string csKey, [MarshalAs(UnmanagedType.BStr)] out string pcsValue, out int piReadOnly, out int piStatus);

        /// <summary>
        /// The index-based form returns both key and value, which allows walking entries by integer
        /// position instead of by name. The signature does not show what marks the last index, so
        /// callers have to rely on piStatus or on the exception path.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getSysVar2([In] int iIndex, [MarshalAs(UnmanagedType.BStr)] out string pcsKey, [MarshalAs(UnmanagedType.BStr)] out string pcsValue, out int piReadOnly, out int piStatus);

        /// <summary>
        /// iReadOnly is sent as an int and matches the piReadOnly value that getSysVar and
        /// getSysVar2 read back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setSysVar([In] [MarshalAs(UnmanagedType.BStr)] string csKey, [In] [MarshalAs(UnmanagedType.BStr)] string csValue, [In] int iReadOnly, out int piStatus);

        /// <summary>
        /// The callback object is marshaled as an interface pointer, so the COM side may keep a
        /// reference to it beyond this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void registerCommand([In] [MarshalAs(UnmanagedType.BStr)] string csStr, [In] [MarshalAs(UnmanagedType.Interface)] object pdsCallback);

        /// <summary>
        /// The CLSID here is a 32-bit unsigned number, not a Guid. The same uint form is used by
        /// createInstance, lookupClass, lookupClassVersion, getObjectsByType and
        /// getNumObjectsByType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void registerClass([In] uint ulClsid, [In] [MarshalAs(UnmanagedType.Interface)] object pPseudoConstructor, [In] int iVersion, out int piStatus);

        /// <summary>
        /// The instance comes back as an interface pointer for the given numeric class id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void createInstance([In] uint ulClsid, [MarshalAs(UnmanagedType.Interface)] out object ppObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void lookupClass([In] uint ulClsid, out int piStatus);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void lookupClassVersion([In] uint ulClsid, out int piStatus);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void callCommand([In] [MarshalAs(UnmanagedType.BStr)] string csCmd, out int piStatus);

        /// <summary>
        /// `ref Guid` passes a pointer to the caller's Guid, so the argument must be a variable,
        /// not a temporary. [In] keeps the Guid from being copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void loadService([In] ref Guid pServiceId, out int piStatus);

        /// <summary>
        /// The service pointer goes over as IUnknown and is keyed by the same Guid form used by
        /// loadService, unloadService and getServicePtr.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void addService([In] ref Guid pServiceId, [In] [MarshalAs(UnmanagedType.IUnknown)] object pIPtr, out int piStatus);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void unloadService([In] ref Guid pServiceId, out int piStatus);

        /// <summary>
        /// Returns the service as IUnknown inside an out object, so the caller casts it or queries
        /// it for a typed interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getServicePtr([In] ref Guid pServiceId, [MarshalAs(UnmanagedType.IUnknown)] out object ppIPtr, out int piStatus);

        /// <summary>
        /// The parameter is marshaled as IUnknown. Nothing is returned and there is no status out
        /// parameter, so a failure can only surface as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setOnInitParam([In] [MarshalAs(UnmanagedType.IUnknown)] object pIParam);

        /// <summary>
        /// Takes a filename as a BSTR. Like setOnInitParam, it has no status parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void loadServices([In] [MarshalAs(UnmanagedType.BStr)] string csFilename);

        /// <summary>
        /// The part id and reference are passed as interface pointers and the attribute as a
        /// numeric object id. detachAttribute takes the identical parameter list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void attachAttribute([In] [MarshalAs(UnmanagedType.Interface)] object pPartId, [In] [MarshalAs(UnmanagedType.Interface)] object pReference, [In] uint objId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void detachAttribute([In] [MarshalAs(UnmanagedType.Interface)] object pPartId, [In] [MarshalAs(UnmanagedType.Interface)] object pReference, [In] uint objId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getAttributes([In] [MarshalAs(UnmanagedType.Interface)] object pPartId, [In] [MarshalAs(UnmanagedType.Interface)] object pReference, [MarshalAs(UnmanagedType.Interface)] out object ppIdList);

        /// <summary>
        /// Takes no arguments and returns nothing, so any result stays inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getAttributeCell();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getAttributeOwners([In] uint objectId, [MarshalAs(UnmanagedType.Interface)] out object ppRefs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void highlightList([In] [MarshalAs(UnmanagedType.Interface)] object pPartId, [In] [MarshalAs(UnmanagedType.Interface)] object topoidList, [In] int iFlag, out int piStatus);

        /// <summary>
        /// Unlike most members, these parameters carry no [In] attribute; the list goes over as
        /// IUnknown and the two flag words as raw uint values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void highlightVertexList([MarshalAs(UnmanagedType.IUnknown)] object pDSVertexList, uint entityFlag, uint drawFlags);

        /// <summary>
        /// EditorBrowsable Never hides this member from IntelliSense without changing whether it
        /// can be called. The coordinates are passed as three doubles by value, and labelId returns
        /// an int that RemoveLabel takes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void AddLabel([In] int dbid, [In] int clsid, [In] [MarshalAs(UnmanagedType.BStr)] string bsText, [In] double x, [In] double y, [In] double z, out int labelId);

        /// <summary>
        /// Takes the int label id produced by AddLabel.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveLabel([In] int labelId);

        /// <summary>
        /// Event type and fire-now flag are plain ints, so any nonzero value reaches the callee
        /// unchanged. The event object goes over as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void fireEvent([In] int type, [In] [MarshalAs(UnmanagedType.Interface)] object pEvent, [In] int iFireNow, out int piStatus);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void addEventHandler([In] int type, [In] [MarshalAs(UnmanagedType.Interface)] object pHandler, out int piStatus);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void delEventHandler([In] int type, [In] [MarshalAs(UnmanagedType.Interface)] object pHandler, out int piStatus);

        /// <summary>
        /// Both this method and enableEvents take no input and return only a status int, so their
        /// effect is state kept in the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void suppressEvents(out int piStatus);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void enableEvents(out int piStatus);

        /// <summary>
        /// The current document comes back as an interface pointer. docGetDB takes such a document
        /// and returns its database object the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void docCurrent([MarshalAs(UnmanagedType.Interface)] out object ppDoc);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void docGetDB([In] [MarshalAs(UnmanagedType.Interface)] object pDoc, [MarshalAs(UnmanagedType.Interface)] out object ppDb);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void fileOpen([In] [MarshalAs(UnmanagedType.BStr)] string filename);

        /// <summary>
        /// The progress argument is typed as IAnsProgress rather than object, so the compiler
        /// checks that callers pass that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void fileSaveAs([In] [MarshalAs(UnmanagedType.BStr)] string filename, [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress pProgress);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void fileNew();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void fileClose();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setInteractorProvider([In] [MarshalAs(UnmanagedType.Interface)] object pIP);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getInteractorProvider([MarshalAs(UnmanagedType.Interface)] out object pIP);

        /// <summary>
        /// The value is an int, not a bool, so no VARIANT_BOOL conversion applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void handlePartnerDataOnFileOperation([In] int bVal);

        /// <summary>
        /// The Ex forms add an int variable type to the key, value and read-only data of setSysVar,
        /// getSysVar and getSysVar2. Here the set form returns no status, unlike setSysVar.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setSysVarEx([In] [MarshalAs(UnmanagedType.BStr)] string csKey, [In] [MarshalAs(UnmanagedType.BStr)] string csValue, [In] int iReadOnly, [In] int iVarType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getSysVarEx([In] [MarshalAs(UnmanagedType.BStr)] string csKey, [MarshalAs(UnmanagedType.BStr)] out string pcsValue, out int piReadOnly, out int piVarType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getSysVar2Ex([In] int iIndex, [MarshalAs(UnmanagedType.BStr)] out string pcsKey, [MarshalAs(UnmanagedType.BStr)] out string pcsValue, out int piReadOnly, out int piVarType);

        /// <summary>
        /// `ref object` sends the caller's current value in as IUnknown and replaces it with the
        /// returned pointer. C# requires the variable to be initialized first, for example to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getActivePartMgr([MarshalAs(UnmanagedType.IUnknown)] ref object pPartMgr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setActivePartMgr([MarshalAs(UnmanagedType.IUnknown)] object pPartMgr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getGeometryGraphicsEngine([MarshalAs(UnmanagedType.IUnknown)] ref object pGraphicsEngine);

        /// <summary>
        /// The table is sent as IUnknown. localString and localFillString then take string ids as
        /// BSTRs and return the resulting text through out BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setStringTable([MarshalAs(UnmanagedType.IUnknown)] object pStringTableUnk);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void localString([In] [MarshalAs(UnmanagedType.BStr)] string bsStringId, [MarshalAs(UnmanagedType.BStr)] out string pbsString);

        /// <summary>
        /// Takes a second BSTR as fill text. localFillStringN takes an IDispatch collection instead
        /// of a single string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void localFillString([In] [MarshalAs(UnmanagedType.BStr)] string bsStringId, [In] [MarshalAs(UnmanagedType.BStr)] string bsStringFill, [MarshalAs(UnmanagedType.BStr)] out string pbsString);

        /// <summary>
        /// The script object is marshaled as IDispatch, so the COM side talks to it through
        /// late-bound dispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setScriptObj([In] [MarshalAs(UnmanagedType.IDispatch)] object pScriptObjDisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void scriptCallBack_0([In] [MarshalAs(UnmanagedType.BStr)] string methodName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void verifyInternalCommunications();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setGraphicsHandler([MarshalAs(UnmanagedType.IUnknown)] object pGfxMgr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setErrorFeedbackHandler([MarshalAs(UnmanagedType.IUnknown)] object pFeedbackUnk);

        /// <summary>
        /// hres is a uint, so an HRESULT held in an int, such as one from
        /// Marshal.GetHRForException, needs an unchecked cast: 0x80004005 is negative as an int but
        /// fits a uint as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void sendErrorFeedback([MarshalAs(UnmanagedType.BStr)] string bsMsg, [MarshalAs(UnmanagedType.BStr)] string bsFile, int lLineNo, uint hres);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setPreferenceManager([In] [MarshalAs(UnmanagedType.IUnknown)] object pPrefMgrUnk);

        /// <summary>
        /// The return type is object marshaled as Struct, which is a VARIANT. The managed caller
        /// gets a boxed value whose runtime type depends on the VARIANT type the callee set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Preference([In] [MarshalAs(UnmanagedType.BStr)] string bsPreferenceId);

        /// <summary>
        /// Same BSTR id as Preference, but the result is an IUnknown pointer, not a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object PreferenceList([In] [MarshalAs(UnmanagedType.BStr)] string bsPreferenceId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setSecurityBoss([MarshalAs(UnmanagedType.IUnknown)] object pSecurityUnk);

        /// <summary>
        /// A ref IUnknown round trip like getActivePartMgr: the passed-in value is marshaled in,
        /// and the returned pointer replaces it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getSecurityBoss([MarshalAs(UnmanagedType.IUnknown)] ref object ppSecurityUnk);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void fileDetails([In] [MarshalAs(UnmanagedType.BStr)] string filename, [MarshalAs(UnmanagedType.BStr)] out string pDescription);

        /// <summary>
        /// Returns the BSTR directly as the return value instead of through an out parameter, so
        /// the call reads as a plain function.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getWorkingDirectory();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getJobName();

        /// <summary>
        /// Sets two BSTRs in one call. getWorkingDirectory and getJobName read them back one at a
        /// time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setInitalWorkDirAndJob([In] [MarshalAs(UnmanagedType.BStr)] string bsWorkDir, [In] [MarshalAs(UnmanagedType.BStr)] string bsJobName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setTreeRoot([In] [MarshalAs(UnmanagedType.IDispatch)] object pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object getEDApplet();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void putEDApplet([In] [MarshalAs(UnmanagedType.IDispatch)] object pVal);

        /// <summary>
        /// vtValue goes over as a VARIANT, so any value that COM can represent as a VARIANT may be
        /// passed. The bool has no MarshalAs and so uses the COM default, VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AssignPreference([In] [MarshalAs(UnmanagedType.BStr)] string bsPreferenceId, [In] [MarshalAs(UnmanagedType.Struct)] object vtValue, [In] bool bCommitChangesNow);

        /// <summary>
        /// Mixes output types: two BSTR strings and an int version number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getDBVersion([MarshalAs(UnmanagedType.BStr)] out string versionName, out int versionNum, [MarshalAs(UnmanagedType.BStr)] out string productTypeString);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object getProjectLibrary();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateDefaultMaterials();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateDefaultMaterial();

        /// <summary>
        /// The ref IDispatch form needs an initialized variable, and its current value is marshaled
        /// in before the returned pointer replaces it. getDefaultConvection and
        /// getDefaultFieldMaterial follow the same pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getDefaultMaterial([MarshalAs(UnmanagedType.IDispatch)] ref object ppVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getDefaultConvection([MarshalAs(UnmanagedType.IDispatch)] ref object ppVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateDefaultFieldMaterial();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getDefaultFieldMaterial([MarshalAs(UnmanagedType.IDispatch)] ref object ppVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateDefaultConvection();

        /// <summary>
        /// Returns an int directly, so an error can reach the caller only as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int getEDAUnitSystemID();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void attachAttributeBySubset([In] [MarshalAs(UnmanagedType.Interface)] object pPartId, [In] [MarshalAs(UnmanagedType.Interface)] object pReference, [In] uint objId, [In] int iSubset);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void detachAttributeBySubset([In] [MarshalAs(UnmanagedType.Interface)] object pPartId, [In] [MarshalAs(UnmanagedType.Interface)] object pReference, [In] uint objId, [In] int iSubset);

        /// <summary>
        /// The save delegate is marshaled as IDispatch. setOnLoadDelegate takes its load
        /// counterpart in the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setOnSaveDelegate([In] [MarshalAs(UnmanagedType.IDispatch)] object pIEvtOnSaveDelegate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setOnLoadDelegate([In] [MarshalAs(UnmanagedType.IDispatch)] object pIEvtOnLoadDelegate);

        /// <summary>
        /// A read-only property whose getter returns IUnknown. It has no setter and its value
        /// cannot be assigned through this class.
        /// </summary>
        public virtual extern object Solvers
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void fileProductVersionNumber([In] [MarshalAs(UnmanagedType.BStr)] string filename, [MarshalAs(UnmanagedType.BStr)] out string pbstrProdVersionNumber);

        /// <summary>
        /// The fill values come as an IDispatch collection, not as one string like localFillString.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void localFillStringN([In] [MarshalAs(UnmanagedType.BStr)] string bsStringId, [In] [MarshalAs(UnmanagedType.IDispatch)] object pBSTRColl, [MarshalAs(UnmanagedType.BStr)] out string pbsString);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setWB([MarshalAs(UnmanagedType.IUnknown)] object pWbUnk);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getWB([MarshalAs(UnmanagedType.IUnknown)] ref object ppWbUnk);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setParameterSetItfHolder([MarshalAs(UnmanagedType.IUnknown)] object pParamSetItfHolder);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void addNamedEventHandler([In] int type, [In] [MarshalAs(UnmanagedType.Interface)] object pHandler, [In] [MarshalAs(UnmanagedType.BStr)] string bsHandlerName, out int piStatus);

        /// <summary>
        /// Takes no arguments, returns nothing and has no status. popDataMutation has the same
        /// shape, so whatever they change is kept inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void pushDataMutation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void popDataMutation();

        /// <summary>
        /// The id set goes over as an interface pointer and the class-id list as IUnknown.
        /// uncloakAllObjects takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void cloakObjects([In] [MarshalAs(UnmanagedType.Interface)] object objIds, [In] [MarshalAs(UnmanagedType.IUnknown)] object pClsidList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void uncloakAllObjects();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setPartManagerUseMarks(int useMarks);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setAppletMode([In] [MarshalAs(UnmanagedType.BStr)] string bsAppletMode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getAppletMode([MarshalAs(UnmanagedType.BStr)] out string pbsAppletMode);

        /// <summary>
        /// Returns two BSTRs. Unlike getDBVersion, it has no numeric version output.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getAppVersion([MarshalAs(UnmanagedType.BStr)] out string versionName, [MarshalAs(UnmanagedType.BStr)] out string productTypeString);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getDBCodedVersionNumber(out uint pDBCodedVersionNum);

        /// <summary>
        /// Three typed collection interfaces come back through out parameters: two uint collections
        /// and one BSTR collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void readObjectsInfoStream([In] [MarshalAs(UnmanagedType.BStr)] string filename, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pObjects, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pCLSIDs, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pNames);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void attachAttributeListBySubset([In] [MarshalAs(UnmanagedType.IUnknown)] object pAnsMeshReferenceList, [In] [MarshalAs(UnmanagedType.IUnknown)] object pAnsGeomReferenceList, [In] uint objId, [In] int iSubset);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void attachAttributeListBySubset_BWENDT([In] [MarshalAs(UnmanagedType.IUnknown)] object pAnsMeshReferenceList, [In] [MarshalAs(UnmanagedType.IUnknown)] object pAnsGeomReferenceList, [In] uint objId, [In] int iSubset);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void detachAttributeListBySubset([In] [MarshalAs(UnmanagedType.IUnknown)] object pAnsMeshReferenceList, [In] [MarshalAs(UnmanagedType.IUnknown)] object pAnsGeomReferenceList, [In] uint objId, [In] int iSubset);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void detachAttributeListBySubset_BWENDT([In] [MarshalAs(UnmanagedType.IUnknown)] object pAnsMeshReferenceList, [In] [MarshalAs(UnmanagedType.IUnknown)] object pAnsGeomReferenceList, [In] uint objId, [In] int iSubset);

        /// <summary>
        /// All three arguments are typed interfaces, so callers must supply objects that implement
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void fileAppend([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.ModelAssembly.IModelAssemblyFileOption pFileOptionColl, [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.ModelAssembly.IModelAssemblyOptions pAssemblyOptions, [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);

        /// <summary>
        /// Returns an IUnknown pointer for a database file path given as a BSTR.
        /// getAssemblyMeshFromFile has the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object getPartManagerFromFile([In] [MarshalAs(UnmanagedType.BStr)] string bsDatabaseFile);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object getAssemblyMeshFromFile([In] [MarshalAs(UnmanagedType.BStr)] string bsDatabaseFile);

        /// <summary>
        /// The bool return has no MarshalAs and so uses the COM default, VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool isScanResumeEnabled([In] [MarshalAs(UnmanagedType.BStr)] string bsDatabaseFile);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void scriptCallbackWithId([In] [MarshalAs(UnmanagedType.BStr)] string methodName, [In] uint objId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getDatabaseSavePath([MarshalAs(UnmanagedType.BStr)] out string pcsPath);

        /// <summary>
        /// Mirrors suppressEvents and enableEvents: no input, only a status int. The queue-handler
        /// methods that follow repeat the type, handler and status shape of the direct
        /// event-handler methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void queueEvents(out int piStatus);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void dequeEvents(out int piStatus);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void addEventQueueHandler([In] int type, [In] [MarshalAs(UnmanagedType.Interface)] object pHandler, out int piStatus);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void delEventQueueHandler([In] int type, [In] [MarshalAs(UnmanagedType.Interface)] object pHandler, out int piStatus);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void addNamedEventQueueHandler([In] int type, [In] [MarshalAs(UnmanagedType.Interface)] object pHandler, [In] [MarshalAs(UnmanagedType.BStr)] string bsHandlerName, out int piStatus);

        /// <summary>
        /// Takes no arguments, returns nothing and has no status, so an outcome can only be seen as
        /// an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void lightExit();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getExternalAppVersion([MarshalAs(UnmanagedType.BStr)] out string versionName, [MarshalAs(UnmanagedType.BStr)] out string productTypeString);

        /// <summary>
        /// Unlike getDBVersion, the version number here is returned as a BSTR, not an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getExternalDBVersion([MarshalAs(UnmanagedType.BStr)] out string versionName, [MarshalAs(UnmanagedType.BStr)] out string versionNum, [MarshalAs(UnmanagedType.BStr)] out string productTypeString);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void updateAttributesBySubset([In] [MarshalAs(UnmanagedType.IUnknown)] object pAnsMeshReferenceList, [In] [MarshalAs(UnmanagedType.IUnknown)] object pAnsGeomReferenceList, [In] uint objId, [In] int iSubset, [In] bool bAddingAttributes);

        /// <summary>
        /// `ref uint` requires an initialized variable whose value is sent in and overwritten by
        /// the returned root id. setRoot takes the id by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getRoot(ref uint objId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setRoot(uint objId);

        /// <summary>
        /// Passes the method name and exactly two BSTR arguments. scriptCallbackWithId passes a
        /// uint id instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void scriptCallbackWithStrings([In] [MarshalAs(UnmanagedType.BStr)] string methodName, [In] [MarshalAs(UnmanagedType.BStr)] string bstrArg_1, [In] [MarshalAs(UnmanagedType.BStr)] string bstrArg_2);

        /// <summary>
        /// Like IsResultsMode and IsStandalone, it returns a VARIANT_BOOL that the marshaler
        /// converts to a managed bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsMeshingMode();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsResultsMode();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsStandalone();

        /// <summary>
        /// pObjectList is a raw IntPtr, so the marshaler does no interface conversion and the
        /// caller handles the pointer's memory. The member is hidden from IntelliSense, and numObjs
        /// returns a count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void getObjectsByType([In] uint clsid, [Out] [MarshalAs(UnmanagedType.IUnknown)] IntPtr pObjectList, out uint numObjs);

        /// <summary>
        /// Takes the same uint class id as getObjectsByType but returns only the count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNumObjectsByType([In] uint clsid, out uint numObjs);

        /// <summary>
        /// Returns an unsigned version number through an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getCurrentVersionNumber(out uint versionNumber);
    }
}
