/*
 * Declares a managed wrapper for a COM mesh object in which every member is an extern call that
 * the runtime forwards to the underlying COM instance, so no logic runs in managed code. The
 * members form two families. Members numbered with DispId mostly hand back COM interface objects
 * such as INode or IElementCollection. Unnumbered members mostly return plain structs through out
 * parameters or write into caller-supplied unmanaged memory given as IntPtr. Many queries come
 * both in an unfiltered EZ form and in a form taking the ulAppliedFilter, ulFilter0, ulFilter1
 * triple, and any signature change has to keep matching the COM side, because nothing here adapts
 * arguments.
 */
namespace Melmedex.Common.Interop.HydraMesh;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.VelmeLia;
using Melmedex.Common.Interop.idlDSLibrary;
/// <summary>
/// ComImport with a Guid means that constructing this type with new asks COM to create the class
/// with that CLSID, and casting an instance to IPartMesh, IBaseMesh or IMeshQuery queries the live
/// COM object for that interface. Every member is virtual extern with InternalCall, so there is no
/// body to step into while debugging.
/// </summary>
[ComImport()]
[Guid("b5703e47-9ff1-4e60-af01-9d6a7b92740b")]
[TypeLibType((short)2)]
[ClassInterface((short)0)]
public class _ACMOPartRegionMeshClass : IPartMesh, IBaseMesh, IMeshQuery {

    /// <summary>
    /// Returns the node with this id as an INode wrapped in a runtime callable wrapper, which keeps
    /// the native node alive until the wrapper is collected or released; GetNodeEZ further down
    /// returns the same kind of lookup as _sNode and _sTopologyList structs instead.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern INode get_NodeEZ([In] int id);
    [DispId(2)]
    public virtual extern int NumNodesEZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

    [DispId(3)]
    public virtual extern INodeCollection NodesEZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern IElement get_ElementEZ([In] int id);

    /// <summary>
    /// iElementType is a plain int that is not checked here; any value is forwarded unchanged, and
    /// its meaning is set by the COM implementation.
    /// </summary>
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int get_NumElementsEZ([In] int iElementType);

    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern IElementCollection get_ElementsEZ([In] int iElementType);

    /// <summary>
    /// The three uint arguments are the filter triple used throughout this class: ulAppliedFilter
    /// followed by ulFilter0 and ulFilter1, all passed through unchanged. This overload returns an
    /// INode, while the overload with two extra out parameters returns structs, and C# chooses
    /// between them by argument count.
    /// </summary>
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern INode GetNode([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1);

    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void AddNode([In, MarshalAs(UnmanagedType.Interface)] INode piNode);

    /// <summary>
    /// Takes the same parameters and returns the same int type as GetNumNodes further down, but it
    /// is bound under its own name and DispId 9.
    /// </summary>
    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int get_NumNodes([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1);

    [DispId(10)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern INodeCollection GetNodes([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1);

    [DispId(11)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void AddNodes([In, MarshalAs(UnmanagedType.Interface)] INodeCollection piNodes);

    /// <summary>
    /// The element type comes last, after the filter triple; GetElement, get_NumElements and
    /// GetElements all keep this same argument order.
    /// </summary>
    [DispId(12)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern IElement GetElement([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType);

    [DispId(13)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void AddElement([In, MarshalAs(UnmanagedType.Interface)] IElement piElement);

    [DispId(14)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int get_NumElements([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType);

    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(15)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern IElementCollection GetElements([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType);

    [DispId(16)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void AddElements([In, MarshalAs(UnmanagedType.Interface)] IElementCollection piElements);

    [DispId(17)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern IAttribute GetAttribute([In] int id);

    [DispId(18)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void AddAttribute([In, MarshalAs(UnmanagedType.Interface)] IAttribute piAttribute);

    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(19)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern IAttribute get_AttributeByDescription([In, MarshalAs(UnmanagedType.BStr)] string szDescription);

    /// <summary>
    /// The getter carries the same DispId 20 as the property, so late-bound callers reach it as a
    /// property get rather than a method call.
    /// </summary>
    [DispId(20)]
    public virtual extern IAttributeCollection Attributes { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// Takes only the applied-filter word, not the full triple that the query members use.
    /// </summary>
    [DispId(21)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Commit(uint ulAppliedFilter);

    /// <summary>
    /// Takes ulAppliedFilter plus a single ulFilter, not the ulFilter0/ulFilter1 pair.
    /// </summary>
    [DispId(22)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Clear([In] uint ulAppliedFilter, [In] uint ulFilter);

    /// <summary>
    /// piOther is typed only as object and marshalled as IDispatch, so the compiler cannot check
    /// what is passed. A managed object gets a COM wrapper, and a mismatch shows up only at run
    /// time.
    /// </summary>
    [DispId(23)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Copy([In, MarshalAs(UnmanagedType.IDispatch)] object piOther, [In] uint ulAppliedFilter, [In] uint ulFilter);

    [DispId(24)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void DeleteNode([In] int id);

    [DispId(25)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void DeleteElement([In] int id);

    [DispId(26)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RemoveAttribute([In] int id);

    /// <summary>
    /// A null szFileName goes across as a null BSTR. The default writeMode of 0 is compiled into
    /// each call site, so changing it has no effect until callers are rebuilt.
    /// </summary>
    [DispId(27)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void OpenLogFile([In, MarshalAs(UnmanagedType.BStr)] string szFileName, [In] int writeMode = 0);

    [DispId(28)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void CloseLogFile();

    /// <summary>
    /// The default ulAppliedFilter of 0 is baked into callers at compile time, so a call written as
    /// WriteReport(name) sends 0.
    /// </summary>
    [DispId(29)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void WriteReport([In, MarshalAs(UnmanagedType.BStr)] string szFileName, [In] uint ulAppliedFilter = 0);

    [DispId(30)]
    public virtual extern int Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; }

    /// <summary>
    /// piGfxStream is passed as a raw IUnknown, so any object is accepted at compile time; ulFlags
    /// is forwarded unchanged.
    /// </summary>
    [DispId(31)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Draw([In, MarshalAs(UnmanagedType.IUnknown)] object piGfxStream, [In] uint ulFlags);

    [DispId(32)]
    public virtual extern int NumElementsAll { [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] get; }

    /// <summary>
    /// Unlike the other EZ members, this one takes two selectors: a uint pid and an int face type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(33)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern IExteriorFaceCollection get_ExteriorFacesEZ([In] uint pid, [In] int iExteriorFaceType);

    /// <summary>
    /// Takes the same input as GetNodeIndex, but returns the index directly instead of through an
    /// out parameter.
    /// </summary>
    [DispId(34)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int get_NodeIndexFromId([In] int id);

    /// <summary>
    /// GetBody, CreateEmptyBody and AddBody each pair a body with the applied-filter word and no
    /// other filter words.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(35)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern IBodyMesh GetBody([In] int id, [In] uint ulAppliedFilter);

    [DispId(36)]
    public virtual extern IAssemblyMesh Assembly { [MethodImpl(MethodImplOptions.InternalCall), DispId(36)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// The getter and setter share DispId 37, which makes them the get and put halves of one
    /// dispatch property.
    /// </summary>
    [DispId(37)]
    public virtual extern int Id {
    [MethodImpl(MethodImplOptions.InternalCall), DispId(37)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall), DispId(37)]
    [param: In]
    set; }

    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(38)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern IBodyMesh CreateEmptyBody([In] int id, [In] uint ulAppliedFilter);

    [DispId(39)]
    public virtual extern int NumBodies { [MethodImpl(MethodImplOptions.InternalCall), DispId(39)] get; }

    [DispId(40)]
    public virtual extern IAnsInformationCollection Information { [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(41)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ClearAllBodies();

    /// <summary>
    /// An int rather than a bool, so any integer value can be read back or written; this type does
    /// no mapping to true or false.
    /// </summary>
    [DispId(42)]
    public virtual extern int Suppressed {
    [MethodImpl(MethodImplOptions.InternalCall), DispId(42)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall), DispId(42)]
    [param: In]
    set; }

    /// <summary>
    /// Node and element offsets are separate ints, so either one can be shifted while the other is
    /// passed as zero.
    /// </summary>
    [DispId(43)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ShiftDecoupledNodesAndElements([In] int iNodeOffset, [In] int iElementOffset);

    [DispId(44)]
    public virtual extern int UsingLegacyTopology { [MethodImpl(MethodImplOptions.InternalCall), DispId(44)] get; }

    /// <summary>
    /// Takes the same object and uint pair as ConvertPersistentTopologyIdsToTopoIds and
    /// CopyFromPart. piPM crosses as IDispatch with no compile-time type check.
    /// </summary>
    [DispId(45)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void UpdatePersistentTopologyIds([In, MarshalAs(UnmanagedType.IDispatch)] object piPM, [In] uint lAssemblyId);

    [DispId(46)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ConvertPersistentTopologyIdsToTopoIds([In, MarshalAs(UnmanagedType.IDispatch)] object piPM, [In] uint lAssemblyId);

    [DispId(47)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void CopyFromPart([In] int iParentPart, [In, MarshalAs(UnmanagedType.IDispatch)] object piPM, [In] uint lAssemblyId);

    /// <summary>
    /// The _sMetricsCachedData struct is returned by value, so the caller gets its own copy;
    /// editing it changes nothing on the COM side.
    /// </summary>
    [DispId(48)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern _sMetricsCachedData GetPartMetricsCacheByType([In] int metrickey);

    [DispId(49)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void AddBody([In, MarshalAs(UnmanagedType.Interface)] IBodyMesh piBody, [In] uint ulAppliedFilter);

    /// <summary>
    /// Takes the same first three arguments as CopyFromPart, plus two transform objects that are
    /// passed as IDispatch.
    /// </summary>
    [DispId(50)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void CopyFromPart2([In] int iParentPart, [In, MarshalAs(UnmanagedType.IDispatch)] object piPM, [In] uint lAssemblyId, [In, MarshalAs(UnmanagedType.IDispatch)] object piMasterTransform, [In, MarshalAs(UnmanagedType.IDispatch)] object piSlaveTransform);

    /// <summary>
    /// The answer comes back through pbVal rather than a return value. Because it is ref, C#
    /// requires the caller to assign the variable before the call.
    /// </summary>
    [DispId(51)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void HasSharedNodes(ref int pbVal);

    [DispId(52)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool DoesReferenceHaveMesh([In] uint iRefId);

    /// <summary>
    /// The result is typed only as object. Callers cast it to the interface they need, and casting
    /// to a COM interface the object lacks throws InvalidCastException.
    /// </summary>
    [return: MarshalAs(UnmanagedType.IDispatch)]
    [DispId(53)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern object GetRegionMesh();

    [DispId(54)]
    public virtual extern object MeshNamedSelectionColl { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    /// <summary>
    /// Pairs with EndTrackIdRenumbering through clusterId. oldEntityIds is a ref to a single uint,
    /// so only an address crosses, and numEntities is passed separately because the ref carries no
    /// length.
    /// </summary>
    [DispId(55)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void BeginTrackIdRenumbering([In] uint clusterId, [In] uint numEntities, [In] ref uint oldEntityIds, [In] int entityType);

    /// <summary>
    /// EditorBrowsable Never only hides this from IntelliSense; it can still be called.
    /// newEntityIds is a raw address that is passed as-is, so the caller owns that memory and must
    /// keep it allocated for the call.
    /// </summary>
    [DispId(56)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void EndTrackIdRenumbering([In] uint clusterId, out uint numEntities, [Out] IntPtr newEntityIds);

    /// <summary>
    /// Struct counterpart of get_NodeEZ: the node and its topology list come back as _sNode and
    /// _sTopologyList copies instead of a COM object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNodeEZ([In] int id, out _sNode psNode, out _sTopologyList psTopology);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetNumNodesEZ();

    /// <summary>
    /// The three IntPtr arguments are raw addresses that are passed without marshalling, so data
    /// can come back only through memory they point to. The node count is returned through
    /// piNumNodes.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void GetNodesEZ(out int piNumNodes, [In, Out] IntPtr ppsNode, [In, Out] IntPtr ppsTopology, [In, Out] IntPtr ppIds);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNode([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, out _sNode psNode, out _sTopologyList psTopology);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetNumNodes([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void GetNodes([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int piNumNodes, [In, Out] IntPtr ppsNode, [In, Out] IntPtr ppsTopology, [In, Out] IntPtr ppIds);

    /// <summary>
    /// Returns a node count alongside the _sElement and DSRefData structs, so callers learn how
    /// many nodes the element has without a second call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementEZ([In] int id, out int piNumNodes, out _sElement psElement, out DSRefData psTopology);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetNumElementsEZ([In] int iElementType);

    /// <summary>
    /// Reports two separate counts, elements and nodes, and the three IntPtr buffers are addresses
    /// that the caller supplies and owns.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void GetElementsEZ([In] int iElementType, out int piNumElements, out int piNumNodes, [In, Out] IntPtr ppsElements, [In, Out] IntPtr ppsTopology, [In, Out] IntPtr ppIds);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElement([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, out int piNumNodes, out _sElement psElement, out DSRefData psTopology);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetNumElements([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void GetElements([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, out int piNumElements, out int piNumNodes, [In, Out] IntPtr ppsElements, [In, Out] IntPtr ppsTopology, [In, Out] IntPtr ppIds);

    /// <summary>
    /// piNodeIds is a ref to one int, so only its address crosses; the face index matching those
    /// node ids comes back through plFaceIndex.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementFaceIndex([In] int iElementId, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, [In] ref int piNodeIds, out int plFaceIndex);

    /// <summary>
    /// Goes the other way from GetElementFaceIndex: it takes an element and a face index and
    /// returns the face as an _sExteriorFace, with piNumNodesPerFace passed by ref.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementFaceNodes([In] int iElementId, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, [In] int iFaceIndex, [In] ref int piNumNodesPerFace, out _sExteriorFace psFace);

    /// <summary>
    /// A single call returns a node count plus three structs: the face, its topology and the
    /// elements attached to it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetFaceEZ([In] int id, out int piNumNodes, out _sExteriorFace psFace, out DSRefData psTopology, out _sAttachedElement psAttachedElements);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetNumFacesEZ([In] int iFaceShape);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void GetFacesEZ([In] int iFaceShape, out int piNumFaces, out int piNumNodes, [In, Out] IntPtr ppsFaces, [In, Out] IntPtr ppsTopology, [In, Out] IntPtr ppiAttachedElements);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetFace([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iFaceShape, out int piNumNodes, out _sExteriorFace psFace, out DSRefData psTopology, out _sAttachedElement psAttachedElements);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetNumFaces([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iFaceShape);

    /// <summary>
    /// Same output shape as GetFacesEZ, but each face query here is selected by the filter triple
    /// before iFaceShape.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void GetFaces([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iFaceShape, out int piNumFaces, out int piNumNodes, [In, Out] IntPtr ppsFaces, [In, Out] IntPtr ppsTopology, [In, Out] IntPtr ppiAttachedElements);

    /// <summary>
    /// The element ids come back in memory at ppiElementIds, and piNumElements says how many were
    /// written there.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void GetElementsAttachedToNodeEZ([In] int iNodeId, out int piNumElements, [In, Out] IntPtr ppiElementIds);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void GetElementsAttachedToNode([In] int iNodeId, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int piNumElements, [In, Out] IntPtr ppiElementIds);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetAttributeEZ([In] int iAttributeId, out _sAttribute psAttribute);

    /// <summary>
    /// The count comes back through an out parameter, unlike GetNumNodesEZ, which returns its count
    /// as the method result.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNumAttributesEZ(out int piNumAttributes);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void GetAttributesEZ(out int piNumAttributes, [In, Out] IntPtr ppsAttributes);

    /// <summary>
    /// In this family the first filter slot is named ulAttributeFilter rather than ulAppliedFilter;
    /// it still sits ahead of ulFilter0 and ulFilter1.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetAttribute([In] int iAttributeId, [In] uint ulAttributeFilter, [In] uint ulFilter0, [In] uint ulFilter1, out _sAttribute psAttribute);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNumAttributes([In] uint ulAttributeFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int piNumAttributes);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void GetAttributes([In] uint ulAttributeFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int piNumAttributes, [In, Out] IntPtr ppsAttributes);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNodeAttributeEZ([In] int id, [In] int iAttributeId, out _sAttribute psAttribute);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNumNodeAttributesEZ([In] int id, out int piNumAttributes);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void GetNodeAttributesEZ([In] int id, out int piNumAttributes, [In, Out] IntPtr ppsAttributes);

    /// <summary>
    /// Takes two filters: the node filter triple selects the node, and the separate
    /// ulAttributeFilter follows iAttributeId.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNodeAttribute([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iAttributeId, [In] uint ulAttributeFilter, out _sAttribute psAttribute);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNumNodeAttributes([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int piNumAttributes);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void GetNodeAttributes([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int piNumAttributes, [In, Out] IntPtr ppsAttributes);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementAttributeEZ([In] int id, [In] int iAttributeId, out _sAttribute psAttribute);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNumElementAttributesEZ([In] int id, out int piNumAttributes);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void GetElementAttributesEZ([In] int id, out int piNumAttributes, [In, Out] IntPtr ppsAttributes);

    /// <summary>
    /// The argument order is element id, filter triple, element type, attribute id and then
    /// attribute filter, so a swapped int or uint still compiles.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementAttribute([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, [In] int iAttributeId, [In] uint ulAttributeFilter, out _sAttribute psAttribute);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNumElementAttributes([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, out int piNumAttributes);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void GetElementAttributes([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, out int piNumAttributes, [In, Out] IntPtr ppsAttributes);

    /// <summary>
    /// Takes a position and returns the id at it; GetNodeIndex below goes from an id back to an
    /// index and takes no filters.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNodeId([In] int index, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, out int pId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNodeIndex([In] int id, out int piIndex);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementId([In] int index, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType, out int pId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementIndex([In] int id, out int piIndex);

    /// <summary>
    /// GetElementTypeAndIndex below returns this same type together with the index in one call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetElementType([In] int id);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementTypeAndIndex([In] int id, out int piElementType, out int piIndex);

    /// <summary>
    /// Takes an arbitrary object that is marshalled as an IUnknown pointer; KeepMemory has the
    /// identical signature.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ReturnMemory([MarshalAs(UnmanagedType.IUnknown)] object pvMemory);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ReturnFunctionMemory();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void KeepMemory([MarshalAs(UnmanagedType.IUnknown)] object pvMemory);

    /// <summary>
    /// Like GetFaces, but it fills two attached-element buffers, ppiAttachedElements0 and
    /// ppiAttachedElements1, instead of one.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void GetInternalFaces([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iFaceShape, out int piNumFaces, out int piNumNodes, [In, Out] IntPtr ppsFaces, [In, Out] IntPtr ppsTopology, [In, Out] IntPtr ppiAttachedElements0, [In, Out] IntPtr ppiAttachedElements1);

    /// <summary>
    /// Goes from an _sAttachedElement, passed in by value, to a face id; GetAttachedElementInfo
    /// below goes from a face id back to an _sAttachedElement.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetFaceId([In] _sAttachedElement sElement, out int pFaceId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetAttachedElementInfo([In] int faceId, out _sAttachedElement psAttachedElements);
}
