/*
 * Gives managed code a runtime-callable wrapper over a COM object that holds meshes, result file
 * names and named results, with per-body data, IDs, min/max values, histories and per-result
 * metadata. Each member is virtual extern with InternalCall, so there is no managed body: the
 * runtime forwards every call to the COM object. It marshals strings as BSTRs, objects as
 * IDispatch, IUnknown or typed interface pointers, and enums as 32-bit integers. Most members use
 * a result name as the key, and many add a body id to narrow the data to one body. Raw buffers
 * cross as IntPtr values or as a ref to a first element, so their sizes and lifetimes belong to
 * the caller.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.PostProgressCallback;
using Melmedex.Common.Interop.WBResultReaderPlugIn;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.WBPostMesh
{
    /// <summary>
    /// Because of ComImport and the Guid, new on this class makes the runtime create the COM object
    /// for that class id instead of running managed code, and it throws a COMException if the class
    /// isn't registered. ClassInterfaceType.None means no class interface is generated, so COM
    /// callers see only IWBResultRepository. None of the methods uses PreserveSig, so any failing
    /// HRESULT from the COM object reaches the caller as a thrown exception, not as a return value.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    [Guid("26c56311-99a0-48bb-bbf3-be1ec154dabb")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBResultRepositoryClass : IWBResultRepository
    {
        /// <summary>
        /// Typed as object because it is marshaled as IDispatch. Callers cast it to a known
        /// interface or use late binding to reach the mesh's members, and the setter hands the
        /// object's dispatch pointer to the COM side.
        /// </summary>
        [DispId(1)]
        public virtual extern object Mesh { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [param: In, MarshalAs(UnmanagedType.IDispatch)]  [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// get_WBMesh and set_WBMesh share dispatch id 2 because together they are one COM property
        /// indexed by bodyID. IDispatch tells the read apart from the write by the invoke kind, not
        /// by the id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_WBMesh([In] int bodyID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void set_WBMesh([In] int bodyID, [In, MarshalAs(UnmanagedType.IDispatch)] object pIMeshDisp);
        
        /// <summary>
        /// Read-only count that goes with get_MeshByIndex. The wrapper doesn't check an index
        /// against it, so the COM object alone decides the index base and how an out-of-range index
        /// fails.
        /// </summary>
        [DispId(3)]
        public virtual extern int NumberOfMeshes { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_MeshByIndex([In] int inum);
        /// <summary>
        /// The mesh is identified by the object itself, marshaled as IDispatch, rather than by a
        /// body id or an index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void unloadMesh([In, MarshalAs(UnmanagedType.IDispatch)] object pIMeshDisp);
        
        /// <summary>
        /// A managed string is converted to a freshly allocated BSTR for the call, and a returned
        /// BSTR is copied into a managed string and then freed by the marshaler.
        /// </summary>
        [DispId(6)]
        public virtual extern string FileName { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)]  [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Get-only, so the wrapper gives callers no way to replace this object.
        /// </summary>
        [DispId(7)]
        public virtual extern object Reader { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Count that goes with get_FileNameByIndex. The same rule as the mesh count applies: the
        /// wrapper checks no index against it.
        /// </summary>
        [DispId(8)]
        public virtual extern int NumberOfFileNames { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_FileNameByIndex([In] int inum);
        /// <summary>
        /// Takes the file name string itself as the key, not an index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void unloadFileName([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// createResult, getResult, deleteResult and the other name-keyed members all take the
        /// result name as a BSTR. Whether names are case-sensitive or must be unique is decided by
        /// the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void createResult([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        /// <summary>
        /// The out uint receives a 32-bit value that the wrapper treats only as a number.
        /// updateResult, findResult and updateResultWithoutUnloading take the same type by
        /// reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void getResult([In, MarshalAs(UnmanagedType.BStr)] string ResultName, out uint pCResultDefRep);
        /// <summary>
        /// The ref passes the address of the caller's uint, and [In] states that the value is meant
        /// only as input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void updateResult([In] ref uint pCResultDefRep);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void deleteResult([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        /// <summary>
        /// Takes no name, unlike deleteResult, which removes a single named result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void deleteResults();
        /// <summary>
        /// loadResult, loadResults, unloadResult and unloadResults each take a
        /// WBResultLoadDataType, so a load and its matching unload can name the same kind of data.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        public virtual extern void loadResult([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] WBResultLoadDataType dataType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
        public virtual extern void loadResults([In] WBResultLoadDataType type);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
        public virtual extern void unloadResult([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] WBResultLoadDataType dataType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        public virtual extern void unloadResults([In] WBResultLoadDataType type);
        /// <summary>
        /// The uint goes in by reference and the name comes back as a BSTR that the marshaler turns
        /// into a managed string and frees.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern void findResult([In] ref uint pCResultDefRep, [Out, MarshalAs(UnmanagedType.BStr)] out string ResultName);
        /// <summary>
        /// EditorBrowsable Never only hides this member from IntelliSense. It stays public and
        /// callable, and the same holds for every member carrying that attribute below.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
        public virtual extern void Save();
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
        public virtual extern void Load();
        /// <summary>
        /// A bool return with no MarshalAs is marshaled as a VARIANT_BOOL in COM interop and
        /// converted to a managed bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
        public virtual extern bool get_HasResults([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
        public virtual extern bool get_HasResultsByBody([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] int bodyID);
        /// <summary>
        /// The ref double passes the address of the caller's double. Passing the first element of
        /// an array therefore gives the COM side the start of that array, and numMat is the only
        /// size information sent with it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
        public virtual extern void setMaterial([In] int bodyid, [In] int numMat, [In] ref double matData);
        /// <summary>
        /// get_ResultType and set_ResultType share dispatch id 26 as one property indexed by result
        /// name. The MarshalAs I4 sends the enum as a plain 32-bit integer, so any integer cast to
        /// WBResultDataType passes through unchecked. The style and info pairs that follow use the
        /// same pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(26)] [return: MarshalAs(UnmanagedType.I4)]
        public virtual extern WBResultDataType get_ResultType([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
        public virtual extern void set_ResultType([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In, MarshalAs(UnmanagedType.I4)] WBResultDataType resultDataType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] [return: MarshalAs(UnmanagedType.I4)]
        public virtual extern WBResultDataStyle get_ResultStyle([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
        public virtual extern void set_ResultStyle([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In, MarshalAs(UnmanagedType.I4)] WBResultDataStyle resultDataStyle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] [return: MarshalAs(UnmanagedType.I4)]
        public virtual extern DSSetInformation get_ResultInfo([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(28)]
        public virtual extern void set_ResultInfo([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In, MarshalAs(UnmanagedType.I4)] DSSetInformation setInfo);
        /// <summary>
        /// ppResults is an IntPtr passed by value, so the COM side can only write through the
        /// address it is given and can't change the caller's IntPtr. The caller must supply valid
        /// memory at that address and decide how any buffer the callee hands back is released. pNum
        /// and pNumComp come back as separate out integers.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(29)]
        public virtual extern void getResultData([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] int bodyID, out int pNum, out int pNumComp, [Out] IntPtr ppResults);
        /// <summary>
        /// As with setMaterial, pResults gives the address of the first double. num and numComp are
        /// the only size information, and the managed array stays pinned only for the length of the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        public virtual extern void setResultData([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] int bodyID, [In] int num, [In] int numComp, [In] ref double pResults);
        /// <summary>
        /// Follows the same IntPtr pattern as getResultData, but with a single out count and no
        /// component count.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(31)]
        public virtual extern void getResultIDs([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] int bodyID, out int pNum, [Out] IntPtr ppNodeElemIds);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(32)]
        public virtual extern void setResultIDs([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] int bodyID, [In] int num, [In] ref int pNodeElemIds);
        /// <summary>
        /// Arrays are passed as pointers to their first elements with no length attached. All four
        /// must therefore be allocated before the call, large enough for what the COM side writes,
        /// while pNComp reports the component count back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
        public virtual extern void getResultMinMax([In, MarshalAs(UnmanagedType.BStr)] string ResultName, out int pNComp, [Out] int[] minBodyIDPerComp, [Out] int[] maxBodyIDPerComp, [Out] double[] minPerComp, [Out] double[] maxPerComp);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(34)]
        public virtual extern void getResultVecMinMaxLength([In, MarshalAs(UnmanagedType.BStr)] string ResultName, out double pMinLen, out double pMaxLen);
        /// <summary>
        /// The three lists are passed in rather than returned. Any history the call produces can
        /// reach the caller only through calls the COM object makes on these IDSListWrapper
        /// objects, so the caller creates them beforehand.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(35)]
        public virtual extern void getResultMinMaxHistory([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListDouble_time, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListDouble_minResults, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListDouble_maxResults);
        /// <summary>
        /// Uses the same three-list shape as getResultMinMaxHistory, but here the lists serve as
        /// input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(36)]
        public virtual extern void setResultMinMaxHistory([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListDouble_time, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListDouble_minResults, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListDouble_maxResults);
        /// <summary>
        /// Each out double is the address of a single double, so each one returns one value,
        /// alongside the pNComp count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(37)]
        public virtual extern void getResultMinMaxByBody([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] int bodyID, out int pNComp, out double pMinPerComp, out double pMaxPerComp, out double pVecLenMin, out double pVecLenMax);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(38)]
        public virtual extern void getResultDataScoped([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] int bodyID, out int pNum, out int pNumComp, [Out] IntPtr ppResults);
        /// <summary>
        /// get_UnitSystem and set_UnitSystem share dispatch id 39 and carry a plain int with no
        /// enum type, so the wrapper gives the values no meaning. The UnitType pair below works the
        /// same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(39)]
        public virtual extern int get_UnitSystem([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(39)]
        public virtual extern void set_UnitSystem([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] int unitSys);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        public virtual extern int get_UnitType([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        public virtual extern void set_UnitType([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] int unitType);
        /// <summary>
        /// Count that goes with get_ResultByIndex, which returns the result name for an index as a
        /// managed string.
        /// </summary>
        [DispId(41)]
        public virtual extern int NumberOfResults { [DispId(41), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(42)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ResultByIndex([In] int inum);
        /// <summary>
        /// Takes no argument and applies to meshes as a whole, unlike unloadMesh, which takes one
        /// mesh object. unloadFileNames below stands in the same relation to unloadFileName.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(43)]
        public virtual extern void unloadMeshes();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(44)]
        public virtual extern void unloadFileNames();
        /// <summary>
        /// get_Info and set_Info share dispatch id 45 and form one property indexed by both the
        /// result name and a WBRepositoryInfoType, holding an int value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(45)]
        public virtual extern int get_Info([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] WBRepositoryInfoType type);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(45)]
        public virtual extern void set_Info([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] WBRepositoryInfoType type, [In] int newVal);
        /// <summary>
        /// The list comes back as an IDispatch object through an out parameter, not as a typed
        /// collection, so the caller has to cast it or bind late.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(46)]
        public virtual extern void getAffectedList([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [MarshalAs(UnmanagedType.IDispatch)] out object ppResNameList);
        /// <summary>
        /// Returns an int, not a bool, so the caller has to read the number according to the
        /// WBRepositoryValidationType passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(47)]
        public virtual extern int get_InfoValid([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In, MarshalAs(UnmanagedType.BStr)] string InputString, [In] WBRepositoryValidationType type);
        /// <summary>
        /// Both setStringTable and setMessageDatabase take a bare IUnknown, so the wrapper accepts
        /// any COM-visible object, and a wrong type shows up only as a failure on the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(48)]
        public virtual extern void setStringTable([In, MarshalAs(UnmanagedType.IUnknown)] object pStringTbl);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(49)]
        public virtual extern void setMessageDatabase([In, MarshalAs(UnmanagedType.IUnknown)] object pMessageDb);
        /// <summary>
        /// iNeedWBMesh is a plain int rather than a bool, so it reaches the COM side as a 32-bit
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        public virtual extern void calculateResultMinMax([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] int iNeedWBMesh);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(51)]
        public virtual extern void setShellThickness([In] int bodyid, [In] double shellThickness);
        /// <summary>
        /// The names are passed in as an IDSListWrapper list, which lets several results be
        /// requested in one call, all with the same dataType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(52)]
        public virtual extern void loadSpecificResults([In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListCComBSTR_names, [In] WBResultLoadDataType dataType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [return: MarshalAs(UnmanagedType.I4)]
        public virtual extern WBResDirtyFlag get_DirtyFlag([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        /// <summary>
        /// Shares dispatch id 53 with get_DirtyFlag. The enum goes across as a 32-bit integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(53)]
        public virtual extern void set_DirtyFlag([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In, MarshalAs(UnmanagedType.I4)] WBResDirtyFlag DirtyFlag);
        /// <summary>
        /// The result being written is named first and the source follows as ResultName_from, so
        /// swapping the two arguments reverses the copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(54)]
        public virtual extern void cloneResult([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In, MarshalAs(UnmanagedType.BStr)] string ResultName_from);
        /// <summary>
        /// A read-write int property with both accessors on dispatch id 55.
        /// </summary>
        [DispId(55)]
        public virtual extern int MeshUnitSystem { [DispId(55), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In]  [DispId(55), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A managed object that implements IPostProgressCallback is handed over through a
        /// COM-callable wrapper, which lets the COM object call back into managed code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(56)]
        public virtual extern void setProgressCallback([In, MarshalAs(UnmanagedType.Interface)] IPostProgressCallback pProgressCallback);
        /// <summary>
        /// Takes only a result name, with no body id, and returns its buffer through the same
        /// by-value IntPtr pattern as getResultData.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(57)]
        public virtual extern void getPathResults([In, MarshalAs(UnmanagedType.BStr)] string ResultName, out int pNum, out int pNumComp, [Out] IntPtr ppResults);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(58)]
        public virtual extern void getResultAttributeIDs([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] int bodyID, out int pNum, [Out] IntPtr ppAttributeIds);
        /// <summary>
        /// Takes a ref int to the first attribute id plus the num count, the same layout
        /// setResultIDs uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(59)]
        public virtual extern void setResultAttributeIDs([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] int bodyID, [In] int num, [In] ref int pAttributeIds);
        /// <summary>
        /// The two doubles come back as separate out values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
        public virtual extern void getComplexFrequency([In, MarshalAs(UnmanagedType.BStr)] string ResultName, out double realFreq, out double imagFreq);
        /// <summary>
        /// Both linearized getters take kAll as a plain int and return counts plus a buffer through
        /// the by-value IntPtr pattern.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(61)]
        public virtual extern void getLinearizedResults([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] int kAll, out int pNum, out int pNumComp, [Out] IntPtr ppResults);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(62)]
        public virtual extern void getLinearizedParameters([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] int kAll, out int pNum, out int pNumComp, [Out] IntPtr ppParams);
        /// <summary>
        /// ndata and material come back as two separate out values, and material is the address of
        /// a single double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(63)]
        public virtual extern void getMaterial([In] int bodyID, out int ndata, out double material);
        /// <summary>
        /// A single bCloakFlag applies to every body in the list, which makes one call act on a
        /// whole set. The bool is marshaled as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(64)]
        public virtual extern void setCloaked([In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListBodiesToCloak, [In] bool bCloakFlag);
        /// <summary>
        /// pCoordSystem is passed as the address of the caller's uint. The three int flags go
        /// across as plain 32-bit values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(65)]
        public virtual extern void setCyclicExpansion([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] int numExpansions, [In] int cyclicPhaseIsMeaningful, [In] int cyclicOneSector, [In] ref uint pCoordSystem);
        /// <summary>
        /// Returns the three ints as out values and writes the coordinate-system data through the
        /// caller-supplied IntPtr, which is passed by value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(66)]
        public virtual extern void getCyclicExpansion([In, MarshalAs(UnmanagedType.BStr)] string ResultName, out int numExpansions, out int cyclicPhaseIsMeaningful, out int cyclicOneSector, [Out] IntPtr ppCoordSystem);
        /// <summary>
        /// The single ref double gives the address of the caller's data, and the
        /// WBRepositoryBodyInfo value travels as an I4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(69)]
        public virtual extern void setBodyInfo([In, MarshalAs(UnmanagedType.I4)] WBRepositoryBodyInfo type, [In] int bodyid, [In] ref double data);
        /// <summary>
        /// Takes the same type and body keys as setBodyInfo, but returns exactly one double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
        public virtual extern void getBodyInfo([In, MarshalAs(UnmanagedType.I4)] WBRepositoryBodyInfo type, [In] int bodyid, out double data);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(71)]
        public virtual extern void setMesh_ASIM([In] ref uint pMeshRegionTopology);
        /// <summary>
        /// OnStartPost, OnEndPost, OnStartEvalResult and OnEndEvalResult are read-only properties
        /// that return IDispatch objects. They are not .NET events, and nothing in this class
        /// subscribes to or raises anything.
        /// </summary>
        [DispId(72)]
        public virtual extern object OnStartPost { [DispId(72), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(73)]
        public virtual extern object OnEndPost { [DispId(73), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(74)]
        public virtual extern object OnStartEvalResult { [DispId(74), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(75)]
        public virtual extern object OnEndEvalResult { [DispId(75), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Takes one input string and returns two new managed strings through out BSTR parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(76)]
        public virtual extern void DecomposeResultExpression([In, MarshalAs(UnmanagedType.BStr)] string ccTypeComp, [Out] [MarshalAs(UnmanagedType.BStr)] out string b_Type, [Out] [MarshalAs(UnmanagedType.BStr)] out string b_Comp);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(77)]
        public virtual extern void getMessages(out int nMessages, [Out] IntPtr pCodes, [Out] IntPtr pMessage);
        /// <summary>
        /// The parameter is named nMessages, yet the value is sent as a single plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(78)]
        public virtual extern void setNumProcessorsToUse([In] int nMessages);
        /// <summary>
        /// None of the ref ints carries In or Out, so each is marshaled as an in/out pointer to the
        /// caller's variable or first array element, with nNodes the only count sent along.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(79)]
        public virtual extern void setCyclicNodeMaps_BodyMeshIndices(int nNodes, ref int pNodeIdx1, ref int pNodeIdx2, ref int pPartRefIds, ref int pBodyRefIds);
        /// <summary>
        /// nNodes is ref, so the caller has to initialize it and reads it back after the call. The
        /// four IntPtr arguments are passed by value, so the caller has to supply memory at each
        /// address.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(80)]
        public virtual extern void getCyclicNodeMaps_BodyMeshIndices(ref int nNodes, IntPtr pNodeIdx1, IntPtr pNodeIdx2, IntPtr pPartRefIds, IntPtr pBodyRefIds);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(81)]
        public virtual extern void setCyclicSectorDisplayRange(int iBegin, int iSize);
        /// <summary>
        /// ref rather than out means C# requires iBegin and iSize to be assigned before the call,
        /// although the method reads them back afterwards. getCyclicPostMethod below works the same
        /// way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(82)]
        public virtual extern void getCyclicSectorDisplayRange(ref int iBegin, ref int iSize);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(83)]
        public virtual extern void setCyclicPostMethod(int iMethod);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(84)]
        public virtual extern void getCyclicPostMethod(ref int iMethod);
        /// <summary>
        /// Extends the getMessages signature with a fourth caller-supplied IntPtr, pErrCodes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(86)]
        public virtual extern void getMessagesExt(out int nMessages, [Out] IntPtr pCodes, [Out] IntPtr pMessage, [Out] IntPtr pErrCodes);
        /// <summary>
        /// functionDataPerComp is passed as a pointer to its first element with no length, so it
        /// must be allocated beforehand while pNComp reports the component count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(87)]
        public virtual extern void getFunctionData([In, MarshalAs(UnmanagedType.BStr)] string ResultName, out int pNComp, [Out] double[] functionDataPerComp);
        /// <summary>
        /// Like the min/max history, it fills or reads a caller-created IDSListWrapper rather than
        /// returning a new list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(88)]
        public virtual extern void getFunctionDataHistory([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListDouble_functionData);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(89)]
        public virtual extern void setFunctionDataHistory([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListDouble_functionData);
        /// <summary>
        /// Returns a VARIANT_BOOL converted to a managed bool, for the named result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(90)]
        public virtual extern bool get_IsResultCreated([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        /// <summary>
        /// The final bool is marshaled as a VARIANT_BOOL, and setNumber and time are sent unchanged
        /// as an int and a double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(91)]
        public virtual extern void initializeDataForChangingMesh([In, MarshalAs(UnmanagedType.BStr)] string fileName, [In] DSSetInfoDriver driver, [In] int setNumber, [In] double time, [In] bool vbLoadMeshInMemory);
        /// <summary>
        /// Takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(92)]
        public virtual extern void clear();
        /// <summary>
        /// Writes through the caller-supplied IntPtr, which is passed by value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(93)]
        public virtual extern void getMeshFromResultFile([Out] IntPtr ppGRMeshResultFileInfo);
        /// <summary>
        /// The beam section is passed as a typed interface pointer, so the argument has to
        /// implement IMeshBeamSection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(94)]
        public virtual extern void setBeamSection([In] int bodyid, [In, MarshalAs(UnmanagedType.Interface)] IMeshBeamSection pIMeshBeamSection);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(95)]
        public virtual extern void setStiffnessBehavior([In] int refBody, [In] DSStiffnessBehavior eBodyStiffnessBehavior);
        /// <summary>
        /// The IAnsBSTRColl returned is wrapped in a runtime-callable wrapper. The underlying COM
        /// object stays alive as long as that wrapper exists, unless the caller releases it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(97)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsBSTRColl getDependentExprList([In, MarshalAs(UnmanagedType.BStr)] string expr);
        /// <summary>
        /// Uses the same caller-created-list pattern as getResultMinMaxHistory, but with two lists
        /// for minimum and maximum vector lengths.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(98)]
        public virtual extern void getResultVecMinMaxLengthHistory([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListDouble_minVecLengths, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListDouble_maxVecLengths);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(99)]
        public virtual extern void setResultVecMinMaxLengthHistory([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListDouble_minVecLengths, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListDouble_maxVecLengths);
        /// <summary>
        /// ppData is passed as a raw IntPtr marked In, with numData as its only size information,
        /// so the caller must keep that memory valid for the whole call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        public virtual extern void setSectionData([In] int bodyid, [In] int attrID, [In] int numData, [In] IntPtr ppData);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
        public virtual extern void clearMessages();
        /// <summary>
        /// Both arguments are names, with the main result first and the grouped one second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
        public virtual extern void registerGroupedResult([In, MarshalAs(UnmanagedType.BStr)] string mainResultName, [In, MarshalAs(UnmanagedType.BStr)] string groupedResultName);
        /// <summary>
        /// Each ref argument passes the address of the first element of a caller array whose size
        /// nComp describes. The two vector-length bounds go by value as single doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(103)]
        public virtual extern void setResultMinMax([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] int nComp, [In] ref int pMinBodyID, [In] ref int pMaxBodyID, [In] ref double pMin, [In] ref double pMax, [In] double minVecLen, [In] double maxVecLen);
        /// <summary>
        /// Sends nComp and the address of the first double, the same layout getFunctionData returns
        /// through.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(104)]
        public virtual extern void setFunctionData([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] int nComp, [In] ref double pFunctionData);
        /// <summary>
        /// Takes the same ref uint as updateResult and differs from it only on the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(105)]
        public virtual extern void updateResultWithoutUnloading([In] ref uint pCResultDefRep);
        /// <summary>
        /// The three IAnsUINTColl filters are passed in as interfaces, and the resulting mesh comes
        /// back as an IDispatch object through an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(109)]
        public virtual extern void createMeshFromResultFile([In, MarshalAs(UnmanagedType.BStr)] string fileName, [In] uint filter, [In] int setNumber, [In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pImportMatIDsColl, [In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pImportETypeIDsColl, [In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pImportENameIDsColl, [Out, MarshalAs(UnmanagedType.IDispatch)] out object ppIAssemblyMeshDisp);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
        public virtual extern void addExternalMeshContainer([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In, MarshalAs(UnmanagedType.Interface)] IWBExtMeshContainer pWBExtMeshContainer);
        /// <summary>
        /// The container is ref with no In or Out, so the caller's current reference, which may be
        /// null, is sent in and whatever the COM side leaves there comes back as a new wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(111)]
        public virtual extern void getExternalMeshContainer([MarshalAs(UnmanagedType.BStr)] string ResultName, [MarshalAs(UnmanagedType.Interface)] ref IWBExtMeshContainer pWBExtMeshContainer);
        /// <summary>
        /// Returns a VARIANT_BOOL for the named result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(112)]
        public virtual extern bool wereExternalMeshesResumed([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(113)]
        public virtual extern void populateBodyInfoForPaths([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(114)]
        public virtual extern void clearSectionData([In] int bodyid);
        /// <summary>
        /// The node and element counts come back as out ints. The three IAnsUINTColl objects are
        /// returned as runtime-callable wrappers that the caller owns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(115)]
        public virtual extern void getInfoFromResultFile([In, MarshalAs(UnmanagedType.BStr)] string fileName, [In] int setNumber, out int numNodes, out int numElements, [Out, MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl ppAvailableMatIDsColl, [Out, MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl ppAvailableETypeIDsColl, [Out, MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl ppAvailableENameIDsColl);
        /// <summary>
        /// updateDependents is marshaled as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(116)]
        public virtual extern void setIdentifier([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In, MarshalAs(UnmanagedType.BStr)] string newIdentifier, [In] bool updateDependents);
        /// <summary>
        /// Returns an IAnsBSTRColl of names through a runtime-callable wrapper, the same way
        /// getDependentExprList does.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(117)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsBSTRColl getImmediateDependents([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        /// <summary>
        /// The whole exchange is strings: three BSTRs go in and the rewritten expression comes back
        /// as a new managed string. The wrapper itself changes no repository state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(118)]
        public virtual extern void ReplaceIdentifierInExpression([In, MarshalAs(UnmanagedType.BStr)] string oldIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string newIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string oldExpression, [Out, MarshalAs(UnmanagedType.BStr)] out string newExpression);
    }
}
