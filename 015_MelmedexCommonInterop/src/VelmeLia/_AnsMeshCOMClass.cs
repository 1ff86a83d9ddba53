/*
 * Declares a runtime-callable wrapper for one COM mesh class. Every member is an extern marked
 * MethodImplOptions.InternalCall with no managed body, so the CLR's COM interop layer forwards
 * each call to the native object created for the class GUID. The class implements IAnsMeshAuto,
 * IAnsMesh and IAnsLegacyMesh and exposes their members side by side, which is why uint and int
 * indices, enum and plain-int flags, and several near-duplicate getters coexist. Data crosses the
 * boundary as marshaled values (BSTR strings, VARIANTs, interface pointers), as by-reference
 * scalars, or as raw IntPtr addresses whose layout the runtime does not describe. All mesh state
 * lives in the native object, so any required order of calls is set there, not by this wrapper.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.VelmeLia
{
    /// <summary>
    /// ComImport with this Guid makes `new _AnsMeshCOMClass()` activate the native object through
    /// COM using that CLSID, so the class must be registered where the code runs or construction
    /// throws a COMException. ClassInterfaceType.None means no class interface is generated.
    /// Members are reached through the three implemented interfaces, and casting an instance to one
    /// of them performs a QueryInterface on the native object.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("df3aaf66-37b3-45fa-a5e7-db0b147563d2")]
    [ComImport()]
    public class _AnsMeshCOMClass : IAnsMeshAuto, IAnsMesh, IAnsLegacyMesh
    {
        /// <summary>
        /// Read-only uint from the native getter. getNumNodes further down returns an int through a
        /// ref parameter and also takes a caller-type argument, so they are separate native calls
        /// and nothing here says they agree.
        /// </summary>
        public virtual extern uint NumNodes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Takes only the element type, while get_NumElementsByType further down also takes an int
        /// flag; the two are distinct native entries and may count differently.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int NumElementsByType([In] _eElementType eType);
        /// <summary>
        /// The file name is marshaled as a BSTR, so a .NET null string reaches native code as a
        /// null BSTR; how the native side treats null, empty or missing paths is decided there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        /// <summary>
        /// MarshalAs(UnmanagedType.Struct) on an object return converts a native VARIANT into a
        /// .NET object, so the runtime type of the result is whatever the VARIANT carries and
        /// callers must cast to it. eAuxType is a plain int here even though _eAuxiliaryType exists
        /// for CreateComponentsFromTopoIds, so an enum value needs an explicit cast.
        /// </summary>
        [return:MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_NodesOnTopology([In] uint ulTopoId, [In] int eAuxType);
        /// <summary>
        /// bTransform is a single signed byte, not a bool, so a C# bool has to be converted before
        /// the call; which byte values the native side accepts is defined there. The result is a
        /// VARIANT-converted object as in get_NodesOnTopology.
        /// </summary>
        [return:MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_NodeXYZ([In] uint ulNodeId, [In] sbyte bTransform);
        /// <summary>
        /// Returns an int rather than a bool, so treat it as the native integer and compare with
        /// zero instead of assuming only 0 and 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_IsTopoIdDefeatured([In] uint ulTopoId);
        /// <summary>
        /// Counts are uint, so loop arithmetic stays unsigned: with a count of 0, `count - 1` wraps
        /// to 4294967295 rather than -1, and a loop bounded that way would run through invalid
        /// indices.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_NumNodesOnTopology([In] uint ulTopoId, [In] int eAuxType);
        /// <summary>
        /// ulNodeIndex, ulTopoId and eAuxType are positional; the index comes first here but is
        /// absent from the count call above, so the same topology id and aux value must be passed
        /// in the second and third slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_NodeOnTopology([In] uint ulNodeIndex, [In] uint ulTopoId, [In] int eAuxType);
        /// <summary>
        /// getMeshType and setMeshType further down carry the mesh type as a plain int; converting
        /// between that int and this enum needs an explicit cast, and nothing here checks that the
        /// int is a defined member.
        /// </summary>
        public virtual extern _eMeshType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// This member and the two below take no arguments and return nothing. Their effect shows
        /// only through later reads on the same object, so values read before the call reflect the
        /// earlier state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GenerateExteriorFaces();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GenerateLowOrderElements();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RestoreHighOrderElements();
        /// <summary>
        /// The native result is converted to a .NET bool by the interop marshaler; nothing in this
        /// wrapper states what decides it.
        /// </summary>
        public virtual extern bool PassesShapeCheck
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// setSheetThickness further down also takes a double; it is a separate native entry, and
        /// whether either call affects what getSheetThickness returns is decided natively.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateSheetThickness([In] double thickness);
        /// <summary>
        /// Same VARIANT-to-object return and plain-int aux type as get_NodesOnTopology, so the same
        /// casting rules apply.
        /// </summary>
        [return:MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_ElementsOnTopology([In] uint ulTopoId, [In] int eAuxType);
        /// <summary>
        /// Differs from GetNumElementsOnTopology further down, which takes an element type and a
        /// topology id instead of a topology id and an aux int; the names differ only by the get_
        /// prefix and case.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_NumElementsOnTopology([In] uint ulTopoId, [In] int eAuxType);
        /// <summary>
        /// Several members yield a volume: this one, get_VolumeOnBodyByType, the Volume property,
        /// getVolume through a ref double, and GetElementVolumeOnBody. Each is its own native call,
        /// so do not assume they agree.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_VolumeOnBody([In] uint ulBodyId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_VolumeOnBodyByType([In] _eElementType eType, [In] uint ulBodyId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Strip();
        /// <summary>
        /// Takes only an element type and returns nothing; any metrics it produces are read through
        /// other members such as GetMetricSummaryByType or get_ElementMetricArrayByType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GenerateElementMetricsByType([In] _eElementType eType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GenerateExteriorFacesOnBodies();
        /// <summary>
        /// Returned as an interface pointer wrapped in a runtime-callable wrapper.
        /// GetAnsInformationCollection further down returns the same interface type, and nothing
        /// here says the two calls yield the same object.
        /// </summary>
        public virtual extern IAnsInformationCollection AnsInformationCollection { [return:MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern double Volume
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The result is a bare IUnknown wrapped as object. Casting it to a specific interface
        /// performs a QueryInterface, and the cast throws InvalidCastException if the native object
        /// does not support that interface.
        /// </summary>
        [return:MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetNode([In] uint ulIndex);
        /// <summary>
        /// Each IntPtr is passed by value, so the native side cannot hand back a new pointer
        /// through the argument itself. Any output is written into memory at that address, which
        /// must be valid and large enough for what the native side writes; this signature does not
        /// describe that size or layout. The counts and pbHighOrder are out parameters, so they
        /// need no initialisation. The same IntPtr rule holds for every IntPtr parameter in this
        /// class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetFaceNodalIndicies([In] uint ulFaceTopoid, [Out] IntPtr ppulTriFaces, out uint pulNumTris, [Out] IntPtr ppulQuadFaces, out uint pulNumQuads, out int pbHighOrder);
        /// <summary>
        /// The edge form of GetFaceNodalIndicies, with one buffer and one count instead of separate
        /// tri and quad pairs; the same IntPtr rule applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetEdgeNodalIndicies([In] uint ulEdgeTopoid, [Out] IntPtr ppulEdges, out uint pulNumEdges, out int pbHighOrder);
        /// <summary>
        /// boolForPlot is an int flag, while other members pass their plot flag as an sbyte named
        /// forPlot; the two flag widths are not interchangeable without a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_NumElementsByType([In] _eElementType eType, [In] int boolForPlot);
        /// <summary>
        /// piNumNodes is out, so it need not be initialised; the node ids go through the IntPtr
        /// under the rule given at GetFaceNodalIndicies.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetElement([In] uint ulIndex, out int piNumNodes, [Out] IntPtr ppiNodeIds);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetElementByType([In] _eElementType eType, [In] uint ulIndex, out int piNumNodes, [Out] IntPtr ppiNodeIds);
        /// <summary>
        /// Returns void despite the get_ prefix, so the only result is whatever the native side
        /// writes at ppdMetrics.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void get_ElementMetricArrayByType([In] _eElementType eType, [Out] IntPtr ppdMetrics);
        /// <summary>
        /// All four results are out parameters, so `GetMetricSummaryByType(t, out var min, out var
        /// max, out var avg, out var dev)` compiles without initialising them. The per-type getters
        /// such as getTetMetrics share this shape, while getElementMetricsInVolume uses ref and
        /// needs initialised variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetMetricSummaryByType([In] _eElementType eType, out double pdMin, out double pdMax, out double pdAvg, out double pdDev);
        /// <summary>
        /// The name differs from Save only in case and takes no file name. C# binding is
        /// case-sensitive, so direct calls resolve correctly, but a case-insensitive lookup by
        /// name, such as reflection with IgnoreCase, finds both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void save();
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void resume(int version);
        /// <summary>
        /// The setter takes an int, and the matching getter below returns it through ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setPartUnitSysWhenCreated(int unitSystem);
        /// <summary>
        /// Because pUnitSystem is ref, the variable must be assigned before the call. Its current
        /// value is sent to the native side and then overwritten with the result; the same holds
        /// for every ref-returning getter in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getPartUnitSysWhenCreated(ref int pUnitSystem);
        /// <summary>
        /// The four statistics are ref, not out, so C# requires them to be assigned before the
        /// call, for example `double min = 0, max = 0, avg = 0, dev = 0;`. Their initial values are
        /// sent to the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getElementMetricsInVolume(_eElementType eType, uint topoid, ref double min, ref double max, ref double avg, ref double stddev);
        /// <summary>
        /// The answer comes back as an int through ref, not as a bool, so compare it with zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void doesMeshContainVolume(uint volTopoId, ref int containsVol);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNumElementsInVolume(_eElementType eType, uint topoid, ref int numElems);
        /// <summary>
        /// All seventeen int arguments are positional counts of the same type, so swapping two
        /// compiles silently. For a mesh with 100 elements counted by iNumTet4 and none by
        /// iNumTet10, passing them reversed reports 100 under iNumTet10 instead. The first eight
        /// element counts precede the seven that follow in a fixed order. The overload Init(int,
        /// int, DSNodeList, DSElementList) further down is chosen by argument count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init(int iNumNodes, int iNum3DFrom2DNodes, DSNodeList sNodeList, int iNumTet10, int iNumHex20, int iNumPyr13, int iNumWed15, int iNumTri6, int iNumQuad8, int iNumLine3, int iNumPoint1, int iNumTet4, int iNumHex8, int iNumPyr5, int iNumWed6, int iNumTri3, int iNumQuad4, int iNumLine2, DSElementList sElemList);
        /// <summary>
        /// Both counts are returned by this same call, so the required size of the piNodeIndicies
        /// buffer cannot be learned from it before making it. forPlot is an sbyte flag.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetElements([In] _eElementType eType, [In] sbyte forPlot, out int piNumElements, out int piNumNodesPerElement, [Out] IntPtr piNodeIndicies);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetElementTopos([In] _eElementType eType, out int piNumTopoIds, [Out] IntPtr ppulTopoIds);
        /// <summary>
        /// ulId is a uint, while the legacy setNode takes an int id. Converting a negative int to
        /// uint in an unchecked context gives a large value: -1 becomes 4294967295.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddNode([In] uint ulId, [In] double x, [In] double y, [In] double z);
        /// <summary>
        /// Node ids are passed as a single ref int, so an array is handed over through its first
        /// element, `ref ids[0]`. The number of ids the native side reads is not in this signature,
        /// and `ref ids[0]` on an empty array throws IndexOutOfRangeException before any native
        /// call is made.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddElement([In] _eElementType eType, [In] uint ulId, [In] ref int piNodeIds);
        public virtual extern _eMeshCreator Creator
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// One of five settable properties in this class, together with BeamLength, MetricType,
        /// ValidState and GenericIUnknown. Each get and set is its own native call, so reading back
        /// after a set returns whatever the native object reports.
        /// </summary>
        public virtual extern _eMeshAccessRequested AccessRequest
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param:In]
            set;
        }
        public virtual extern double BeamLength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param:In]
            set;
        }
        /// <summary>
        /// One count comes back through out, and five separate buffers go through IntPtr under the
        /// rule at GetFaceNodalIndicies. All five must be valid for the same call even if only some
        /// results are wanted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetExteriorFaces([In] _eExteriorFaceType eType, out int iNumFaces, [Out] IntPtr ppiNodes, [Out] IntPtr ppdNormals, [Out] IntPtr ppsAttachedElements0, [Out] IntPtr ppsAttachedElements1);
        /// <summary>
        /// Maps a uint id to a uint index through an out parameter, and GetNodeIDForIndex below
        /// takes the opposite direction. Element lookups also involve _eElementType:
        /// GetElementIndexForID returns a type with the index, and GetElementIDForIndex needs one,
        /// so an element index is only meaningful together with its type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeIndexForID([In] uint ulID, out uint pulIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeIDForIndex([In] uint ulIndex, out uint pulID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetElementIndexForID([In] uint ulID, out _eElementType peType, out uint pulIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetElementIDForIndex([In] _eElementType eType, [In] uint ulIndex, out uint pulID);
        /// <summary>
        /// Returns a count through out and the elements through the IntPtr, as in the
        /// attached-to-face form below.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetElementsAttachedToNode([In] uint ulID, out uint pulNumElements, [Out] IntPtr ppsElements);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetElementsAttachedToFace([In] uint ulFaceTopo, out uint pulNumElements, [Out] IntPtr ppsElements);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GenerateIDs();
        /// <summary>
        /// Index and topology id are both uint and adjacent, so swapping them compiles; the order
        /// is type, index, topology id.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetElementOnTopology([In] _eElementType eType, [In] uint ulIndex, [In] uint ulTopoId, out int piNumNodes, [Out] IntPtr ppiNodeIds);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint GetNumElementsOnTopology([In] _eElementType eType, [In] uint ulTopoId);
        /// <summary>
        /// The body ids are passed through the first element of an array as a single ref uint, with
        /// no count in the signature. The matching getter below returns them only through an
        /// IntPtr.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetElementBodyIds([In] _eElementType eType, [In] ref uint pulIds);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetElementBodyIds([In] _eElementType eType, [Out] IntPtr ppulIds);
        /// <summary>
        /// eCallerType is the _eMeshCallerType enum here, while the legacy getNumNodes takes a
        /// plain int caller type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNumNodesOnBody([In] uint ulBodyId, [In] _eMeshCallerType eCallerType);
        /// <summary>
        /// psNodeList is out, so the native side supplies the value and the caller's variable need
        /// not be set beforehand; bTransform is the same sbyte flag as in get_NodeXYZ.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeListOnBody([In] uint ulBodyId, out DSNodeList psNodeList, [In] sbyte bTransform);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNumElementsOnBody([In] uint ulBodyId, [In] _eElementType eType);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetElementOnBody([In] uint ulBodyId, [In] _eElementType eType, [In] uint ulIndex, out int piNumNodes, [Out] IntPtr ppiNodes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNumExteriorFacesOnBody([In] uint ulBodyId, [In] _eExteriorFaceType eType);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetExteriorFacesOnBody([In] uint ulBodyId, [In] _eExteriorFaceType eType, [Out] IntPtr ppiNodes, [Out] IntPtr ppsAttachedElements);
        /// <summary>
        /// The node forms of these conversions take a body id and an index. The element forms
        /// further down insert eType between the two, and GetElementBodyTypeAndIndexFromPartIndex
        /// returns the type instead of taking it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint GetNodePartIndexFromBodyIndex([In] uint ulBodyId, [In] uint ulBodyIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint GetNodeBodyIndexFromPartIndex([In] uint ulBodyId, [In] uint ulPartIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint GetElementPartIndexFromBodyIndex([In] uint ulBodyId, [In] _eElementType eType, [In] uint ulBodyIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint GetElementBodyIndexFromPartIndex([In] uint ulBodyId, [In] _eElementType eType, [In] uint ulPartIndex);
        /// <summary>
        /// Both lists are passed as interface pointers and marshaled as COM interfaces, so either
        /// argument must be an object that supports IDSListWrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetExteriorFacesAttachedElements(_eExteriorFaceType eType, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper plAttachedElements0, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper plAttachedElements1);
        public virtual extern int MetricType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param:In]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FixNodes();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FixElements();
        /// <summary>
        /// Same parameter list as GetElementOnBody. They are separate native entries, and nothing
        /// here says they write the same nodes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetElementOnBody2([In] uint ulBodyId, [In] _eElementType eType, [In] uint ulIndex, out int piNumNodes, [Out] IntPtr ppiNodes);
        /// <summary>
        /// Each id list is a count followed by a ref uint to the first element, so each count must
        /// not exceed the elements available from that reference. A kind with zero bodies still
        /// needs some uint variable to form the ref, for example `uint none = 0; SetBodyTypes(2,
        /// ref solids[0], 0, ref none, 0, ref none);`.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetBodyTypes([In] uint ulNumSolids, [In] ref uint pulSolidBodyIds, [In] uint ulNumSheets, [In] ref uint pulSheetBodyIds, [In] uint ulNumWires, [In] ref uint pulWireBodyIds);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetBodyTypes(out uint pulNumSolids, [Out] IntPtr ppulSolidBodyIds, out uint pulNumSheets, [Out] IntPtr ppulSheetBodyIds, out uint pulNumWires, [Out] IntPtr ppulWireBodyIds);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetElementVolumeOnBody([In] uint ulBodyId);
        /// <summary>
        /// Returns no count, so the size of the buffer has to be known from another call before
        /// this one.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetElementsByGlobalPositionOnBody([In] uint ulBodyId, [Out] IntPtr ppiElementIds);
        public virtual extern int ValidState
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param:In]
            set;
        }
        /// <summary>
        /// Accepts any object, marshaled as IUnknown, so the compiler cannot check the type. Copy
        /// further down requires IAnsLegacyMesh at compile time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CopyFrom([In] [MarshalAs(UnmanagedType.IUnknown)] object piSourceMesh);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetElementFaceNodes([In] _eElementType eType, [In] uint ulIndex, [In] ushort usFaceIndex, out int piNumNodes, [Out] IntPtr ppiNodeIds);
        /// <summary>
        /// The node ids go through a single ref int to the first element, as in AddElement; the
        /// face index comes back as a ushort through out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetElementFaceId([In] _eElementType eType, [In] uint ulIndex, [In] ref int piNodeIds, out ushort pusFaceIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearMesh();
        /// <summary>
        /// The two uint offsets are adjacent and positional, so node and element offsets can be
        /// swapped without a compile error; bDumpMetrics is an int flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveToXMLViaFile([In] [MarshalAs(UnmanagedType.BStr)] string bFile, [In] uint ulNodeOffset, [In] uint ulElemOffset, [In] int bDumpMetrics);
        /// <summary>
        /// Takes the enum _eAuxiliaryType, while the topology getters above take the aux type as a
        /// plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateComponentsFromTopoIds([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper piTopoIds, [In] _eComponentType eType, [In] _eAuxiliaryType eAuxType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteComponents();
        /// <summary>
        /// The IntPtr form of get_NodesOnTopology. It returns a count through out and writes nodes
        /// at ppulNodes instead of returning a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetNodesOnTopology([In] uint ulTopoId, [In] int eAuxType, out uint pulNumNodes, [Out] IntPtr ppulNodes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GeneratePseudoBodyIds();
        /// <summary>
        /// Extends SetBodyTypes with a fourth count and list pair for point bodies; the same
        /// ref-to-first-element rule holds for every pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetBodyTypes2([In] uint ulNumSolids, [In] ref uint pulSolidBodyIds, [In] uint ulNumSheets, [In] ref uint pulSheetBodyIds, [In] uint ulNumWires, [In] ref uint pulWireBodyIds, [In] uint ulNumPoints, [In] ref uint pulPointBodyIds);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetBodyTypes2(out uint pulNumSolids, [Out] IntPtr ppulSolidBodyIds, out uint pulNumSheets, [Out] IntPtr ppulSheetBodyIds, out uint pulNumWires, [Out] IntPtr ppulWireBodyIds, out uint pulNumPoints, [Out] IntPtr ppulPointBodyIds);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveMinimized();
        [return:MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IAnsInformationCollection GetAnsInformationCollection();
        /// <summary>
        /// Adds a third buffer, ppulTopoIds, to GetExteriorFacesOnBody's two; all three follow the
        /// IntPtr rule.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetExteriorFacesOnBody2([In] uint ulBodyId, [In] _eExteriorFaceType eType, [Out] IntPtr ppiNodes, [Out] IntPtr ppsAttachedElements, [Out] IntPtr ppulTopoIds);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetNodeAllocGranularity([In] uint ulGranularity);
        /// <summary>
        /// Granularity is set per element type here but once for all nodes in
        /// SetNodeAllocGranularity above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetElementAllocGranularity([In] _eElementType eType, [In] uint ulGranularity);
        /// <summary>
        /// The flag is an int in both directions; the getter below returns it directly instead of
        /// through ref as the legacy getters do.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetTreatQuadraticShellsAsLinear([In] int bAsLinear);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetTreatQuadraticShellsAsLinear();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GenerateExactlyOnePseudoBody();
        /// <summary>
        /// Two arrays are each passed through a single ref to their first element, with only
        /// iNumGenerals as a count; the signature does not say how many entries per general element
        /// the native side reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitGeneralElements([In] int iNumGenerals, [In] ref int piGeneralNodes, [In] ref uint pulGeneralTopos);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetGeneralInformation();
        /// <summary>
        /// Both arguments are marshaled as IDispatch, so the runtime must obtain an IDispatch
        /// pointer for each; an object that cannot supply one fails at marshaling before the native
        /// method runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitFromPart([MarshalAs(UnmanagedType.IDispatch)] object piPartMesh, [MarshalAs(UnmanagedType.IDispatch)] object piPart);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetElementBodyTypeAndIndexFromPartIndex([In] uint ulBodyId, [In] uint ulPartIndex, out _eElementType peType, out uint pulBodyIndex);
        /// <summary>
        /// Marshaled as IUnknown in both directions. The getter returns a wrapped object that needs
        /// a cast to be useful, and the setter accepts any object.
        /// </summary>
        public virtual extern object GenericIUnknown
        {
            [return:MarshalAs(UnmanagedType.IUnknown)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param:In]
            [param:MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        /// <summary>
        /// iCallerType is a plain int here, while GetNumNodesOnBody takes _eMeshCallerType; num is
        /// ref and must be assigned before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNumNodes(ref int num, int iCallerType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNumElements(ref int num);
        /// <summary>
        /// The legacy index is an int, while the newer id-based members use uint. Coordinates are
        /// written at the address in coords, and bTransform and forPlot are sbyte flags passed in
        /// that order.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNode(int index, IntPtr coords, sbyte bTransform, sbyte forPlot);
        /// <summary>
        /// Extends getNode with a list object; because the list is passed by value as an interface
        /// pointer, any topology ids must be written into the caller's object, not returned as a
        /// new one.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNodeAndTopoIds(int index, IntPtr coords, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper topoIdList, sbyte bTransform, sbyte forPlot);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getElement(int index, ref int numNodes, IntPtr nodeIndices);
        /// <summary>
        /// nodeList is ref, so the caller's value is sent in and then replaced; GetNodeListOnBody
        /// uses out for the same type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNodeList(ref DSNodeList nodeList, sbyte bTransform, sbyte forPlot);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getElementList(ref DSElementList elementList);
        /// <summary>
        /// The caller supplies the list object, and any face indices are written into it. The same
        /// holds for every IDSListWrapper argument on the legacy getters below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void exteriorFaces([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper faceIndices);
        /// <summary>
        /// The array is reached only through its first element, so listSize is the only length the
        /// native side receives from this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setExteriorFaces(ref uint faceIndices, int listSize);
        /// <summary>
        /// bounds is written through the IntPtr under the rule at GetFaceNodalIndicies; bTransform
        /// is the usual sbyte flag.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getBoundingBox(IntPtr bounds, sbyte bTransform);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getExteriorFEMFaces([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper faceIndices);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getExteriorCoarseFaces([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper faceIndices);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getExteriorFaceNormals([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper faceNormals);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setExteriorFaceNormals(ref double faceNodalNormals, int listSize);
        /// <summary>
        /// Two parallel lists are passed in a fixed order, topology list first, so swapping them
        /// compiles but pairs the data wrongly. The getter below uses the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setExteriorFaceTopoList([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper topoList, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper numFaces);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getExteriorFaceTopoList([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper topoList, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper numFaces);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNumSurfaces(ref int num);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void getSurfaceNodeLists(IntPtr csPrefix, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper faceNodeList);
        /// <summary>
        /// csPrefix is a single char by reference, not a string, while getSurfaceNodeLists takes
        /// the prefix as an IntPtr.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setSurfaceNodeLists(ref char csPrefix, ref uint nodeIndices, int listSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getInteriorElementVolumeRatio(ref double num);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setInteriorElementVolumeRatio(double num);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getVolume(ref double num);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setVolume(double num);
        /// <summary>
        /// Overload of the seventeen-count Init above, told apart only by argument count; here
        /// ncount and ecount are adjacent ints and easy to swap.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init(int ncount, int ecount, DSNodeList nd, DSElementList el);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNumOfTets(ref int numOfTets);
        /// <summary>
        /// Requires an IAnsLegacyMesh at compile time, unlike CopyFrom, which accepts any object as
        /// IUnknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Copy([MarshalAs(UnmanagedType.Interface)] IAnsLegacyMesh other);
        /// <summary>
        /// The matrix is passed by value to the setter and by ref to the getter, so getTransform
        /// needs an initialised variable that it then overwrites.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setTransform(Melmedex.Common.Interop.idldsgelib.idlDSGeMatrix3d Transform);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getTransform(ref Melmedex.Common.Interop.idldsgelib.idlDSGeMatrix3d Transform);
        /// <summary>
        /// getNumOfHexs, getNumOfWedges, getNumOfTris and getNumOfQuads take a forPlot byte, while
        /// getNumOfTets and getNumOfPyramids do not.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNumOfHexs(ref int numOfHexs, sbyte forPlot);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNumOfPyramids(ref int numOfPyramids);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNumOfWedges(ref int numOfWedges, sbyte forPlot);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNumOfTris(ref int numOfTris, sbyte forPlot);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNumOfQuads(ref int numOfQuads, sbyte forPlot);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setCentroid(double xc, double yc, double zc);
        /// <summary>
        /// The six moments are positional doubles in the order Ixx, Iyy, Izz, Ixy, Iyz, Izx. Note
        /// that the last one is Izx, not Ixz, and the getter below uses the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setPrincipal(double Ixx, double Iyy, double Izz, double Ixy, double Iyz, double Izx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setPrincipalAtCentroid(double Ixxc, double Iyyc, double Izzc, double Ixyc, double Iyzc, double Izxc);
        /// <summary>
        /// Nine separate doubles named by two digits from p00 to p22; passing them in any other
        /// order compiles without complaint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setPrincipalAxes(double p00, double p01, double p02, double p10, double p11, double p12, double p20, double p21, double p22);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getCentroid(ref double xc, ref double yc, ref double zc);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getPrincipal(ref double Ixx, ref double Iyy, ref double Izz, ref double Ixy, ref double Iyz, ref double Izx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getPrincipalAtCentroid(ref double Ixxc, ref double Iyyc, ref double Izzc, ref double Ixyc, ref double Iyzc, ref double Izxc);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getPrincipalAxes(ref double p00, ref double p01, ref double p02, ref double p10, ref double p11, ref double p12, ref double p20, ref double p21, ref double p22);
        /// <summary>
        /// Four count and IntPtr pairs in the order tets, hexs, pyramids, wedges.
        /// setDSTopoIdForElements and getDSTopoIdForElements use tet, hex, wed, pyr instead, so the
        /// pyramid and wedge slots swap between these calls.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitMeshTopology(int numberOfNodes, DSNodeList nd, int numOfTets, IntPtr tetNodeList, int numOfHexs, IntPtr hexNodeList, int numOfPyramids, IntPtr pyramidNodeList, int numOfWedges, IntPtr wedgeNodeList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getExteriorFEMFacesMixed([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper faceList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setExteriorFaceNormalsTri(ref double faceNodalNormals, int listSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setExteriorFacesTri([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper faceList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setExteriorFacesQuad([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper faceList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setExteriofFaceNormalsQuad(ref double faceNodalNormals, int listSize);
        /// <summary>
        /// Three parallel lists in a fixed order: topology list, then tri counts, then quad counts.
        /// getExteriorFaceTopoListMixed reads back in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setExteriorFaceTopoListMixed([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper topoList, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper numTriFaces, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper numQuadFaces);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getTetElement(int index, ref int numNodes, IntPtr nodeIndices);
        /// <summary>
        /// getHexElement and getWedElement take a forPlot byte, while getTetElement and
        /// getPyrElement do not, matching the getNumOf counters.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getHexElement(int index, ref int numNodes, IntPtr nodeIndicies, sbyte forPlot);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getPyrElement(int index, ref int numNodes, IntPtr nodeIndicies);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getWedElement(int index, ref int numNodes, IntPtr nodeIndicies, sbyte forPlot);
        /// <summary>
        /// Counts are ordered tets, hexs, pyramids, wedges, the same as InitMeshTopology and unlike
        /// the tet, hex, wed, pyr order of setDSTopoIdForElements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitMesh(int ncount, int numOfTets, int numOfHexs, int numOfPyr, int numOfWed, DSNodeList nd, DSElementList el);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getExteriorTriFaces([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper faceIndices);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getExteriorQuadFaces([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper faceIndices);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getExteriorFaceTopoListMixed([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper topoList, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper numTriFaces, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper numQuadFaces);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getExteriorFaceNormalsMixed([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper triNormals, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper quadNormals);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setAllTheSameTopoIds(int flag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getAllTheSameTopoIds(ref int flag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getDSTopoIdForAllElements(ref uint dstopoid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setDSTopoIdForAllElements(uint dstopoid);
        /// <summary>
        /// Four count and ref-to-first-element pairs ordered tet, hex, wed, pyr. Each count must
        /// fit the array behind its reference, and a kind with no ids still needs some uint
        /// variable to pass by ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setDSTopoIdForElements(uint nTetElemTopoIds, ref uint tetElementTopoIds, uint nHexElemTopoIds, ref uint hexElementTopoIds, uint nWedElemTopoIds, ref uint wedElementTopoIds, uint nPyrElemTopoIds, ref uint pyrElementTopoIds);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void getDSTopoIdForElements(IntPtr tetElementTopoIds, IntPtr hexElementTopoIds, IntPtr wedElementTopoIds, IntPtr pyrElementTopoIds);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void getSolidElement(int index, ref int numNodes, IntPtr nodeIndices);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getSurfaceArea(ref double num);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setSurfaceArea(double num);
        /// <summary>
        /// Tri and quad node lists each come with a second IntPtr for derived solid nodes; all four
        /// buffers follow the IntPtr rule at GetFaceNodalIndicies.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitSheetTopology(int numberOfNodes, DSNodeList nd, int numbOfTris, IntPtr triNodeList, IntPtr wedFromTriNodeList, int numOfQuads, IntPtr quadNodeList, IntPtr hexFromQuadNodeList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setMeshType(int meshType);
        /// <summary>
        /// The two node counts, ncount and ncount3DFrom2D, are adjacent ints, so they can be
        /// swapped without a compile error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitSheetMesh(int ncount, int ncount3DFrom2D, int numOfTris, int numOfQuads, DSNodeList nd, DSElementList el);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNum3DFrom2DNodes(ref int ncount);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void get3DFrom2DNode(int index, IntPtr coords, sbyte bTransform);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getTriElement(int index, ref int numNodes, IntPtr nodeIndicies);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getQuadElement(int index, ref int numNodes, IntPtr nodeIndicies);
        /// <summary>
        /// The sheet form of setDSTopoIdForElements, with two count and ref pairs ordered tri, then
        /// quad.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setDSTopoIdForSheetElements(uint numTrisTopoIds, ref uint triElementTopoIds, uint numQuadTopoIds, ref uint quadElementTopoIds);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setNumberOfCornerNodes(int numOfCorners);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setNumberOfCorner3DFrom2DNodes(int numberOfCorners);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNumberOfCornerNodes(ref int numberOfCorners);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNumberOfCorner3DFrom2DNodes(ref int numberOfCorners);
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getDSTopoIdForSheetElements(IntPtr triElementTopoIds, IntPtr quadElementTopoIds);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getMeshType(ref int meshType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void sheetDSMeshToReturnSolidElements(int flag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getsheetDSMeshToReturnSolidElements(ref int returnflag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setSheetThickness(double thickness);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getSheetThickness(ref double thickness);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setHasBeenRefined(int refined);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getHasBeenRefined(ref int refined);
        /// <summary>
        /// iElement is an int index, and the volume getter below returns its value through ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setElementVolume(int iElement, double volume);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getElementVolume(int iElement, ref double volume);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getElementVolumeList([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper plVolumeList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setElementVolumeList([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper plVolumeList);
        /// <summary>
        /// The array is passed through its first element with listSize as the only length, as in
        /// setExteriorFaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setElementVolumeArray(ref double volumes, int listSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getTetMetrics(out double pMin, out double pMax, out double pAvg, out double pDev);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getHexMetrics(out double pMin, out double pMax, out double pAvg, out double pDev);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getWedMetrics(out double pMin, out double pMax, out double pAvg, out double pDev);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getPyrMetrics(out double pMin, out double pMax, out double pAvg, out double pDev);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getTriMetrics(out double pMin, out double pMax, out double pAvg, out double pDev);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getQuadMetrics(out double pMin, out double pMax, out double pAvg, out double pDev);
        /// <summary>
        /// Six arrays, each passed through its first element and ordered tet, hex, wed, pyr, tri,
        /// quad, with no counts in the signature. The per-type getters above return only summaries.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setElementMetrics(ref double tetMetrics, ref double hexMetrics, ref double wedMetrics, ref double pyrMetrics, ref double triMetrics, ref double quadMetrics);
        /// <summary>
        /// topoid is ref, so it must be a variable, not a literal. Its address goes to the native
        /// side, which may also write to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNodesFromFaceTopoId(ref uint topoid, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper nodeIndicies);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setDefeaturedTopoList([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper topoList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getDefeaturedTopoList([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper topoList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setMeshVersion(int ver);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getMeshVersion(ref int ver);
        /// <summary>
        /// The face count comes back through out, while the node indices are written at
        /// piNodeIndices; the required size is not known until the count is returned.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getExteriorTriFacesUI([Out] IntPtr piNodeIndices, out int numFaces);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void getExteriorQuadFacesUI([Out] IntPtr piNodeIndices, out int numFaces);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setPartId([In] int partId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int getPartId();
        /// <summary>
        /// xyz is a single double by reference, so coordinates go in through the first element of
        /// an array. The id is a signed int, unlike AddNode's uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setNode([In] int iId, [In] ref double xyz, [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper plTopoIds, [In] sbyte bTransform);
        /// <summary>
        /// The indices go in through a single ref int to the first element, with iNumNodes as the
        /// only length given. The metric and topology id are stored with the element in the same
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setElement([In] int i, [In] int iNumNodes, [In] ref int iIndicies, [In] uint ulTopoId, [In] double dMetric);
        /// <summary>
        /// Six buffers ordered tet, hex, wed, pyr, tri, quad, matching setElementMetrics, with no
        /// sizes returned.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getElementMetrics([Out] IntPtr ppdTetMetrics, [Out] IntPtr ppdHexMetrics, [Out] IntPtr ppdWedMetrics, [Out] IntPtr ppdPyrMetrics, [Out] IntPtr ppdTriMetrics, [Out] IntPtr ppdQuadMetrics);
        /// <summary>
        /// The dirty flag is an int in both directions, and the getter below returns it through
        /// ref, so its variable must be assigned before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setIsDirty(int bDirty);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getIsDirty(ref int pbDirty);
    }
}
