/*
 * Declares the COM interfaces through which managed code drives native mesh post-processing.
 * IWBMeshHelper takes mesh, part, body, unit, material and tool settings and hands back result
 * values. IWBMeshLocator runs ray, box and point hit detection against a mesh and keeps a timing
 * log. IWBPostSynchronizer hands out IWBPostLock objects. Each method is InternalCall, so the
 * runtime forwards calls to the native object through the vtable slot given by its declaration
 * order. Reordering, inserting or removing members therefore shifts every later slot and sends
 * calls to the wrong native methods.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.WBPostMesh;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.WBPostMesh
{
    #region IWBMeshHelper interface
    //
    // Summary:
    //     Provides WorkbenchMesher helper interface
    [ComImport]
    [Guid("cad2a2b4-b677-47a3-be8c-92374123d88a")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBMeshHelper
    {
        /// <summary>
        /// The getter and setter each occupy their own vtable slot in the order written. MarshalAs
        /// IDispatch makes the object cross the boundary as an IDispatch pointer, so it must be a
        /// COM-visible object that supports late binding.
        /// </summary>
        [DispId(1)]
        object mesh { [DispId(1)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(1)][MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(2)]
        int partID { [DispId(2)][MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(2)][MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
        [DispId(3)]
        int bodyID { [DispId(3)][MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(3)][MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
        [DispId(4)]
        string fileName { [DispId(4)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(4)][MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setUnitSystems([In] int SolverSystem, [In] int resultSystem, [In] int cadSystem);

        /// <summary>
        /// The ref double passes only the address of one double, and no length travels with it.
        /// ndata is therefore the only count the native side receives, and the caller must keep
        /// that many contiguous doubles valid from that address.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMaterialData([In] int bodyID, [In] int ndata, [In] ref double material);

        /// <summary>
        /// As with the material data, only an address crosses here, with no count beside it.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCoordSystem([In] ref uint pCoordSystem);

        /// <summary>
        /// Hidden from IntelliSense because the two IntPtr parameters are raw addresses passed by
        /// value. The runtime does no array marshaling or size check for them, so whatever the
        /// native side writes lands directly in memory at those addresses. num and numComp come
        /// back through ordinary out parameters.
        /// </summary>
        [DispId(10)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadResultFromRSTFile([In] DSCoreResultType coreResType, [In] DSResultType dsResType, [In] int IsNode, out DSSetInformation setInfo, out int num, out int numComp, [Out] IntPtr nodeOrElemIDs, [Out] IntPtr results);

        [DispId(12)]
        object WBMesh { [DispId(12)][return: MarshalAs(UnmanagedType.IDispatch)][MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(12)][MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.IDispatch)] set; }

        /// <summary>
        /// Every list travels as an interface pointer to the caller's own IDSListWrapper object,
        /// not as a copy. This covers the lists named for outputs too.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAverageResultMinMaxByRefs([In] DSCoreResultType resType, [In] DSResultType dsResType, [In][MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListDSReferenceList_refs, [In][MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListLong_bodyidOfRef, [In][MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListDouble_time, [In][MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListDouble_minResults, [In][MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListDouble_maxResults);

        /// <summary>
        /// The reader comes back as a bare IDispatch object typed as object. Callers must cast it
        /// or late-bind to it before use.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Reader([In][MarshalAs(UnmanagedType.BStr)] string FileName);

        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setToolInfo([In] uint toolType, [In] double toolFactor);

        /// <summary>
        /// The input and output buffers are raw IntPtr addresses, like the RST variant's. The
        /// caller must size the memory itself, using num and numComp, because the marshaler knows
        /// nothing about it.
        /// </summary>
        [DispId(21)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadResultFromSolutionData([In] DSCoreResultType coreResType, [In] DSResultType dsResType, [In] int kan, [In] int IsNode, [In] int num, [In] int numComp, [In] IntPtr ppResultsSolutionData, [Out] IntPtr ppResultData);

        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetResultByName([In][MarshalAs(UnmanagedType.BStr)] string bstrName, [In][MarshalAs(UnmanagedType.BStr)] string bstrComp);

        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getComplexResultByRefs([In] DSCoreResultType coreResType, [In] DSResultType dsResType, [In] DSMultipleNodeType dsMultNodeType, [In][MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListDSReferenceList_refs, [In][MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListLong_bodyidOfRef, [In][MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListDouble_time, [In][MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListDouble_results);

        /// <summary>
        /// get_Info and set_Info share DispId 25 as the get and put halves of one value keyed by
        /// WBMeshInfoType. They are declared as methods because a C# property can't take a
        /// parameter, so each still takes its own vtable slot.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_Info([In] WBMeshInfoType type);
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Info([In] WBMeshInfoType type, [In] int newVal);

        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setContactElementSelectSet([In][MarshalAs(UnmanagedType.Interface)] IDSListWrapper pIDSListLong_elementIDRangeList);

        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setToolLimits([In] int Bodyid, [In] double toolLimit1, [In] double toolLimit2);

        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setHarmonicInfo([In] int flag, [In] double phaseAngle);

        /// <summary>
        /// Same IDispatch marshaling as mesh. The getter slot precedes the setter slot because that
        /// is the declaration order.
        /// </summary>
        [DispId(29)]
        object resultReader
        {
            [DispId(29)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Because the interface doesn't use PreserveSig, a failing HRESULT from this or any other
        /// member is thrown as an exception. In that case the out values should not be relied on.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getComplexFrequency(out double realFreq, out double imagFreq);

        /// <summary>
        /// Under COM interop a bool parameter marshals by default as VARIANT_BOOL, not as a 4-byte
        /// Win32 BOOL.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setIsAmplitude([In] bool bIsAmplitude);

        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setDataSourceFilename([MarshalAs(UnmanagedType.BStr)] string bsDataSourceFilename);

        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setDefaultResultFilename([MarshalAs(UnmanagedType.BStr)] string bsDataSourceFilename);

        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setStiffnessBehavior(DSObjectTypes.DSStiffnessBehavior eBodyStiffnessBehavior);
        
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSubScopingIDSelection([In][MarshalAs(UnmanagedType.BStr)] string bsSubScopingIDSelection);
    }
    #endregion

    #region IWBMeshLocator interface
    //
    // Summary:
    //     Provides access to the mesh locator
    [ComImport]
    [Guid("f06cf01d-57cd-4220-a14e-3eeb7dbf85ab")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBMeshLocator
    {
        /// <summary>
        /// Set-only, so this property contributes a single vtable slot.
        /// </summary>
        [DispId(1)]
        object Mesh { [DispId(1)][MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.IDispatch)] set; }

        /// <summary>
        /// pRay, pBodies, pBodiesThickness and pathHDArr are each the address of a first element.
        /// nBodies and nHits are the only counts the native side gets for the arrays that start
        /// there.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Trace_AddHitDetectInfo([In] int iType, [In] bool vbUseSegment, [In] ref double pRay, [In] int nBodies, [In] ref int pBodies, [In] ref double pBodiesThickness, [In] int nHits, [In] ref RayHDInfo_ pathHDArr);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Trace_ClearHitDetectInfo();

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Trace_DrawHitDetectInfo([In] int iFlags, [In][MarshalAs(UnmanagedType.IUnknown)] object pUnkStream);

        [DispId(8)]
        object MeshDirty { [DispId(8)][MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(9)]
        bool LogTiming { [DispId(9)][MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(9)][MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
        [DispId(10)]
        int LogSize { [DispId(10)][MethodImpl(MethodImplOptions.InternalCall)]get; }

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetLogInfo([In] int idxType, [In] int idxArray, out int evType, out double pTime);

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ActivateBodies([In] int nBodies, [In] ref int pBodies, [In] bool vbActivate);

        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetBodiesThicknesses([In] int nBodies, [In] ref int pBodies, [In] ref double pBodiesThickness);

        /// <summary>
        /// pathHDArr is a raw address, while nHits comes back through an out parameter. Memory at
        /// that address must be provided by the caller, because the marshaler does nothing with it.
        /// </summary>
        [DispId(15)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HitDetectRay([In] bool vbUseSegment, [In] ref double pRay, out int nHits, [Out] IntPtr pathHDArr);

        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetElemInfo([In] int bodyID, [In] int elemID, [In] int elemTypeNum, [In] int elemNum, out MeshLocElemInfo_ pElemInfo);

        /// <summary>
        /// The two ref ints are both read and written back, so the caller's values going in matter
        /// as well as what returns. The two array pointers are raw addresses the caller must back.
        /// </summary>
        [DispId(18)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InfoAfterHitDetectPath([In][Out] ref int sizedata, [Out] IntPtr pEIDArray, [Out] IntPtr pBodiesArray, [In][Out] ref int countDistinctBodies);

        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNodalCoordinates(int bodyID, int cNodes, ref int nodes, ref double nodalCoordinates);

        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetBodyPseudoShapeData([In] int bodyID, [In] int pseudoShapeFlag, [In] ref double pseudoShapeData, [In] int cntTopoIds, [In] ref int pTopoIds, [In] ref double pTopoOrientation);

        /// <summary>
        /// Unlike the IntPtr variants, this passes a managed array. Out makes the marshaler copy
        /// the element data back after the call, and SizeConst fixes the marshaled length at two.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HitDetectRayDirect2Adjust([In] int iOptions, [In] ref double pRay, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] RayHDInfo_[] pathHDArr);

        /// <summary>
        /// The box corners are passed as four ints, while flBox and shotRay are addresses of float
        /// and double data with no length attached.
        /// </summary>
        [DispId(28)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HitDetectBoxNodes([In] int iOptions, [In] int x1, [In] int y1, [In] int x2, [In] int y2, [In] ref double shotRay, [In] ref float flBox, out int nHits, [Out] IntPtr pathHDArr);

        /// <summary>
        /// Like HitDetectRay, but the count of hits and the size of the path buffer come back
        /// separately as out values. The buffer behind pathHDArr is still caller-owned raw memory.
        /// </summary>
        [DispId(30)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HitDetectPathPoints([In] bool vbTestSharing, [In] bool vbReportAllSharing, [In] int nPoints, [In] ref double pPoints, out int nHits, out int nSzPathHDArr, [Out] IntPtr pathHDArr, out bool vbIsSharing);

        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetBodiesPriorityForHit([In] int nBodies, [In] ref int pBodies, [In] ref int pOrder);
    }
    #endregion

    #region IWBPostLock interface
    /// <summary>
    /// Early-bound only: InterfaceIsIUnknown gives no IDispatch support, so the four methods take
    /// the vtable slots right after IUnknown in the order written.
    /// </summary>
    [ComImport]
    [Guid("0ff4330f-4c6c-46bb-8f7a-d9b4e4b380fd")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBPostLock
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void lock_mutex();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void unlock_mutex();

        /// <summary>
        /// With no PreserveSig, the bool result is the native retval parameter. By COM interop
        /// default it marshals as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool owns_lock();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool try_lock_mutex();
    }
    #endregion

    #region IWBPostSynchronizer interface
    /// <summary>
    /// Also IUnknown-based, so this single method is its first slot after IUnknown.
    /// </summary>
    [ComImport]
    [Guid("38316df5-fb39-452c-9a75-9828939fc7ae")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBPostSynchronizer
    {
        /// <summary>
        /// The returned pointer is wrapped by the runtime and typed as IWBPostLock. The tag value
        /// is passed straight through as an enum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBPostLock acquirePostLock(WBPostSynchronizerAcquireLockTag acquireLockTag);
    }
    #endregion
}
