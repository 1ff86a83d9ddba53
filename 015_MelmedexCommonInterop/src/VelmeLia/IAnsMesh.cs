/*
 * Declares the managed side of a native COM mesh object, so .NET code can call it through the
 * runtime's COM interop. Its members add nodes and typed elements, read them back by type,
 * topology or body, map between ids and indices, and read element metrics and exterior faces. No
 * logic lives here: every call goes to the wrapped native object and acts on that object's own
 * state. The order of the declarations is the binary contract with the native vtable, so it must
 * match the native interface exactly.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.VelmeLia
{
    #pragma warning disable 1591

    /// <summary>
    /// ComImport with this Guid makes the runtime treat the interface as the native interface with
    /// that IID. InterfaceIsIUnknown means the vtable holds the three IUnknown methods and then
    /// these members, in the order they are declared. Moving, inserting or deleting a member shifts
    /// every later slot, so calls would land on the wrong native function. Warning 1591 is turned
    /// off above because these public members carry no XML docs.
    /// </summary>
    [ComImport]
    [Guid("7A9CD85B-2308-4d35-8D0B-7201C78A44E4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsMesh
    {
        /// <summary>
        /// None of the members sets PreserveSig, so the runtime reads each native return as an
        /// HRESULT and throws for a failure code. The declared return value comes from the native
        /// trailing out parameter. Counting slots from zero, GetNode is slot 3, right after
        /// QueryInterface, AddRef and Release. The result comes back as a plain object, and callers
        /// cast it to the interface they need.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetNode(
            [In] uint ulIndex);

        /// <summary>
        /// Each [Out] IntPtr here is passed by value, so [Out] has no effect and nothing is copied
        /// back into the IntPtr itself. The native side gets only the raw address. Whatever memory
        /// that address names, and its layout and lifetime, is handled entirely by the caller and
        /// the native code.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void GetFaceNodalIndicies(
            [In] uint ulFaceTopoid,
            [Out] IntPtr ppulTriFaces,
            out uint pulNumTris,
            [Out] IntPtr ppulQuadFaces,
            out uint pulNumQuads,
            out int pbHighOrder);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void GetEdgeNodalIndicies(
            [In] uint ulEdgeTopoid,
            [Out] IntPtr ppulEdges,
            out uint pulNumEdges,
            out int pbHighOrder);

        /// <summary>
        /// The second argument is marshaled as a 32-bit int, while GetElements takes its matching
        /// flag as an 8-bit sbyte. Mixing the widths compiles but passes a different value to
        /// native code.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int get_NumElementsByType(
            [In] _eElementType eType,
            [In] int boolForPlot);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void GetElement(
            [In] uint ulIndex,
            out int piNumNodes,
            [Out] IntPtr ppiNodeIds);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void GetElementByType(
            [In] _eElementType eType,
            [In] uint ulIndex,
            out int piNumNodes,
            [Out] IntPtr ppiNodeIds);

        /// <summary>
        /// This is declared as an ordinary method named like a getter, not as a C# property. It
        /// takes exactly one vtable slot, where a property with both accessors would take two.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void get_ElementMetricArrayByType(
            [In] _eElementType eType,
            [Out] IntPtr ppdMetrics);

        /// <summary>
        /// The four results are out parameters, so the caller's variables need no starting value
        /// and are assigned once the call returns.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetMetricSummaryByType(
            [In] _eElementType eType,
            out double pdMin,
            out double pdMax,
            out double pdAvg,
            out double pdDev);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void save();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void resume(int version);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setPartUnitSysWhenCreated(int unitSystem);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getPartUnitSysWhenCreated(ref int pUnitSystem);

        /// <summary>
        /// Unlike GetMetricSummaryByType, these results are ref, so the caller must give each
        /// variable a value before the call. The marshaler passes the variable's address both ways.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getElementMetricsInVolume(
            _eElementType eType, uint topoid, ref double min, ref double max,
            ref double avg, ref double stddev);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void doesMeshContainVolume(uint volTopoId, ref int containsVol);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getNumElementsInVolume(_eElementType eType, uint topoid, ref int numElems);

        /// <summary>
        /// All the element counts are same-typed ints in a fixed order. Swapping two arguments
        /// still compiles but gives the counts to the wrong element types on the native side. Keep
        /// calls in the declared order: the 10-, 20-, 13- and 15-suffixed counts first, then the
        /// linear ones.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Init(
            int iNumNodes,
            int iNum3DFrom2DNodes,
            DSNodeList sNodeList,
            int iNumTet10,
            int iNumHex20,
            int iNumPyr13,
            int iNumWed15,
            int iNumTri6,
            int iNumQuad8,
            int iNumLine3,
            int iNumPoint1,
            int iNumTet4,
            int iNumHex8,
            int iNumPyr5,
            int iNumWed6,
            int iNumTri3,
            int iNumQuad4,
            int iNumLine2,
            DSElementList sElemList);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void GetElements(
            [In] _eElementType eType,
            [In] sbyte forPlot,
            out int piNumElements,
            out int piNumNodesPerElement,
            [Out] IntPtr piNodeIndicies);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void GetElementTopos(
            [In] _eElementType eType,
            out int piNumTopoIds,
            [Out] IntPtr ppulTopoIds);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AddNode(
            [In] uint ulId,
            [In] double x,
            [In] double y,
            [In] double z);

        /// <summary>
        /// An int passed by ref is blittable, so the marshaler pins it and passes its address
        /// without copying. That lets a caller pass the first element of an int array with ref
        /// arr[0], and the native side reads on from that address.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AddElement(
            [In] _eElementType eType,
            [In] uint ulId,
            [In] ref int piNodeIds);

        /// <summary>
        /// Only a getter is declared, so Creator takes a single vtable slot.
        /// </summary>
        _eMeshCreator Creator
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The getter and setter take two consecutive slots, getter first. Leaving out either
        /// accessor would shift every member after it.
        /// </summary>
        _eMeshAccessRequested AccessRequest
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        double BeamLength
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void GetExteriorFaces(
            [In] _eExteriorFaceType eType,
            out int iNumFaces,
            [Out] IntPtr ppiNodes,
            [Out] IntPtr ppdNormals,
            [Out] IntPtr ppsAttachedElements0,
            [Out] IntPtr ppsAttachedElements1);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetNodeIndexForID(
            [In] uint ulID,
            out uint pulIndex);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetNodeIDForIndex(
            [In] uint ulIndex,
            out uint pulID);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetElementIndexForID(
            [In] uint ulID,
            out _eElementType peType,
            out uint pulIndex);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetElementIDForIndex(
            [In] _eElementType eType,
            [In] uint ulIndex,
            out uint pulID);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void GetElementsAttachedToNode(
            [In] uint ulID,
            out uint pulNumElements,
            [Out] IntPtr ppsElements);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void GetElementsAttachedToFace(
            [In] uint ulFaceTopo,
            out uint pulNumElements,
            [Out] IntPtr ppsElements);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]

        void GenerateIDs();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void GetElementOnTopology(
            [In] _eElementType eType,
            [In] uint ulIndex,
            [In] uint ulTopoId,
            out int piNumNodes,
            [Out] IntPtr ppiNodeIds);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        uint GetNumElementsOnTopology(
            [In] _eElementType eType,
            [In] uint ulTopoId);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetElementBodyIds(
            [In] _eElementType eType,
            [In] ref uint pulIds);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void GetElementBodyIds(
            [In] _eElementType eType,
            [Out] IntPtr ppulIds);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int GetNumNodesOnBody(
            [In] uint ulBodyId,
            [In] _eMeshCallerType eCallerType);

        /// <summary>
        /// The node list comes back through an out struct, so the caller's variable is overwritten.
        /// The transform flag is an 8-bit sbyte, not the 32-bit int that other flags here use.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetNodeListOnBody(
            [In] uint ulBodyId,
            out DSNodeList psNodeList,
            [In] sbyte bTransform);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int GetNumElementsOnBody(
            [In] uint ulBodyId,
            [In] _eElementType eType);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void GetElementOnBody(
            [In] uint ulBodyId,
            [In] _eElementType eType,
            [In] uint ulIndex,
            out int piNumNodes,
            [Out] IntPtr ppiNodes);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int GetNumExteriorFacesOnBody(
            [In] uint ulBodyId,
            [In] _eExteriorFaceType eType);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void GetExteriorFacesOnBody(
            [In] uint ulBodyId,
            [In] _eExteriorFaceType eType,
            [Out] IntPtr ppiNodes,
            [Out] IntPtr ppsAttachedElements);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        uint GetNodePartIndexFromBodyIndex(
            [In] uint ulBodyId,
            [In] uint ulBodyIndex);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        uint GetNodeBodyIndexFromPartIndex(
            [In] uint ulBodyId,
            [In] uint ulPartIndex);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        uint GetElementPartIndexFromBodyIndex(
            [In] uint ulBodyId,
            [In] _eElementType eType,
            [In] uint ulBodyIndex);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        uint GetElementBodyIndexFromPartIndex(
            [In] uint ulBodyId,
            [In] _eElementType eType,
            [In] uint ulPartIndex);


        /// <summary>
        /// Both lists cross as COM interface pointers because of MarshalAs Interface. Callers pass
        /// IDSListWrapper objects rather than managed collections.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetExteriorFacesAttachedElements(
            _eExteriorFaceType eType, 
            [MarshalAs(UnmanagedType.Interface)]idlDSLibrary.IDSListWrapper plAttachedElements0,
            [MarshalAs(UnmanagedType.Interface)]idlDSLibrary.IDSListWrapper plAttachedElements1);

        int MetricType
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void FixNodes();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void FixElements();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void GetElementOnBody2(
            [In] uint ulBodyId,
            [In] _eElementType eType,
            [In] uint ulIndex,
            out int piNumNodes,
            [Out] IntPtr ppiNodes);

        /// <summary>
        /// Each count is paired with a ref to the first id of its group, following the ref-int
        /// pattern used by AddElement. The count tells the native side how many uint values to read
        /// from that address. For example, 2 solids means the two ids start at arr[0].
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetBodyTypes(
            [In] uint ulNumSolids,
            [In] ref uint pulSolidBodyIds,
            [In] uint ulNumSheets,
            [In] ref uint pulSheetBodyIds,
            [In] uint ulNumWires,
            [In] ref uint pulWireBodyIds);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void GetBodyTypes(
            out uint pulNumSolids,
            [Out] IntPtr ppulSolidBodyIds,
            out uint pulNumSheets,
            [Out] IntPtr ppulSheetBodyIds,
            out uint pulNumWires,
            [Out] IntPtr ppulWireBodyIds);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        double GetElementVolumeOnBody(
            [In] uint ulBodyId);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void GetElementsByGlobalPositionOnBody(
            [In] uint ulBodyId,
            [Out] IntPtr ppiElementIds);

        int ValidState
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The source mesh is sent as a bare IUnknown pointer. Any COM object can be passed, and
        /// the declaration does not check its type.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void CopyFrom(
            [In] [MarshalAs(UnmanagedType.IUnknown)]object piSourceMesh);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void GetElementFaceNodes(
            [In] _eElementType eType,
            [In] uint ulIndex,
            [In] ushort usFaceIndex,
            out int piNumNodes,
            [Out] IntPtr ppiNodeIds);

        /// <summary>
        /// This takes node ids and gives back a face index as a ushort. That is the same type
        /// GetElementFaceNodes takes for usFaceIndex, so the value can go straight back into that
        /// call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetElementFaceId(
            [In] _eElementType eType,
            [In] uint ulIndex,
            [In] ref int piNodeIds,
            out ushort pusFaceIndex);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ClearMesh();

        /// <summary>
        /// The file path is marshaled as a BSTR, and the metrics flag as a 32-bit int. Both offsets
        /// are unsigned.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SaveToXMLViaFile(
            [In][MarshalAs(UnmanagedType.BStr)]string bFile,
            [In]uint ulNodeOffset,
            [In]uint ulElemOffset,
            [In]int bDumpMetrics);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void CreateComponentsFromTopoIds(
            [In] [MarshalAs(UnmanagedType.Interface)]idlDSLibrary.IDSListWrapper piTopoIds,
            [In] _eComponentType eType,
            [In] _eAuxiliaryType eAuxType);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void DeleteComponents();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void GetNodesOnTopology(
            [In] uint ulTopoId,
            [In] int eAuxType,
            out uint pulNumNodes,
            [Out] IntPtr ppulNodes);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GeneratePseudoBodyIds();

        /// <summary>
        /// SetBodyTypes2 has its own slot after SetBodyTypes. It adds a fourth count and ref pair
        /// for point bodies but keeps the first three pairs in the same order.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetBodyTypes2(
            [In] uint ulNumSolids,
            [In] ref uint pulSolidBodyIds,
            [In] uint ulNumSheets,
            [In] ref uint pulSheetBodyIds,
            [In] uint ulNumWires,
            [In] ref uint pulWireBodyIds,
            [In] uint ulNumPoints,
            [In] ref uint pulPointBodyIds);

        /// <summary>
        /// GetBodyTypes2 mirrors SetBodyTypes2 with four count and address pairs. Each address is a
        /// raw IntPtr, so the caller chooses where the native side writes.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void GetBodyTypes2(
            out uint pulNumSolids,
            [Out] IntPtr ppulSolidBodyIds,
            out uint pulNumSheets,
            [Out] IntPtr ppulSheetBodyIds,
            out uint pulNumWires,
            [Out] IntPtr ppulWireBodyIds,
            out uint pulNumPoints,
            [Out] IntPtr ppulPointBodyIds);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void SaveMinimized();

        /// <summary>
        /// The result is marshaled as an interface pointer and typed directly as
        /// IAnsInformationCollection, so no cast is needed.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsInformationCollection GetAnsInformationCollection();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void GetExteriorFacesOnBody2(
            [In] uint ulBodyId,
            [In] _eExteriorFaceType eType,
            [Out] IntPtr ppiNodes,
            [Out] IntPtr ppsAttachedElements,
            [Out] IntPtr ppulTopoIds);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetNodeAllocGranularity(
            [In] uint ulGranularity);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetElementAllocGranularity(
            [In] _eElementType eType,
            [In] uint ulGranularity);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetTreatQuadraticShellsAsLinear(
            [In] int bAsLinear);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int GetTreatQuadraticShellsAsLinear();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GenerateExactlyOnePseudoBody();

        /// <summary>
        /// Both arrays are passed through the address of their first element. The native side gets
        /// one count, iNumGenerals, and the two refs are only starting addresses.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void InitGeneralElements(
            [In] int iNumGenerals,
            [In] ref int piGeneralNodes,
            [In] ref uint pulGeneralTopos);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int GetGeneralInformation();

        /// <summary>
        /// Both arguments cross as IDispatch pointers rather than IUnknown. Each object passed must
        /// therefore expose IDispatch for marshaling to succeed.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void InitFromPart(
            [MarshalAs(UnmanagedType.IDispatch)]object piPartMesh,
            [MarshalAs(UnmanagedType.IDispatch)]object piPart);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetElementBodyTypeAndIndexFromPartIndex(
            [In] uint ulBodyId,
            [In] uint ulPartIndex,
            out _eElementType peType,
            out uint pulBodyIndex);

        /// <summary>
        /// GenericIUnknown's getter and setter take the last two slots of the interface. Any new
        /// member must be added after them to keep every earlier slot in place.
        /// </summary>
        object GenericIUnknown
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
    }

#pragma warning restore 1591
}
