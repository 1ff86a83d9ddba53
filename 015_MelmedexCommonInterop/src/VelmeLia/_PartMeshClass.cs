/*
 * Wraps a COM mesh object for one part so managed code can call it. Every member is an extern
 * stub, so each call goes to the single COM object created from the class GUID, and all calls
 * share that object's state. The members form parallel families for nodes, elements, faces,
 * attributes and bodies. Interface-returning getters carry DispIds. Variants marked EZ omit the
 * filter words. Filtered variants take an applied filter plus two filter words. Struct and
 * raw-pointer variants copy data into storage the caller supplies. Count queries pair with bulk
 * getters, and the id/index methods convert between ids and positional indices.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// ComImport with this Guid makes new _PartMeshClass() create the COM object registered under that
/// CLSID, not a managed instance. ClassInterface.None generates no class interface, so COM sees the
/// object only through IPartMesh, IBaseMesh and IMeshQuery.
/// </summary>
[ComImport]
[Guid("f20b76a8-0f56-403d-8e94-79f91d6092da")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
public class _PartMeshClass : IPartMesh, IBaseMesh, IMeshQuery
{
    /// <summary>
    /// Returns the node as an INode interface pointer. The GetNodeEZ overload with out parameters
    /// copies the same kind of lookup into _sNode and _sTopologyList structs instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern INode get_NodeEZ([In] int id);

    /// <summary>
    /// Unfiltered node count read through a property getter. GetNumNodesEZ offers a count through
    /// an ordinary method call.
    /// </summary>
    [DispId(2)]
    public virtual extern int NumNodesEZ
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        get;
    }

    /// <summary>
    /// The unfiltered node set as one INodeCollection interface.
    /// </summary>
    [DispId(3)]
    public virtual extern INodeCollection NodesEZ
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// C# cannot declare named properties that take arguments, so this id-taking getter is written
    /// as a get_ method. DispId 4 is the number late-bound callers use.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IElement get_ElementEZ([In] int id);

    /// <summary>
    /// The element type is a plain int passed unchanged to the COM object, and the count is
    /// returned directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    public virtual extern int get_NumElementsEZ([In] int iElementType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IElementCollection get_ElementsEZ([In] int iElementType);

    /// <summary>
    /// Overloaded with the GetNode that fills structs. Four arguments bind to this form, which
    /// returns an interface; six arguments bind to the struct form. The three filter words are
    /// forwarded unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern INode GetNode(
        [In] int id,
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    public virtual extern void AddNode([In][MarshalAs(UnmanagedType.Interface)] INode piNode);

    /// <summary>
    /// Takes the same three filter words as GetNodes, so a count and its matching collection are
    /// requested with identical arguments.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    public virtual extern int get_NumNodes(
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern INodeCollection GetNodes(
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(11)]
    public virtual extern void AddNodes([In][MarshalAs(UnmanagedType.Interface)] INodeCollection piNodes);

    /// <summary>
    /// Element lookups take the element type after the three filter words. Five arguments bind here
    /// and return IElement; eight bind to the overload that writes _sElement and DSRefData.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IElement GetElement(
        [In] int id,
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        [In] int iElementType
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(13)]
    public virtual extern void AddElement([In][MarshalAs(UnmanagedType.Interface)] IElement piElement);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(14)]
    public virtual extern int get_NumElements(
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        [In] int iElementType
    );

    /// <summary>
    /// Filtered element collection with the same argument order as get_NumElements, so the count
    /// and the collection can be fetched with one set of values.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(15)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IElementCollection GetElements(
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        [In] int iElementType
    );

    /// <summary>
    /// Each Add method marshals its argument as a COM interface pointer, so the object passed must
    /// be reachable through that interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(16)]
    public virtual extern void AddElements(
        [In][MarshalAs(UnmanagedType.Interface)] IElementCollection piElements
    );

    /// <summary>
    /// Single-argument lookup that returns IAttribute. The five-argument GetAttribute overload
    /// writes an _sAttribute struct instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(17)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IAttribute GetAttribute([In] int id);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(18)]
    public virtual extern void AddAttribute(
        [In][MarshalAs(UnmanagedType.Interface)] IAttribute piAttribute
    );

    /// <summary>
    /// The description string is marshaled as a BSTR for the call. The marshaler allocates it
    /// before the call and frees it afterwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(19)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IAttribute get_AttributeByDescription(
        [In][MarshalAs(UnmanagedType.BStr)] string szDescription
    );

    [DispId(20)]
    public virtual extern IAttributeCollection Attributes
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Commit takes only the applied filter, whereas Clear and Copy also take one filter word.
    /// Neither takes the two-word pair used by the queries.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(21)]
    public virtual extern void Commit(uint ulAppliedFilter);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(22)]
    public virtual extern void Clear([In] uint ulAppliedFilter, [In] uint ulFilter);

    /// <summary>
    /// The other mesh is typed as object and marshaled as an IDispatch pointer, so it must be an
    /// object that can be exposed through IDispatch.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(23)]
    public virtual extern void Copy(
        [In][MarshalAs(UnmanagedType.IDispatch)] object piOther,
        [In] uint ulAppliedFilter,
        [In] uint ulFilter
    );

    /// <summary>
    /// Deletes take only an id, with no filter or element type, unlike the lookups.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(24)]
    public virtual extern void DeleteNode([In] int id);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(25)]
    public virtual extern void DeleteElement([In] int id);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(26)]
    public virtual extern void RemoveAttribute([In] int id);

    /// <summary>
    /// writeMode is optional. The compiler writes 0 into each call site that omits it, so changing
    /// the default affects a caller only after that caller is recompiled.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(27)]
    public virtual extern void OpenLogFile(
        [In][MarshalAs(UnmanagedType.BStr)] string szFileName,
        [In] int writeMode = 0
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(28)]
    public virtual extern void CloseLogFile();

    /// <summary>
    /// The optional applied filter defaults to 0u at the call site, following the same compile-time
    /// rule as writeMode in OpenLogFile.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(29)]
    public virtual extern void WriteReport(
        [In][MarshalAs(UnmanagedType.BStr)] string szFileName,
        [In] uint ulAppliedFilter = 0u
    );

    /// <summary>
    /// Read-only int reported by the COM object, with no setter.
    /// </summary>
    [DispId(30)]
    public virtual extern int Type
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        get;
    }

    /// <summary>
    /// The graphics stream is marshaled as a raw IUnknown pointer, and the flags are forwarded
    /// unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(31)]
    public virtual extern void Draw(
        [In][MarshalAs(UnmanagedType.IUnknown)] object piGfxStream,
        [In] uint ulFlags
    );

    /// <summary>
    /// Total element count with no element-type argument, unlike get_NumElementsEZ and
    /// get_NumElements.
    /// </summary>
    [DispId(32)]
    public virtual extern int NumElementsAll
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        get;
    }

    /// <summary>
    /// Takes an unsigned pid and a signed exterior-face type, and returns the matching faces as one
    /// collection.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(33)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IExteriorFaceCollection get_ExteriorFacesEZ([In] uint pid, [In] int iExteriorFaceType);

    /// <summary>
    /// Returns the index as its result, whereas GetNodeIndex writes an index to an out parameter.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(34)]
    public virtual extern int get_NodeIndexFromId([In] int id);

    /// <summary>
    /// Body members work on one shared set of bodies. GetBody and CreateEmptyBody take an id and an
    /// applied filter, AddBody takes a body interface and a filter, NumBodies counts bodies, and
    /// ClearAllBodies takes no argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(35)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IBodyMesh GetBody([In] int id, [In] uint ulAppliedFilter);

    [DispId(36)]
    public virtual extern IAssemblyMesh Assembly
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Read-write int. Both accessors carry DispId 37, and the setter marshals its value in only.
    /// </summary>
    [DispId(37)]
    public virtual extern int Id
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        [param: In]
        set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(38)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IBodyMesh CreateEmptyBody([In] int id, [In] uint ulAppliedFilter);

    [DispId(39)]
    public virtual extern int NumBodies
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        get;
    }

    [DispId(40)]
    public virtual extern IAnsInformationCollection Information
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(41)]
    public virtual extern void ClearAllBodies();

    /// <summary>
    /// Read-write flag typed as int rather than bool, so callers pass and receive int values.
    /// </summary>
    [DispId(42)]
    public virtual extern int Suppressed
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        [param: In]
        set;
    }

    /// <summary>
    /// Node and element offsets are separate signed ints, so each can be shifted by its own amount,
    /// including a negative one.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(43)]
    public virtual extern void ShiftDecoupledNodesAndElements(
        [In] int iNodeOffset,
        [In] int iElementOffset
    );

    [DispId(44)]
    public virtual extern int UsingLegacyTopology
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        get;
    }

    /// <summary>
    /// This method and the next two take the same IDispatch object and unsigned assembly id. They
    /// differ only in their names, and CopyFromPart also takes a parent part number.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(45)]
    public virtual extern void UpdatePersistentTopologyIds(
        [In][MarshalAs(UnmanagedType.IDispatch)] object piPM,
        [In] uint lAssemblyId
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(46)]
    public virtual extern void ConvertPersistentTopologyIdsToTopoIds(
        [In][MarshalAs(UnmanagedType.IDispatch)] object piPM,
        [In] uint lAssemblyId
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(47)]
    public virtual extern void CopyFromPart(
        [In] int iParentPart,
        [In][MarshalAs(UnmanagedType.IDispatch)] object piPM,
        [In] uint lAssemblyId
    );

    /// <summary>
    /// Returns the metrics data as a struct by value, so the caller gets its own copy with no
    /// interface to release.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(48)]
    public virtual extern _sMetricsCachedData GetPartMetricsCacheByType([In] int metrickey);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(49)]
    public virtual extern void AddBody(
        [In][MarshalAs(UnmanagedType.Interface)] IBodyMesh piBody,
        [In] uint ulAppliedFilter
    );

    /// <summary>
    /// Extends CopyFromPart with two more IDispatch arguments for transforms. The first three
    /// parameters keep the same order, so calls can be switched by appending the two extra
    /// arguments.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(50)]
    public virtual extern void CopyFromPart2(
        [In] int iParentPart,
        [In][MarshalAs(UnmanagedType.IDispatch)] object piPM,
        [In] uint lAssemblyId,
        [In][MarshalAs(UnmanagedType.IDispatch)] object piMasterTransform,
        [In][MarshalAs(UnmanagedType.IDispatch)] object piSlaveTransform
    );

    /// <summary>
    /// The result comes back through a ref int rather than a return value. C# requires the variable
    /// to be assigned before the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(51)]
    public virtual extern void HasSharedNodes(ref int pbVal);

    /// <summary>
    /// Takes an unsigned reference id and returns a bool directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(52)]
    public virtual extern bool DoesReferenceHaveMesh([In] uint iRefId);

    /// <summary>
    /// Returns an untyped IDispatch object, so callers must cast it or use late binding to reach
    /// its members.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(53)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object GetRegionMesh();

    /// <summary>
    /// Read-only property that yields an untyped IDispatch object, like GetRegionMesh.
    /// </summary>
    [DispId(54)]
    public virtual extern object MeshNamedSelectionColl
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    /// <summary>
    /// The ref uint is marshaled as a pointer to the caller's variable, while numEntities travels
    /// separately. EndTrackIdRenumbering takes the same clusterId parameter.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(55)]
    public virtual extern void BeginTrackIdRenumbering(
        [In] uint clusterId,
        [In] uint numEntities,
        [In] ref uint oldEntityIds,
        [In] int entityType
    );

    /// <summary>
    /// newEntityIds is a raw address passed by value, so the nint itself is never changed. Any
    /// output lands in the memory it points to. EditorBrowsable Never only hides this from
    /// IntelliSense; it stays callable.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(56)]
    public virtual extern void EndTrackIdRenumbering(
        [In] uint clusterId,
        out uint numEntities,
        [Out] nint newEntityIds
    );

    /// <summary>
    /// Copies one node into _sNode and its topology into _sTopologyList. The struct overloads have
    /// no DispId, so they bind only through the implemented interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNodeEZ(
        [In] int id,
        out _sNode psNode,
        out _sTopologyList psTopology
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetNumNodesEZ();

    /// <summary>
    /// Bulk copy: the count comes back through piNumNodes, and the three nint arguments are
    /// addresses the caller supplies for nodes, topology and ids.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNodesEZ(
        out int piNumNodes,
        [In][Out] nint ppsNode,
        [In][Out] nint ppsTopology,
        [In][Out] nint ppIds
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNode(
        [In] int id,
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        out _sNode psNode,
        out _sTopologyList psTopology
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetNumNodes(
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1
    );

    /// <summary>
    /// Filtered form of GetNodesEZ. The three filter words come first, followed by the same count
    /// and three buffer addresses.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNodes(
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        out int piNumNodes,
        [In][Out] nint ppsNode,
        [In][Out] nint ppsTopology,
        [In][Out] nint ppIds
    );

    /// <summary>
    /// Besides the element struct, this reports the element's node count in piNumNodes and its
    /// topology as DSRefData.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementEZ(
        [In] int id,
        out int piNumNodes,
        out _sElement psElement,
        out DSRefData psTopology
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetNumElementsEZ([In] int iElementType);

    /// <summary>
    /// Bulk element copy that reports both an element count and a node count, plus three
    /// caller-supplied addresses for elements, topology and ids.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementsEZ(
        [In] int iElementType,
        out int piNumElements,
        out int piNumNodes,
        [In][Out] nint ppsElements,
        [In][Out] nint ppsTopology,
        [In][Out] nint ppIds
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElement(
        [In] int id,
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        [In] int iElementType,
        out int piNumNodes,
        out _sElement psElement,
        out DSRefData psTopology
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetNumElements(
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        [In] int iElementType
    );

    /// <summary>
    /// Filtered bulk element copy. The filters and element type come first, then the two counts and
    /// the three addresses, in the same order as GetElementsEZ.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElements(
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        [In] int iElementType,
        out int piNumElements,
        out int piNumNodes,
        [In][Out] nint ppsElements,
        [In][Out] nint ppsTopology,
        [In][Out] nint ppIds
    );

    /// <summary>
    /// The node ids are passed as a pointer to the caller's int through [In] ref. The face index
    /// comes back through plFaceIndex.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementFaceIndex(
        [In] int iElementId,
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        [In] int iElementType,
        [In] ref int piNodeIds,
        out int plFaceIndex
    );

    /// <summary>
    /// The face is chosen by iFaceIndex on the given element. The node-per-face count goes in by
    /// reference, and the face comes back in _sExteriorFace.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementFaceNodes(
        [In] int iElementId,
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        [In] int iElementType,
        [In] int iFaceIndex,
        [In] ref int piNumNodesPerFace,
        out _sExteriorFace psFace
    );

    /// <summary>
    /// Face lookups return four outputs together: node count, face struct, topology and
    /// attached-element struct.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetFaceEZ(
        [In] int id,
        out int piNumNodes,
        out _sExteriorFace psFace,
        out DSRefData psTopology,
        out _sAttachedElement psAttachedElements
    );

    /// <summary>
    /// Face counts are keyed by an int face shape instead of an element type.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetNumFacesEZ([In] int iFaceShape);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetFacesEZ(
        [In] int iFaceShape,
        out int piNumFaces,
        out int piNumNodes,
        [In][Out] nint ppsFaces,
        [In][Out] nint ppsTopology,
        [In][Out] nint ppiAttachedElements
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetFace(
        [In] int id,
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        [In] int iFaceShape,
        out int piNumNodes,
        out _sExteriorFace psFace,
        out DSRefData psTopology,
        out _sAttachedElement psAttachedElements
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetNumFaces(
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        [In] int iFaceShape
    );

    /// <summary>
    /// Filtered bulk face copy with one attached-element buffer. GetInternalFaces adds a second
    /// one.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetFaces(
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        [In] int iFaceShape,
        out int piNumFaces,
        out int piNumNodes,
        [In][Out] nint ppsFaces,
        [In][Out] nint ppsTopology,
        [In][Out] nint ppiAttachedElements
    );

    /// <summary>
    /// Writes the count to piNumElements and the element ids through the caller-supplied address.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementsAttachedToNodeEZ(
        [In] int iNodeId,
        out int piNumElements,
        [In][Out] nint ppiElementIds
    );

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementsAttachedToNode(
        [In] int iNodeId,
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        out int piNumElements,
        [In][Out] nint ppiElementIds
    );

    /// <summary>
    /// Attribute access mirrors the node pattern: single, count and bulk forms, each with an EZ and
    /// a filtered variant. The filtered forms name their first filter ulAttributeFilter.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetAttributeEZ(
        [In] int iAttributeId,
        out _sAttribute psAttribute
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNumAttributesEZ(out int piNumAttributes);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetAttributesEZ(
        out int piNumAttributes,
        [In][Out] nint ppsAttributes
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetAttribute(
        [In] int iAttributeId,
        [In] uint ulAttributeFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        out _sAttribute psAttribute
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNumAttributes(
        [In] uint ulAttributeFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        out int piNumAttributes
    );

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetAttributes(
        [In] uint ulAttributeFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        out int piNumAttributes,
        [In][Out] nint ppsAttributes
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNodeAttributeEZ(
        [In] int id,
        [In] int iAttributeId,
        out _sAttribute psAttribute
    );

    /// <summary>
    /// Per-node attribute count. The node is chosen by id and the count comes back through an out
    /// int.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNumNodeAttributesEZ([In] int id, out int piNumAttributes);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNodeAttributesEZ(
        [In] int id,
        out int piNumAttributes,
        [In][Out] nint ppsAttributes
    );

    /// <summary>
    /// Takes two filter sets: the applied filter and two filter words that pick the node, then
    /// ulAttributeFilter after the attribute id.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNodeAttribute(
        [In] int id,
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        [In] int iAttributeId,
        [In] uint ulAttributeFilter,
        out _sAttribute psAttribute
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNumNodeAttributes(
        [In] int id,
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        out int piNumAttributes
    );

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNodeAttributes(
        [In] int id,
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        out int piNumAttributes,
        [In][Out] nint ppsAttributes
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementAttributeEZ(
        [In] int id,
        [In] int iAttributeId,
        out _sAttribute psAttribute
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNumElementAttributesEZ([In] int id, out int piNumAttributes);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementAttributesEZ(
        [In] int id,
        out int piNumAttributes,
        [In][Out] nint ppsAttributes
    );

    /// <summary>
    /// Like GetNodeAttribute, but it also takes the element type between the node filters and the
    /// attribute id.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementAttribute(
        [In] int id,
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        [In] int iElementType,
        [In] int iAttributeId,
        [In] uint ulAttributeFilter,
        out _sAttribute psAttribute
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNumElementAttributes(
        [In] int id,
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        [In] int iElementType,
        out int piNumAttributes
    );

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementAttributes(
        [In] int id,
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        [In] int iElementType,
        out int piNumAttributes,
        [In][Out] nint ppsAttributes
    );

    /// <summary>
    /// Converts a positional index to an id under the given filters, while GetNodeIndex maps an id
    /// to an index with no filter arguments.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNodeId(
        [In] int index,
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        out int pId
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNodeIndex([In] int id, out int piIndex);

    /// <summary>
    /// Element variant of GetNodeId. It also takes the element type, so index positions are read
    /// within that type's selection.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementId(
        [In] int index,
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        [In] int iElementType,
        out int pId
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementIndex([In] int id, out int piIndex);

    /// <summary>
    /// Returns the type directly. GetElementTypeAndIndex returns both the type and the index
    /// through out parameters in one call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetElementType([In] int id);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementTypeAndIndex([In] int id, out int piElementType, out int piIndex);

    /// <summary>
    /// ReturnMemory and KeepMemory take their argument marshaled as an IUnknown pointer, while
    /// ReturnFunctionMemory takes none.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ReturnMemory(
        [MarshalAs(UnmanagedType.IUnknown)] object pvMemory
    );

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ReturnFunctionMemory();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void KeepMemory([MarshalAs(UnmanagedType.IUnknown)] object pvMemory);

    /// <summary>
    /// Same leading arguments as GetFaces, but two attached-element addresses, so each internal
    /// face can report elements on two sides.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetInternalFaces(
        [In] uint ulAppliedFilter,
        [In] uint ulFilter0,
        [In] uint ulFilter1,
        [In] int iFaceShape,
        out int piNumFaces,
        out int piNumNodes,
        [In][Out] nint ppsFaces,
        [In][Out] nint ppsTopology,
        [In][Out] nint ppiAttachedElements0,
        [In][Out] nint ppiAttachedElements1
    );

    /// <summary>
    /// Maps an attached-element struct to a face id, while GetAttachedElementInfo takes a face id
    /// and writes the struct.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetFaceId([In] _sAttachedElement sElement, out int pFaceId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetAttachedElementInfo(
        [In] int faceId,
        out _sAttachedElement psAttachedElements
    );
}
