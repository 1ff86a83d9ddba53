/*
 * Declares the managed view of a COM dual interface for a repository of meshes, result file names
 * and named results. Through it, callers load and unload these items, read and write result
 * values, ranges, histories, units, identifiers and per-body data. Most result members are keyed
 * by a result name string, and per-body members also take an integer body ID. Bulk data leaves
 * through raw IntPtr buffers or caller-supplied arrays. It enters through ref parameters that
 * point at the first element of caller memory, with the element count passed separately.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
namespace Melmedex.Common.Interop.WBPostMesh
{
    // Summary:
    //     IWBResultRepository Interface
    [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("330dfd1a-8bc5-4424-8f01-b67a6e19deae")]
    public interface IWBResultRepository
    {
        /// <summary>
        /// Because the interface is ComImport and dual, early-bound calls map onto COM vtable slots
        /// in declaration order. Every member must therefore keep its place and signature:
        /// inserting, removing or reordering one shifts every later slot. The DispIds serve
        /// late-bound IDispatch callers.
        /// </summary>
        [DispId(1)]
        object Mesh { [return: MarshalAs(UnmanagedType.IDispatch)] get; [param: MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// get_WBMesh and set_WBMesh share DispId 2, so together they form one COM property indexed
        /// by body ID, split into two methods. The getter hands back an IDispatch wrapper as a
        /// plain object, not a typed mesh.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_WBMesh(int bodyID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void set_WBMesh(int bodyID, [MarshalAs(UnmanagedType.IDispatch)] object pIMeshDisp);
        /// <summary>
        /// Read-only count that pairs with get_MeshByIndex as a count and an indexer.
        /// </summary>
        [DispId(3)]
        int NumberOfMeshes { get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_MeshByIndex(int inum);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void unloadMesh([MarshalAs(UnmanagedType.IDispatch)] object pIMeshDisp);
        /// <summary>
        /// Strings in a COM interface marshal as BSTR by default, so this plain string property
        /// crosses as a BSTR without an explicit attribute.
        /// </summary>
        [DispId(6)]
        string FileName { get; set; }

        /// <summary>
        /// Has a getter only, so assigning it from managed code does not compile.
        /// </summary>
        [DispId(7)]
        object Reader { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Count that pairs with get_FileNameByIndex to walk the stored file names.
        /// </summary>
        [DispId(8)]
        int NumberOfFileNames { get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        string get_FileNameByIndex(int inum);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void unloadFileName(string FileName);
        /// <summary>
        /// From here on, most result operations identify a result only by its name string, so every
        /// create, load, query and delete call for one result passes the same name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void createResult(string ResultName);
        /// <summary>
        /// The out uint is written by the native side. updateResult, updateResultWithoutUnloading
        /// and findResult each take a uint by reference under the same parameter name, so a value
        /// obtained here can be handed to them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void getResult(string ResultName, out uint pCResultDefRep);
        /// <summary>
        /// Passing by ref marshals a pointer to the caller's uint, so the callee can read the value
        /// and also overwrite it. The variable must be assigned before the call, as C# requires for
        /// ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void updateResult(ref uint pCResultDefRep);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void deleteResult(string ResultName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        void deleteResults();
        /// <summary>
        /// The WBResultLoadDataType argument selects what is loaded. The same enum type is taken by
        /// loadResults, unloadResult, unloadResults and loadSpecificResults.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        void loadResult(string ResultName, [In] WBResultLoadDataType dataType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void loadResults([In] WBResultLoadDataType type);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void unloadResult(string ResultName, [In] WBResultLoadDataType dataType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        void unloadResults([In] WBResultLoadDataType type);
        /// <summary>
        /// Works in the opposite direction to getResult: from a uint passed by reference it returns
        /// a name. The marshaler converts the returned BSTR into a managed string and frees the
        /// native copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void findResult([In] ref uint pCResultDefRep, out string ResultName);
        /// <summary>
        /// EditorBrowsable(Never) only hides the member from IntelliSense; it stays callable like
        /// any other member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void Save();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void Load();
        /// <summary>
        /// A bool return in a COM interface marshals as VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        bool get_HasResults(string ResultName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        bool get_HasResultsByBody(string ResultName, int bodyID);
        /// <summary>
        /// A ref double passes the address of a single double. Passing the first element of a
        /// double array, ref arr[0], therefore hands the native side a contiguous buffer, and
        /// numMat carries its length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        void setMaterial(int bodyid, int numMat, [In] ref double matData);
        /// <summary>
        /// The type, style, info, unit system, unit type, info and dirty-flag getters each share a
        /// DispId with a matching setter. Each pair is one name-indexed COM property. C# interfaces
        /// cannot declare named parameterized properties, so each pair appears as explicit accessor
        /// methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultDataType get_ResultType(string ResultName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        void set_ResultType(string ResultName, [In] Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultDataType resultDataType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultDataStyle get_ResultStyle(string ResultName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        void set_ResultStyle(string ResultName, [In] Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultDataStyle resultDataStyle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        DSObjectTypes.DSSetInformation get_ResultInfo(string ResultName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        void set_ResultInfo(string ResultName, [In] DSObjectTypes.DSSetInformation setInfo);
        /// <summary>
        /// The [Out] IntPtr is passed by value: the native side receives the pointer the caller
        /// supplies and writes through it. The counts come back in pNum and pNumComp, and the
        /// caller reads the pointed-to memory with Marshal methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getResultData(string ResultName, [In] int bodyID, out int pNum, out int pNumComp, [Out] IntPtr ppResults);
        /// <summary>
        /// Input counterpart of getResultData. num and numComp describe the doubles that begin at
        /// pResults, which is passed as the first element of a double array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        void setResultData(string ResultName, [In] int bodyID, [In] int num, [In] int numComp, [In] ref double pResults);
        /// <summary>
        /// Follows the same IntPtr pattern as getResultData, with pNum reporting how many IDs were
        /// written.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getResultIDs(string ResultName, [In] int bodyID, out int pNum, [Out] IntPtr ppNodeElemIds);
        /// <summary>
        /// num gives the number of ints that start at pNodeElemIds, passed as the first element of
        /// an int array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        void setResultIDs(string ResultName, [In] int bodyID, [In] int num, [In] ref int pNodeElemIds);
        /// <summary>
        /// The four arrays are allocated by the caller, and [Out] makes the marshaler copy the
        /// filled values back after the call. pNComp receives a component count, so the arrays must
        /// be created before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        void getResultMinMax(string ResultName, out int pNComp, [Out] int[] minBodyIDPerComp, [Out] int[] maxBodyIDPerComp, [Out] double[] minPerComp, [Out] double[] maxPerComp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        void getResultVecMinMaxLength(string ResultName, out double pMinLen, out double pMaxLen);
        /// <summary>
        /// Fills three list wrappers that the caller passes in as interfaces. The call returns no
        /// list, so the caller must create all three beforehand and read them afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        void getResultMinMaxHistory(string ResultName, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListDouble_time, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListDouble_minResults, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListDouble_maxResults);
        /// <summary>
        /// Mirror of getResultMinMaxHistory: the same three list wrappers travel from the caller
        /// into the repository.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        void setResultMinMaxHistory(string ResultName, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListDouble_time, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListDouble_minResults, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListDouble_maxResults);
        /// <summary>
        /// Unlike getResultMinMax, the per-component extremes arrive here through single out
        /// doubles rather than arrays.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        void getResultMinMaxByBody(string ResultName, [In] int bodyID, out int pNComp, out double pMinPerComp, out double pMaxPerComp, out double pVecLenMin, out double pVecLenMax);
        /// <summary>
        /// Has the same signature shape and IntPtr contract as getResultData.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getResultDataScoped(string ResultName, [In] int bodyID, out int pNum, out int pNumComp, [Out] IntPtr ppResults);
        /// <summary>
        /// Unit system and unit type travel as raw ints rather than enums, so the values are not
        /// type-checked on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        int get_UnitSystem(string ResultName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        void set_UnitSystem(string ResultName, [In] int unitSys);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        int get_UnitType(string ResultName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        void set_UnitType(string ResultName, [In] int unitType);
        /// <summary>
        /// Count that pairs with get_ResultByIndex to enumerate result names.
        /// </summary>
        [DispId(41)]
        int NumberOfResults { get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        string get_ResultByIndex(int inum);
        /// <summary>
        /// unloadMeshes and unloadFileNames take no arguments, unlike unloadMesh and
        /// unloadFileName, which each name one item.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        void unloadMeshes();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        void unloadFileNames();
        /// <summary>
        /// Returns an int selected by the WBRepositoryInfoType key. set_Info takes the same key
        /// plus newVal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        int get_Info(string ResultName, [In] WBRepositoryInfoType type);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        void set_Info(string ResultName, [In] WBRepositoryInfoType type, int newVal);
        /// <summary>
        /// The list comes back as an out IDispatch-wrapped object rather than a typed collection,
        /// so callers must cast it or use late binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        void getAffectedList(string ResultName, [MarshalAs(UnmanagedType.IDispatch)] out object ppResNameList);
        /// <summary>
        /// Returns an int, not a bool, for the given string and validation type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        int get_InfoValid(string ResultName, [In] string InputString, [In] WBRepositoryValidationType type);
        /// <summary>
        /// IUnknown marshaling accepts any COM object; unlike the IDispatch-marshaled members, it
        /// does not require dispatch support.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        void setStringTable([In, MarshalAs(UnmanagedType.IUnknown)] object pStringTbl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        void setMessageDatabase([In, MarshalAs(UnmanagedType.IUnknown)] object pMessageDb);
        /// <summary>
        /// iNeedWBMesh is a plain int, not a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        void calculateResultMinMax(string ResultName, int iNeedWBMesh);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        void setShellThickness(int bodyid, [In] double shellThickness);
        /// <summary>
        /// Result names travel inside a list wrapper interface, and one load data type applies to
        /// all of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        void loadSpecificResults([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListCComBSTR_names, [In] WBResultLoadDataType dataType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        Melmedex.Common.Interop.WBResultReaderPlugIn.WBResDirtyFlag get_DirtyFlag(string ResultName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        void set_DirtyFlag(string ResultName, [In] Melmedex.Common.Interop.WBResultReaderPlugIn.WBResDirtyFlag DirtyFlag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        void cloneResult(string ResultName, string ResultName_from);
        [DispId(55)]
        int MeshUnitSystem { get; set; }
        /// <summary>
        /// The callback is passed as a COM interface pointer, so a managed implementation is
        /// exposed to the native side through a COM callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        void setProgressCallback([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.PostProgressCallback.IPostProgressCallback pProgressCallback);
        /// <summary>
        /// Unlike getResultData, it takes no body ID. It still returns data through the same IntPtr
        /// buffer pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getPathResults(string ResultName, out int pNum, out int pNumComp, [Out] IntPtr ppResults);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getResultAttributeIDs(string ResultName, [In] int bodyID, out int pNum, [Out] IntPtr ppAttributeIds);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        void setResultAttributeIDs(string ResultName, [In] int bodyID, [In] int num, [In] ref int pAttributeIds);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        void getComplexFrequency(string ResultName, out double realFreq, out double imagFreq);
        /// <summary>
        /// getLinearizedResults and getLinearizedParameters share one signature: a name, an int
        /// selector kAll, two counts and a raw buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getLinearizedResults(string ResultName, [In] int kAll, out int pNum, out int pNumComp, [Out] IntPtr ppResults);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getLinearizedParameters(string ResultName, [In] int kAll, out int pNum, out int pNumComp, [Out] IntPtr ppParams);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        void getMaterial([In] int bodyID, out int ndata, out double material);
        /// <summary>
        /// The body list arrives as a list wrapper, and the single bCloakFlag applies to every body
        /// in it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        void setCloaked([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListBodiesToCloak, [In] bool bCloakFlag);
        /// <summary>
        /// The setter takes the coordinate system as a ref uint. getCyclicExpansion instead writes
        /// it through a raw IntPtr.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        void setCyclicExpansion(string ResultName, [In] int numExpansions, [In] int cyclicPhaseIsMeaningful, [In] int cyclicOneSector, ref uint pCoordSystem);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(66)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getCyclicExpansion(string ResultName, out int numExpansions, out int cyclicPhaseIsMeaningful, out int cyclicOneSector, [Out] IntPtr ppCoordSystem);
        /// <summary>
        /// setBodyInfo and getBodyInfo are keyed by a WBRepositoryBodyInfo value and a body ID. The
        /// setter passes a pointer to the caller's double, and the getter returns one double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(69)]
        void setBodyInfo([In] WBRepositoryBodyInfo type, [In] int bodyid, [In] ref double data);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        void getBodyInfo([In] WBRepositoryBodyInfo type, [In] int bodyid, out double data);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(71)]
        void setMesh_ASIM([In] ref uint pMeshRegionTopology);
        /// <summary>
        /// OnStartPost, OnEndPost, OnStartEvalResult and OnEndEvalResult are read-only properties
        /// that return IDispatch objects, not .NET events. They cannot be subscribed to with +=.
        /// </summary>
        [DispId(72)]
        object OnStartPost { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(73)]
        object OnEndPost { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(74)]
        object OnStartEvalResult { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(75)]
        object OnEndEvalResult { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Splits one input string into two out strings, each marshaled back from a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(76)]
        void DecomposeResultExpression(string ccTypeComp, out string b_Type, out string b_Comp);
        /// <summary>
        /// Both buffers are raw pointers supplied by the caller, and nMessages reports how many
        /// entries were written.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(77)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getMessages(out int nMessages, [Out] IntPtr pCodes, [Out] IntPtr pMessage);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(78)]
        void setNumProcessorsToUse([In] int nMessages);
        /// <summary>
        /// nNodes is the shared length. Each ref int is the first element of a separate
        /// caller-owned int array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(79)]
        void setCyclicNodeMaps_BodyMeshIndices(int nNodes, ref int pNodeIdx1, ref int pNodeIdx2, ref int pPartRefIds, ref int pBodyRefIds);
        /// <summary>
        /// nNodes travels by ref, so the caller supplies a value and the call may overwrite it. The
        /// four IntPtr buffers are written through, not replaced.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(80)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getCyclicNodeMaps_BodyMeshIndices(ref int nNodes, IntPtr pNodeIdx1, IntPtr pNodeIdx2, IntPtr pPartRefIds, IntPtr pBodyRefIds);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(81)]
        void setCyclicSectorDisplayRange(int iBegin, int iSize);
        /// <summary>
        /// Both values come back through ref. C# requires iBegin and iSize to be assigned before
        /// the call even though the call overwrites them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        void getCyclicSectorDisplayRange(ref int iBegin, ref int iSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(83)]
        void setCyclicPostMethod(int iMethod);
        /// <summary>
        /// Same ref contract as getCyclicSectorDisplayRange: iMethod must be initialized before the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(84)]
        void getCyclicPostMethod(ref int iMethod);
        /// <summary>
        /// Extends getMessages with a third caller-supplied buffer, pErrCodes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(86)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getMessagesExt(out int nMessages, [Out] IntPtr pCodes, [Out] IntPtr pMessage, [Out] IntPtr pErrCodes);
        /// <summary>
        /// functionDataPerComp is caller-allocated, and [Out] copies the filled values back. pNComp
        /// receives a component count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(87)]
        void getFunctionData(string ResultName, out int pNComp, [Out] double[] functionDataPerComp);
        /// <summary>
        /// Fills a list wrapper that the caller creates. setFunctionDataHistory sends the same kind
        /// of list the other way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(88)]
        void getFunctionDataHistory(string ResultName, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListDouble_functionData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(89)]
        void setFunctionDataHistory(string ResultName, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListDouble_functionData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(90)]
        bool get_IsResultCreated(string ResultName);
        /// <summary>
        /// vbLoadMeshInMemory marshals as VARIANT_BOOL, while setNumber and time go by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(91)]
        void initializeDataForChangingMesh(string fileName, Melmedex.Common.Interop.DSObjectTypes.DSSetInfoDriver driver, int setNumber, double time, [In] bool vbLoadMeshInMemory);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(92)]
        void clear();
        /// <summary>
        /// Takes a raw pointer that the callee writes through; the caller owns the memory and
        /// interprets it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(93)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getMeshFromResultFile([Out] IntPtr ppGRMeshResultFileInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(94)]
        void setBeamSection([In] int bodyid, [In, MarshalAs(UnmanagedType.Interface)] IMeshBeamSection pIMeshBeamSection);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(95)]
        void setStiffnessBehavior([In] int refBody, Melmedex.Common.Interop.DSObjectTypes.DSStiffnessBehavior eBodyStiffnessBehavior);
        /// <summary>
        /// The explicit BStr attribute matches the default string marshaling for COM interfaces.
        /// The return value is a string collection interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(97)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl getDependentExprList([In, MarshalAs(UnmanagedType.BStr)] String expr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(98)]
        void getResultVecMinMaxLengthHistory(string ResultName, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListDouble_minVecLengths, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListDouble_maxVecLengths);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(99)]
        void setResultVecMinMaxLengthHistory(string ResultName, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListDouble_minVecLengths, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListDouble_maxVecLengths);
        /// <summary>
        /// ppData is caller-owned memory that must stay valid for the duration of the call. numData
        /// tells the callee how much to read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void setSectionData([In] int bodyid, [In] int attrID, [In] int numData, [In] IntPtr ppData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        void clearMessages();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        void registerGroupedResult([In, MarshalAs(UnmanagedType.BStr)] string mainResultName, [In, MarshalAs(UnmanagedType.BStr)] string groupedResultName);
        /// <summary>
        /// Input counterpart of getResultMinMax. The four ref parameters are first elements of
        /// caller arrays, sized according to nComp, and the two vector lengths pass by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        void setResultMinMax(string ResultName, [In] int nComp, [In] ref int pMinBodyID, [In] ref int pMaxBodyID, [In] ref double pMin, [In] ref double pMax, double minVecLen, double maxVecLen);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        void setFunctionData(string ResultName, [In] int nComp, [In] ref double pFunctionData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        void updateResultWithoutUnloading([In] ref uint pCResultDefRep);
        /// <summary>
        /// The three uint collections are passed in as interfaces. The resulting mesh comes back as
        /// an out IDispatch-wrapped object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        void createMeshFromResultFile([In, MarshalAs(UnmanagedType.BStr)] String fileName, [In] uint filter, [In] int setNumber,
            [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pImportMatIDsColl,
            [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pImportETypeIDsColl,
            [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pImportENameIDsColl,
            [MarshalAs(UnmanagedType.IDispatch)] out object ppIAssemblyMeshDisp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        void addExternalMeshContainer([MarshalAs(UnmanagedType.BStr)] String ResultName, [MarshalAs(UnmanagedType.Interface)] IWBExtMeshContainer pWBExtMeshContainer);
        /// <summary>
        /// pWBExtMeshContainer is passed by ref, so the caller supplies a variable, which may be
        /// null, and the call may replace the interface it holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        void getExternalMeshContainer([MarshalAs(UnmanagedType.BStr)] String ResultName, [MarshalAs(UnmanagedType.Interface)] ref IWBExtMeshContainer pWBExtMeshContainer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        bool wereExternalMeshesResumed(string ResultName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        void populateBodyInfoForPaths([MarshalAs(UnmanagedType.BStr)] String ResultName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        void clearSectionData(int bodyid);
        /// <summary>
        /// numNodes, numElements and three new collection interfaces all come back through out
        /// parameters, so the caller creates nothing beforehand.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        void getInfoFromResultFile([In, MarshalAs(UnmanagedType.BStr)] String fileName, [In] int setNumber, out int numNodes, out int numElements,
            [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppAvailableMatIDsColl,
            [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppAvailableETypeIDsColl,
            [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppAvailableENameIDsColl);
        /// <summary>
        /// The bool updateDependents marshals as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        void setIdentifier(string ResultName, [MarshalAs(UnmanagedType.BStr)] String newIdentifier, bool updateDependents);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl getImmediateDependents(string ResultName);
        /// <summary>
        /// Works only on strings: the three inputs go in, and the rewritten expression comes back
        /// as an out BSTR converted to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(118)]
        void ReplaceIdentifierInExpression([MarshalAs(UnmanagedType.BStr)] String oldIdentifier, [MarshalAs(UnmanagedType.BStr)] String newIdentifier, [MarshalAs(UnmanagedType.BStr)] String oldExpression, [MarshalAs(UnmanagedType.BStr)] out String newExpression);
    }
}
