/*
 * Declares a dual COM interface through which managed code drives a native selection object: hit
 * tests by screen point, box, general shape, 3D point, ray and segment; reading and editing a
 * transient set and a selection; and queries on parts, entities, nodes, edges and faces. No member
 * has a managed body, so every call goes through COM interop to the native object, either
 * early-bound by vtable slot or late-bound by DispId. Early binding uses slot order, so the order
 * of members here, including each property's get and set accessors, must match the native
 * interface. A failing HRESULT is raised as an exception instead of being returned.
 */
namespace Melmedex.Common.Interop.WBPostTools
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must equal the native interface's IID, because ComImport makes the runtime obtain
    /// this interface from the native object by QueryInterface; no managed class implements it.
    /// </summary>
    [ComImport, Guid("f34245af-917c-4b2c-87fb-82cf32cae0fc"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEASelectionToolItf
    {
        /// <summary>
        /// bsTip comes back as a BSTR that the marshaller converts to a string and frees.
        /// accumulate and bRedraw are plain 32-bit ints, unlike the bool parameters elsewhere,
        /// which COM interop marshals as VARIANT_BOOL. EditorBrowsable(Never) only hides the method
        /// from IntelliSense; it can still be called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3), EditorBrowsable(EditorBrowsableState.Never)]
        void HitDetect([In] int x, [In] int y, [MarshalAs(UnmanagedType.BStr)] out string bsTip, [In] int accumulate, out int bRedraw);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Draw2D();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void ClearTransientSet();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void ClearSelection();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void DrawTransientSet();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void DrawSelection();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void Pick([In] int lFlags, out int nSelected);
        /// <summary>
        /// A property's get and set accessors each take their own vtable slot, get first, and share
        /// the single DispId.
        /// </summary>
        [DispId(10)]
        int SelectionFilter { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }
        [DispId(11)]
        int NumTransientSelections { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }
        [DispId(12)]
        int TransientSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void AddTransientToSelectionByIndex([In] int ival, [In] int doNotClear, out int isel);
        [DispId(14)]
        int NumEntitiesInSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void GetInfoSelectedItemByIndex([In] int num, out int selFilter, out int partNum, out int entityID, out int elemNum, out int faceNum, out MSPickDataT_ pickData);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
        void HitDetectBox([In] int lFlags, [In] int x1, [In] int y1, [In] int x2, [In] int y2);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
        void GetInfoTransientSelectionItemByIndex([In] int num, out int partNum, out int entityID, out int selFilter);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        void AddEntityToSelection([In] int partNum, [In] int entityID, [In] int selFilter, [In] int checkDuplicate);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        void RemoveEntityFromSelection([In] int selFilter, [In] int partNum, [In] int entityID);
        /// <summary>
        /// The C# return value is the native [out, retval] result, and count is a separate out
        /// value; a failing HRESULT throws before either can be used.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
        int GetPartIDs([In] int sizeArr, out int count);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
        int NumAllEntities([In] int partID, [In] int sizeArr);
        [DispId(23)]
        bool UseMidNodes { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
        bool IsExternalEntity([In] int entityFilter, [In] int part, [In] int entityID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
        bool ActivatePart([In] int part, bool bVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
        void GetNodePosition([In] int part, [In] int inum, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pos);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
        void GetEntityIDFromPartIndexAnsType([In] int selFilter, [In] int partID, [In] int AnsElemType, [In] int index, [In] int auxInfo, out int elemID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(28)]
        void SetCurrentSelection([In, MarshalAs(UnmanagedType.BStr)] string selName, [In] uint color);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(29)]
        void SelectPart([In] int partID, [In] int flags, [In] bool bClear);
        [DispId(30)]
        int DrawFlags { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(32)]
        void GetInfoItemByEntityID([In] int selFilter, [In] int partNum, [In] int entityID, out int elemNum, out int faceNum, out MSPickDataT_ pickData);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
        void AddExternalFaceToSelection([In] int partNum, [In] int elementType, [In] int elementIndex, [In] int faceID, [In] int checkDuplicate);
        /// <summary>
        /// set_EnableType and get_EnableType are the two halves of an indexed property under DispId
        /// 34, which C# can only declare as separate methods; their declared order fixes their
        /// slots, so keep it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(34)]
        void set_EnableType([In] int ansType, [In] bool bEnabled);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(34)]
        bool get_EnableType([In] int ansType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(35)]
        void EnableAllTypes([In] bool bEnabled);
        [DispId(36)]
        int NumNodesInSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(36)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(37)]
        void ConvertPseudoToNode([In] int pNode, [In] int part, out int rNode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(38)]
        void ConvertNodeToPseudoCollection([In] int iNode, [In] int part, out int count, [In] int size, out int pArr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(39)]
        void HitDetectGeneralShape([In] int lFlags, [In] SHAPESELECTIONTYPE type, [In] WBPTBoxTestFlag boxFlag, [In] int sizeArr, [In] ref double pArray);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        void HitDetectPointGeneral([In] double x, [In] double y, [In] double z, out int bHit, out int partNum, out int entityID, out int elemNum, out int faceNum, out MSPickDataT_ pickData);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(41)]
        void HitDetectRay([In] int hitPrefs, [In] double xFrom, [In] double yFrom, [In] double zFrom, [In] double xTo, [In] double yTo, [In] double zTo, out int bHit, out int partNum, out int entityID, out int elemNum, out int faceNum, out MSPickDataT_ pickData, out double hitPnt);
        [DispId(42)]
        bool UseDeformations { [MethodImpl(MethodImplOptions.InternalCall), DispId(42)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(42)] [param: In] set; }
        [DispId(44)]
        bool EnableDrawing { [MethodImpl(MethodImplOptions.InternalCall), DispId(44)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(44)] [param: In] set; }
        [DispId(45)]
        bool TestBothFaces { [MethodImpl(MethodImplOptions.InternalCall), DispId(45)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(45)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(46)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void InfoAfterHitDetectPointGeneral([In, Out] ref int sizedata, [Out] IntPtr pEIDArray, [Out] IntPtr pPartsArray, [In, Out] ref int countDistinctParts);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(47)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void HitDetectSegment([In] double xFrom, [In] double yFrom, [In] double zFrom, [In] double xTo, [In] double yTo, [In] double zTo, [In, Out] ref int cntHit, [In, Out] IntPtr pickData);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(48)]
        void SelectAll([In] MESHSELECTIONFILTER filter);
        [DispId(49)]
        bool IsNodeDragging { [MethodImpl(MethodImplOptions.InternalCall), DispId(49)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(49)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        int get_Info([In] WBMeshSelectionInfoType type);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        void set_Info([In] WBMeshSelectionInfoType type, [In] int pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(51)]
        void MoveNode([In] int realNodeIndex, [In] int protoID, [In] double x, [In] double y, [In] double z);
        [DispId(52)]
        int NumMovedNodes { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(53)]
        void GetMovedNodeByIndex([In] int num, out MSMoveNodeT_ movedNode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(54)]
        void GetFaceIdxFromElementAndNodes([In] int partID, [In] int numNodes, [In] ref int pNodes, [In] int elemIdx, out int pFaceId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(55)]
        void GetEdgeGfxNodes([In] int partID, [In] int edgeId, out int pNode1, out int pNode2);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(56)]
        void GetEdgeFromGfxNodes([In] int pNode1, [In] int pNode2, out int partID, out int edgeId);
    }
}
