/*
 * Exposes a COM part object to managed code as a dual interface, so every member call is
 * marshalled by the runtime to the native object that implements it. Strings cross as BSTRs, enums
 * cross as their integer values, and collections, transforms and attributes come back as further
 * interop interfaces from the imported namespaces. Most members identify geometry by uint values,
 * named as reference ids or topology ids, and a few members translate one kind of id into the
 * other. Results are returned as the declared return value or through out and ref parameters. Some
 * members hand back raw objects or pointers that the caller must cast or read itself.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsBoostWrapperCOM;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSPartMgrTypes;
namespace Melmedex.Common.Interop.DSPartMgr
{
  /// <summary>
  /// The runtime passes this GUID as the interface ID to QueryInterface when a COM object is cast
  /// to IPmPart, so changing it makes every such cast fail with InvalidCastException.
  /// </summary>
  [Guid("374d9354-0397-43e2-b98c-20a584c04f7f")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [ComImport]
  public interface IPmPart
  {
    /// <summary>
    /// Only a getter is declared, so Id is read-only from managed code.
    /// </summary>
    [DispId(1)]
    uint Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Getter and setter share DispId 2. IDispatch callers tell them apart by invoke kind, while
    /// vtable callers use two adjacent slots.
    /// </summary>
    [DispId(2)]
    string Name { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    /// <summary>
    /// IsVisible is a 32-bit int rather than a bool, and the signature does not limit which values
    /// may be set.
    /// </summary>
    [DispId(3)]
    int IsVisible { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(4)]
    double Volume { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// The eUnitType value crosses as its underlying integer, so the managed enum must keep the
    /// same numeric values as the native side.
    /// </summary>
    [DispId(5)]
    eUnitType LengthUnit { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(6)]
    string CADFile { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(7)]
    string CADSource { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    /// <summary>
    /// Both accessors pass an interface pointer, so a setter argument must be a COM-visible object
    /// implementing IAnsTransform.
    /// </summary>
    [DispId(8)]
    IAnsTransform Transform { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

    [DispId(9)]
    IPmParameterColl Parameters { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

    /// <summary>
    /// BRep is returned as an IDispatch pointer typed as object, so callers cast it to a known
    /// interface or call it late-bound.
    /// </summary>
    [DispId(10)]
    object BRep { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    /// <summary>
    /// get_Box is declared as a method, not a property, because it takes arguments. Both flags are
    /// 32-bit ints.
    /// </summary>
    [DispId(11)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsBoundingBox get_Box([In] int bTransform, [In] int bOnlyVisible);

    [DispId(14)]
    ePartType Type { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(16)]
    IPmAssembly Assembly { [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// Both results come back through out parameters, so the caller needs no initial values for
    /// them.
    /// </summary>
    [DispId(17)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetReference([In] uint dsTopoId, out uint pulRefId, out epmRefType peRefType);

    [DispId(29)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    uint GetReferenceId([In] uint dsTopoId);

    /// <summary>
    /// DispIds only identify members for IDispatch and are not in declaration order here. Vtable
    /// position still follows the source order.
    /// </summary>
    [DispId(687)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsUINTColl GetValidReferenceIds();

    [DispId(18)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    uint GetTopoId([In] uint ulRefId);

    /// <summary>
    /// Its signature matches GetTopoId. A failing HRESULT from either call becomes an exception
    /// before any value is returned.
    /// </summary>
    [DispId(692)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    uint TryGetTopoId([In] uint ulRefId);

    [DispId(19)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    epmRefType VerifyReference([In] uint ulRefId);

    [DispId(25)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddParameter([In, MarshalAs(UnmanagedType.Interface)] IPmParameter piParam);

    /// <summary>
    /// Attributes are keyed by type, name and topology id. RemAttribute and the get_AttributesBy
    /// members take the same key parts.
    /// </summary>
    [DispId(686)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPmAttribute CreateAndAddAttribute([In] ePMAttributeType attriType, [In, MarshalAs(UnmanagedType.BStr)] string bsName, [In] uint ulTopoId);

    [DispId(688)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPmAttribute CopyAndAddAttribute([In, MarshalAs(UnmanagedType.Interface)] IPmAttribute inAttrib);

    /// <summary>
    /// Takes the same three keys as CreateAndAddAttribute and returns nothing, so the caller gets
    /// no value confirming a removal.
    /// </summary>
    [DispId(24)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RemAttribute([In] ePMAttributeType attriType, [In, MarshalAs(UnmanagedType.BStr)] string bsName, [In] uint ulTopoId);

    [DispId(22)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPmAttributeColl get_AttributesByName([In] ePMAttributeType attriType, [In, MarshalAs(UnmanagedType.BStr)] string bsName);

    [DispId(23)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPmAttributeColl get_AttributesByTopo([In] ePMAttributeType attriType, [In] uint ulTopoId);

    [DispId(685)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPmAttributeColl get_AttributesByType([In] ePMAttributeType attriType);

    [DispId(27)]
    int IsLightWeight { [DispId(27), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(60)]
    int IsModified { [DispId(60), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(28)]
    string TimeStamp { [DispId(28), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(28), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(30)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPmPartColl FindCopies([In] ePartComparison eCompare);

    /// <summary>
    /// get_BodyVisible and set_BodyVisible share DispId 31. Together they form one indexed
    /// property, exposed as two separate methods that occupy two vtable slots in this order.
    /// </summary>
    [DispId(31)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_BodyVisible([In] uint ulRef);

    [DispId(31)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_BodyVisible([In] uint ulRef, [In] int bIsVisible);

    [DispId(32)]
    IAnsTransform MotionTransform { [DispId(32), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// RefKeySize tells the caller how large a buffer to allocate before calling GetRefKey.
    /// </summary>
    [DispId(212)]
    uint RefKeySize { [DispId(212), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// The array is passed as a pointer to its first element with no length attached. The caller
    /// allocates it and the callee writes into it, so its length must be at least ulKeySize: for
    /// example, if RefKeySize reports 16, call GetRefKey(16, new byte[16]).
    /// </summary>
    [DispId(213)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetRefKey([In] uint ulKeySize, [Out, MarshalAs(UnmanagedType.LPArray)] byte[] pKey);

    /// <summary>
    /// As with GetRefKey, only a pointer reaches the callee, so ulKeySize must not exceed
    /// pKey.Length.
    /// </summary>
    [DispId(214)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetRefKey([In] uint ulKeySize, [In, MarshalAs(UnmanagedType.LPArray)] byte[] pKey);

    /// <summary>
    /// Returns a bare IUnknown as object, so the caller must cast it to an interface before using
    /// it. CreateSkin and CreateVirtualEdge return their results the same way.
    /// </summary>
    [DispId(33)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object CreateVirtualFace([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piULRefs);

    [DispId(39)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object CreateSkin([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piULRefs);

    [DispId(34)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object CreateVirtualEdge([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piULRefs);

    [DispId(35)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_VirtualCellIsSuppressed([In] uint ulTopoId);

    /// <summary>
    /// doForceDelete defaults to 0 and the two collection references default to null, so callers
    /// may omit the trailing arguments. opSuccess always comes back as an out value.
    /// </summary>
    [DispId(49)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DeleteVirtualCellsByReference([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl ulRefIds, out int opSuccess, [In, Optional, DefaultParameterValue(0)] int doForceDelete, [In, Out, Optional, MarshalAs(UnmanagedType.Interface), DefaultParameterValue(null)] ref IAnsUINTColl deletedEntityRefIds, [In, Out, Optional, MarshalAs(UnmanagedType.Interface), DefaultParameterValue(null)] ref IAnsUINTColl createdEntityRefIds);

    [DispId(37)]
    object VirtualFaces { [DispId(37), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(38)]
    object VirtualEdges { [DispId(38), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    /// <summary>
    /// CenterOfGravity is a read-only getter returning an IAnsXYZ interface.
    /// </summary>
    [DispId(44)]
    IAnsXYZ CenterOfGravity { [DispId(44), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// LastError is a read-only uint, separate from the HRESULT path that turns failing calls into
    /// exceptions.
    /// </summary>
    [DispId(45)]
    uint LastError { [DispId(45), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Takes the reference point explicitly. MomentsOfInertia below takes no point at all.
    /// </summary>
    [DispId(46)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsTensor GetMomentsOfInertia([In, MarshalAs(UnmanagedType.Interface)] IAnsXYZ piPoint);

    [DispId(47)]
    IAnsTensor MomentsOfInertia { [DispId(47), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// The exporter is typed only as IUnknown, so the signature does not restrict what object may
    /// be passed.
    /// </summary>
    [DispId(666)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Export([In, MarshalAs(UnmanagedType.IUnknown)] object piExporter);

    /// <summary>
    /// The coordinates are doubles and lDimension is a plain int. The caller chooses its value,
    /// since the signature gives no range.
    /// </summary>
    [DispId(98)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    uint GetTopoIdClosestToPoint([In] double dX, [In] double dY, [In] double dZ, [In] int lDimension);

    [DispId(53)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DeleteAllVCells();

    /// <summary>
    /// Returns an IUnknown object for the cell's dependents, which the caller casts to use.
    /// get_VCellHasDependents returns an int for the same cellId.
    /// </summary>
    [DispId(55)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object get_VCellDependents([In] uint cellId);

    [DispId(56)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_VCellHasDependents([In] uint cellId);

    [DispId(101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SuppressVirtualCell([In] uint cellId);

    [DispId(102)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void UnsuppressVirtualCell([In] uint cellId);

    /// <summary>
    /// The parameter has no [In], but by-value parameters marshal as In by default, so it behaves
    /// like the single-cell calls' arguments.
    /// </summary>
    [DispId(105)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SuppressVirtualCells([MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pCellIds);

    [DispId(106)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void UnsuppressVirtualCells([MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pCellIds);

    [DispId(57)]
    IAnsUINTColl InstanceIDs { [DispId(57), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(58)]
    IPmPartColl Instances { [DispId(58), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(103)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_VCellHasAncestors([In] uint cellId);

    [DispId(104)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object get_VCellAncestors([In] uint cellId);

    /// <summary>
    /// Highlight and Highlight2 have identical signatures but separate DispIds and vtable slots, so
    /// each reaches a different native method.
    /// </summary>
    [DispId(201)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Highlight([In, MarshalAs(UnmanagedType.IUnknown)] object pIDSGfxStream, [In] int flags);

    [DispId(202)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void HighlightTopo([In] uint dsTopoId, [In, MarshalAs(UnmanagedType.IUnknown)] object pIDSGfxStream, [In] int flags);

    [DispId(203)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Draw([In, MarshalAs(UnmanagedType.IUnknown)] object pIGStream, [In] ePartDrawFlags eFlags);

    /// <summary>
    /// The default of 0 for ignoreVisibilityFlag is inserted by the C# compiler at each call site,
    /// not by the native side.
    /// </summary>
    [DispId(204)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DrawTopo([In] uint ulRefId, [In, MarshalAs(UnmanagedType.IUnknown)] object pIGStream, [In] ePartDrawFlags eFlags, [In] int ignoreVisibilityFlag = 0);

    [DispId(59)]
    IPmAssembly RootAssembly { [DispId(59), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(205)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Highlight2([In, MarshalAs(UnmanagedType.IUnknown)] object pIDSGfxStream, [In] int flags);

    [DispId(206)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsXYZColl GetAxis([In] uint dsTopoId1, [In] uint dsTopoId2, [In] int bTransformed);

    [DispId(208)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetBodyRefFromTopoID([In] uint ulTopoId, out uint BodyRefID);

    [DispId(209)]
    string ParameterSetId { [DispId(209), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    /// <summary>
    /// The ref int and ref double arguments pass the address of a single value each. ulVTErr is
    /// both read and written, so C# requires it to be assigned before the call, and it holds the
    /// callee's value afterwards.
    /// </summary>
    [DispId(211)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object AutoMergeCells([In, MarshalAs(UnmanagedType.BStr)] string p_strategy, [In] int iMethod, [In] ref int iVTPar, [In] ref double dVTPar, [In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl p_actives, [In] ref double customSettings, [In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl protectedIDs, [In, Out] ref uint ulVTErr);

    [DispId(61)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPmAttributeColl get_ExternalAttributesByName([In, MarshalAs(UnmanagedType.BStr)] string bsName);

    /// <summary>
    /// Both ref object arguments must be definitely assigned before the call, null included,
    /// because C# requires that for ref. They come back holding whatever IDispatch objects the
    /// callee stores.
    /// </summary>
    [DispId(62)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void VirtualSplitEdgeAtParams([In] uint edgeRef, [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl iSplitParamColl, [In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object piVirtualEdgesColl, [In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object piCommonVerticesColl, [In, Out] ref uint ulVTErr);

    /// <summary>
    /// All four results are out parameters, so none need to be initialised. Each object comes back
    /// as an IDispatch pointer that the caller casts.
    /// </summary>
    [DispId(63)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void VirtualSplitFaceByVertices([In] uint faceRef, [In] uint vert1Ref, [In] uint vert2Ref, [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl intermediateUVParams, [MarshalAs(UnmanagedType.IDispatch)] out object piNewFaces, [MarshalAs(UnmanagedType.IDispatch)] out object piNewEdges, [MarshalAs(UnmanagedType.IDispatch)] out object piNewVertices, out uint pulError);

    /// <summary>
    /// edgeInfo is a struct passed by value, so its field layout must match what the native method
    /// expects.
    /// </summary>
    [DispId(215)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DrawTopo2([In] uint ulRefId, [In, MarshalAs(UnmanagedType.IUnknown)] object pIGStream, [In] ePartDrawFlags eFlags, [In] DrawTopoParams.sEdgeInfo edgeInfo);

    [DispId(216)]
    uint NumberBodies { [DispId(216), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(64)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void UpdateVirtualSplitEdgeParameters([In] uint edgeRef, [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl piSplitParamColl, out uint ulVTErr);

    [DispId(217)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Purge();

    [DispId(218)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_IsBodyModified([In] uint bodyTopoId);

    [DispId(219)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsUINTColl GetBodyRefsFromTopoID([In] uint ulTopoId, [In] int includeInvisible);

    [DispId(220)]
    int IsInstanced { [DispId(220), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// xyz is marshalled as exactly 3 doubles and uv as exactly 2, so the arrays must hold at least
    /// that many. Because uv is In/Out, the caller's array reflects the callee's values after the
    /// call.
    /// </summary>
    [DispId(222)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void InsertVirtualHardVertexInFaceOrEdge([In] uint hostRef, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] xyz, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] uv, [MarshalAs(UnmanagedType.IDispatch)] out object piNewHardVertex, out uint pulError);

    [DispId(223)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void UpdateVirtualHardVertex([In] uint vertexRef, [In] double newU, [In] double newV, ref uint ulVTErr);

    /// <summary>
    /// copyAttri defaults to 1 at the call site. The new part arrives through ppiCopy, and
    /// prefixForRefKeys crosses as a BSTR.
    /// </summary>
    [DispId(690)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CopyAndAddPart([In, MarshalAs(UnmanagedType.Interface)] IPmPartMgr pPartMgr, [In, MarshalAs(UnmanagedType.Interface)] IPmAssembly piParentAsm, [MarshalAs(UnmanagedType.Interface)] out IPmPart ppiCopy, [In, MarshalAs(UnmanagedType.BStr)] string prefixForRefKeys, [In] int copyAttri = 1);

    /// <summary>
    /// bodiesArray is a raw pointer that the marshaller does not inspect, so numBodies is the only
    /// count the callee receives. The scaling factor defaults to 1.0 and the weight class to
    /// heavyweight.
    /// </summary>
    [DispId(225)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CopyBodiesToPart([In] int numBodies, [In] IntPtr bodiesArray, [In, MarshalAs(UnmanagedType.Interface)] IPmPart destPart, [MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl oldTopoID, [MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl newTopoID, [In] double extraScalingFactor = 1.0, [In] eAttachWeightClass eWeightClass = eAttachWeightClass.kAttachWeightClass_Heavyweight);

    /// <summary>
    /// size goes in and comes back out. The two arrays return as unmarshalled pointers, so managed
    /// code reads them, for example with Marshal.Copy, using the size that was returned.
    /// </summary>
    [DispId(228)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetRef2TopoMapArrays([In, Out] ref int size, out IntPtr rArray, out IntPtr tArray);

    /// <summary>
    /// SizeParamIndex = 0 tells the marshaller to take the element count from numBodies. For three
    /// bodies, pass numBodies 3 with a uint[3]; a count larger than the array length describes
    /// elements the array does not have.
    /// </summary>
    [DispId(230)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DeleteBodies([In] uint numBodies, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] uint[] bodyRefIds);

    /// <summary>
    /// Only the address of one uint is passed, so nEntities is the only length the callee gets.
    /// ExportBodies below takes its count and array the same way.
    /// </summary>
    [DispId(667)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ExportEntities([In] int nEntities, [In] ref uint entityArray, [In, MarshalAs(UnmanagedType.IUnknown)] object piExporter);

    [DispId(668)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ExportBodies([In] int nBodies, [In] ref uint bodyArray, [In, MarshalAs(UnmanagedType.IUnknown)] object piExporter);

    /// <summary>
    /// entityRefIds is an In/Out interface reference, so the caller supplies a variable that may be
    /// replaced when the call returns.
    /// </summary>
    [DispId(229)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getActiveGuestEntitiesRefIds([In] uint vertexRef, [In, Out, MarshalAs(UnmanagedType.Interface)] ref IAnsUINTColl entityRefIds);

    [DispId(233)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getHostRefIDColl([In] uint vertexRef, [In, Out, MarshalAs(UnmanagedType.Interface)] ref IAnsUINTColl entityRefIds);

    /// <summary>
    /// selectedValidations passes the address of a single int, paired with the count
    /// nSelectedValidations.
    /// </summary>
    [DispId(234)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ValidatePart([In] int nSelectedValidations, [In] ref int selectedValidations);

    /// <summary>
    /// EditorBrowsableState.Never hides this method from editor completion, but it can still be
    /// called.
    /// </summary>
    [DispId(235)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void ValidateBody([In] uint bodyRefID, [In] int nSelectedValidations, [In] ref int selectedValidations, out int nFaults, [Out] IntPtr faults, [Out] IntPtr ppEntityRefIDs);

    /// <summary>
    /// The transform comes back through an out parameter. extraScalingFactor defaults to 1.0,
    /// matching CopyBodiesToPart.
    /// </summary>
    [DispId(670)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void TransformationIncludingScalingWRTPart([In, MarshalAs(UnmanagedType.Interface)] IPmPart destPart, [MarshalAs(UnmanagedType.Interface)] out IAnsTransform transform, [In] double extraScalingFactor = 1.0);

    /// <summary>
    /// Returns an IUnknown object that the caller casts, with a separate error code in pulError.
    /// </summary>
    [DispId(671)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object VirtualHardEntityRemoval([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pRefList, out uint pulError);

    [DispId(672)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void VirtualFaceDelete([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pRefList, out uint pulError);

    [DispId(673)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsDoubleColl GetVirtualOperatorInputs([In] uint topoID);

    [DispId(674)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RegenerateVT();

    [DispId(675)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void UpdatePartBrep();

    /// <summary>
    /// Takes the same vertexRef as getActiveGuestEntitiesRefIds but returns the collection directly
    /// instead of through a ref parameter.
    /// </summary>
    [DispId(676)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsUINTColl getActiveGuestEntitiesRefIds2([In] uint vertexRef);

    /// <summary>
    /// cellKey crosses as a BSTR and addEntryToPrimitiveMap is a plain int.
    /// GetAssocEntryForPrimitive takes a key of the same form.
    /// </summary>
    [DispId(677)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GenerateReferenceForPrimitiveCell([In, MarshalAs(UnmanagedType.BStr)] string cellKey, [In] uint cellTopoId, [In] epmRefType cellRefType, [In] int addEntryToPrimitiveMap);

    [DispId(678)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetAssocEntryForPrimitive([In, MarshalAs(UnmanagedType.BStr)] string cellKey, out uint refId);

    /// <summary>
    /// WeightClass is a read/write enum property and uses the same eAttachWeightClass type as
    /// CopyBodiesToPart's last parameter.
    /// </summary>
    [DispId(679)]
    eAttachWeightClass WeightClass { [DispId(679), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(679), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(680)]
    double PartTolerance { [DispId(680), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(680), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(681)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SyncVirtualOperatorsInPartMgr([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl ulRefIds);

    [DispId(683)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPmAttributeColl get_AttributesByTopoAndName([In] ePMAttributeType attriType, [In] uint ulTopoId, [In, MarshalAs(UnmanagedType.BStr)] string bsName);

    [DispId(65)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPmAttribute get_Attribute([In] uint ulPersistentId);

    [DispId(684)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void MergePart([In, MarshalAs(UnmanagedType.Interface)] IPmPartMgr pPartMgr, [In, MarshalAs(UnmanagedType.Interface)] IPmPart otherPart);

    /// <summary>
    /// EntityState is read/write, and get_Attributes and get_Parameters2 take the same eEntityState
    /// type as their filter.
    /// </summary>
    [DispId(68)]
    eEntityState EntityState { [DispId(68), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(68), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(66)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPmAttributeColl get_Attributes([In] eEntityState eState);

    [DispId(67)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPmParameterColl get_Parameters2([In] eEntityState eState);

    [DispId(69)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPmParameter get_ParameterByName([In, MarshalAs(UnmanagedType.BStr)] string bsParamName);

    [DispId(72)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPmParameter get_ParameterById([In] uint id);

    [DispId(70)]
    string DisplayName { [DispId(70), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(71)]
    string InternalName { [DispId(71), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    /// <summary>
    /// AssociativityMap and RefToTopoMap are read-only getters returning map interfaces from the
    /// AnsBoostWrapperCOM namespace.
    /// </summary>
    [DispId(689)]
    IAnsBoostUnMapUIntToStringCOM AssociativityMap { [DispId(689), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(691)]
    IAnsBoostUnMapUIntToUIntCOM RefToTopoMap { [DispId(691), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// The three container properties from here on are read-only, and each returns its own COM
    /// interface.
    /// </summary>
    [DispId(693)]
    IPmNamedSelectionContainerCOM NamedSelectionContainer { [DispId(693), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(694)]
    IPmExtColorAttributeContainerCOM ExtColorAttributeContainer { [DispId(694), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(695)]
    IPmColorAttributeContainerCOM ColorAttributeContainer { [DispId(695), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
  }
}
