/*
 * Declares the managed COM interop view of a native part-manager component: a part manager, its
 * assemblies and parts, access to a plane container, a named-selection helper, and an interface
 * whose methods only take enum and structure types. None of these interfaces has a managed
 * implementation; each call goes through the native vtable of a COM object obtained elsewhere.
 * IDSPartMgr turns uint ids into IDSPart and IDSAssembly objects, and an assembly leads back to
 * part ids through EnumParts and to parts through its own GetPart. Ids travel as uint values, and
 * groups of values travel as the IAnsUINTColl and IAnsDoubleColl collection interfaces.
 */
namespace Melmedex.Common.Interop.DSPartMgr;

using global::System;
using global::System.Collections.Generic;
using global::System.Diagnostics;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System.Runtime.Versioning;
using global::System.Threading;
using global::System.Threading.Tasks;
using global::Microsoft.Win32;

/// <summary>
/// Interface IDSAssembly
///
/// Methods of the Interface :
///     GetPart
///     GetBoundingBox
///     SetTransform
///     GetTransform
///     EnumParts
///     HitDetect
///     CombineParts
///     MergeParts
///     ModifyAttributeName
///     ModifyAttributeTopoId
///     ModifyAttributeValue
/// 
/// </summary>
[ComImport, Guid("1d503038-ad5e-4a65-ab28-d730c7ae7622"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDSAssembly {
    /// <summary>
    /// Because IDSAssembly is IUnknown-based, the runtime binds each member to a vtable slot by its
    /// position in this declaration, and DispId plays no part in that binding. The gaps between
    /// DispIds are therefore harmless, but reordering, inserting or removing members shifts every
    /// later slot and sends calls to the wrong native method.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetPart([In] ref uint puiDSPartId, [MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.DSPartMgr.IDSPart ppiPart);
    
    /// <summary>
    /// ptMin and ptMax are passed as pointers to their first element and the native side writes
    /// three doubles into each, so callers must pass arrays of at least three elements. The two
    /// flags are plain ints rather than bool, so the caller passes the numeric value itself.
    /// </summary>
    [DispId(11)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetBoundingBox([In] int bTransform, [In] int bUseVisibility, [In, Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] ptMin, [In, Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] ptMax);
    
    /// <summary>
    /// The uint is passed by reference, so the native side receives its address rather than a copy
    /// of the value.
    /// </summary>
    [DispId(12)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetTransform([In] ref uint puiDSGeMatrix3d);
    
    /// <summary>
    /// The result comes back in a single uint written through the out parameter, the same shape
    /// that SetTransform accepts.
    /// </summary>
    [DispId(13)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetTransform(out uint puiDSGeMatrix3d);
    
    /// <summary>
    /// The ids come back as an IAnsUINTColl rather than a managed array, and bRecursive is an int
    /// passed straight through to the native side.
    /// </summary>
    [DispId(24)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void EnumParts([In] int bRecursive, [MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppiDSPartIdList);
    
    /// <summary>
    /// Seven values go in and four uint results come out through out parameters. C# callers may
    /// omit bCheckSagRegionForHit, and the compiler then supplies 0 from DefaultParameterValue.
    /// </summary>
    [DispId(26)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void HitDetect([In] ref uint puiPartId, [In] ref uint puiGePnt3df, [In] ref uint puiGeVec3df, [In] float fRadius, [In] float fLength, [In] uint uiSelTypeFlags, out uint puiTopoIdList, out uint puidistList, out uint puiSymbolPnt3df, out uint puiSymbolVec3df, [In, Optional, DefaultParameterValue(0)] int bCheckSagRegionForHit);
    
    /// <summary>
    /// The ids are handed over as a collection interface, so the caller builds an IAnsUINTColl
    /// first. Both this method and MergeParts take the same kind of argument.
    /// </summary>
    [DispId(29)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CombineParts([In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piPartIds);
    
    [DispId(30)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void MergeParts([In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piPartIds);
    
    /// <summary>
    /// The new name is marshalled as a BSTR, so the native side receives a length-prefixed string
    /// that the marshaller allocates and frees around the call.
    /// </summary>
    [DispId(31)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ModifyAttributeName([In] uint uiId, [In] [MarshalAs(UnmanagedType.BStr)] string bsNewName);
    
    [DispId(32)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ModifyAttributeTopoId([In] uint uiId, [In] uint uiNewTopoId);
    
    /// <summary>
    /// Because of UnmanagedType.Struct, the object is marshalled as a VARIANT. Its runtime type
    /// therefore decides which VARIANT type the native side sees, for example a boxed int versus a
    /// boxed double.
    /// </summary>
    [DispId(33)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ModifyAttributeValue([In] uint uiId, [In] [MarshalAs(UnmanagedType.Struct)] object vNewVal);
}
/// <summary>
/// Interface IDSPart
///
/// Methods of the Interface :
///     CreateVirtualFace
///     CreateVirtualEdge
///     GetAssocData
///     SetTransform
///     GetTransform
///     GetBoundingBox
///     GetTopoId
///     GetAxis
///     GetCADMapData
///     VirtualSplitEdgeAtParams
///     VirtualSplitFaceByVertices
///     GetTopoFromRefKey
///     ClearAllVCAttributes
///     SetTransformVis
///     GetTransformVis
///     ModifyAttributeName
///     ModifyAttributeTopoId
///     ModifyAttributeValue
/// 
/// Properties of the Interface :
///      UseTransformVis
///           You can get AND set this property
///
/// </summary>
[ComImport, Guid("1d5a7371-0737-41da-8f2f-b5c7fc8fed46"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDSPart {
    /// <summary>
    /// IDSPart also takes its vtable layout from declaration order, so its members must keep this
    /// sequence. The result is returned as a bare IUnknown object that callers cast to whatever
    /// interface they need. puiVTErr is both read and written, so the caller supplies an initial
    /// value and reads it back after the call.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object CreateVirtualFace([In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piUIRefs, [In, Out] ref uint puiVTErr);
    
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object CreateVirtualEdge([In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piUIRefs, [In, Out] ref uint puiVTErr);
    
    /// <summary>
    /// The result arrives as IUnknown typed as object, so it can only be used after a cast or a
    /// QueryInterface on the caller's side.
    /// </summary>
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object GetAssocData();
    
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetTransform([In] ref uint puiDSGeMatrix3d);
    
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetTransform(out uint puiDSGeMatrix3d);
    
    /// <summary>
    /// This has the same signature as IDSAssembly.GetBoundingBox, but the two occupy different
    /// slots in different interfaces, so neither stands in for the other. The same three-element
    /// array rule applies.
    /// </summary>
    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetBoundingBox([In] int bTransform, [In] int bUseVisibility, [In, Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] ptMin, [In, Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] ptMax);
    
    /// <summary>
    /// puiRef is passed by address and puiTopoId is written back as the result.
    /// </summary>
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetTopoId([In] ref uint puiRef, out uint puiTopoId);
    
    /// <summary>
    /// Two topology ids go in and two uint values come out. bTransformed is an int passed
    /// unchanged.
    /// </summary>
    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetAxis([In] uint uiTopoId1, [In] uint uiTopoId2, [In] int bTransformed, out uint puiDSGePoint3df, out uint puiDSGeVector3df);
    
    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object GetCADMapData();
    
    /// <summary>
    /// Both collection parameters are marshalled as IDispatch in both directions, so the caller may
    /// pass an existing object or null. The caller must read the returned references after the
    /// call, because the native side may replace them.
    /// </summary>
    [DispId(10)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void VirtualSplitEdgeAtParams([In] uint uiEdgeRef, [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl piSplitParamColl, [In, Out] [MarshalAs(UnmanagedType.IDispatch)] ref object ppiVirtualEdgesColl, [In, Out] [MarshalAs(UnmanagedType.IDispatch)] ref object ppiCommonVerticesColl, [In, Out] ref uint puiVTErr);
    
    /// <summary>
    /// Unlike VirtualSplitEdgeAtParams, the three result collections are out-only IDispatch
    /// objects, and the error comes back through an out uint rather than an in/out one.
    /// </summary>
    [DispId(11)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void VirtualSplitFaceByVertices([In] uint uiFaceRef, [In] uint uiVert1Ref, [In] uint uiVert2Ref, [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl piIntermediateUVParams, [MarshalAs(UnmanagedType.IDispatch)] out object ppiNewFaces, [MarshalAs(UnmanagedType.IDispatch)] out object ppiNewEdges, [MarshalAs(UnmanagedType.IDispatch)] out object ppiNewVertices, out uint puiError);
    
    [DispId(13)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetTopoFromRefKey([In] [MarshalAs(UnmanagedType.BStr)] string bsRefKey, out uint puiTopoId);
    
    /// <summary>
    /// Both parameters are C# optional parameters, so a call with no arguments passes the declared
    /// defaults to the native side.
    /// </summary>
    [DispId(14)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ClearAllVCAttributes([In] [MarshalAs(UnmanagedType.BStr)] string bsVirtualAtribName = "", [In] int bForcedClear = 0);
    
    [DispId(15)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetTransformVis([In] ref uint puiDSGeMatrix3d);
    
    [DispId(16)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetTransformVis(out uint puiDSGeMatrix3d);
    
    /// <summary>
    /// A bool in a COM interface is marshalled by default as a VARIANT_BOOL, a 16-bit value with -1
    /// for true, rather than as a 32-bit integer. The getter and setter each take their own vtable
    /// slot in this position.
    /// </summary>
    [DispId(17)]
    bool UseTransformVis{[DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;[DispId(17)]
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set; }
    
    /// <summary>
    /// This method and the two after it mirror the attribute methods on IDSAssembly but sit at the
    /// end of this interface's vtable.
    /// </summary>
    [DispId(18)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ModifyAttributeName([In] uint uiId, [In] [MarshalAs(UnmanagedType.BStr)] string bsNewName);
    
    [DispId(19)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ModifyAttributeTopoId([In] uint uiId, [In] uint uiNewTopoId);
    
    [DispId(20)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ModifyAttributeValue([In] uint uiId, [In] [MarshalAs(UnmanagedType.Struct)] object vNewVal);
}
/// <summary>
/// Interface IDSPartMgr
///
/// Methods of the Interface :
///     GetReferenceData
///     GetPart
///     GetAssembly
///     GetUniqueId
///     SetComparePartsOnUpdate
///     Initialize2
///     GetAsmFromPlugIn
///     GetTopologyReferenceFromRefKey
///     GetRefKeyFromRefId
/// 
/// Properties of the Interface :
///      OnRemoveParameter
///           You can only read this property
///      OnParameterValueChanged
///           You can only read this property
///      SkipInternalApplicationAttach
///           You can get AND set this property
///
/// </summary>
[ComImport, Guid("9a1304af-48e4-4fe0-a135-a06fcb134ef7"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDSPartMgr {
    /// <summary>
    /// The reference type comes back as an epmRefType enum, which is marshalled as its underlying
    /// integer.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetReferenceData([In] uint uiPartId, [In] uint uiTopoId, out uint puiReferenceId, out global::Melmedex.Common.Interop.DSPartMgr.epmRefType peReferenceType);
    
    /// <summary>
    /// This has the same lookup shape as IDSAssembly.GetPart: the id is passed by address and the
    /// part comes back as a typed IDSPart interface.
    /// </summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetPart([In] ref uint puiPartId, [MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.DSPartMgr.IDSPart ppiPart);
    
    /// <summary>
    /// The assembly id is passed by address and the result is a typed IDSAssembly interface.
    /// </summary>
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetAssembly([In] ref uint puiDSAsmId, [MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.DSPartMgr.IDSAssembly ppiAsm);
    
    /// <summary>
    /// Given an epmRefType, this writes a new id into puiRefId.
    /// </summary>
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetUniqueId([In] global::Melmedex.Common.Interop.DSPartMgr.epmRefType eType, out uint puiRefId);
    
    /// <summary>
    /// The value is read-only and arrives as a bare IUnknown typed as object.
    /// </summary>
    [DispId(5)]
    object OnRemoveParameter{[DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        get; }
    
    [DispId(6)]
    object OnParameterValueChanged{[DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        get; }
    
    /// <summary>
    /// The eComparePartsMethod enum is passed by value as its underlying integer.
    /// </summary>
    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetComparePartsOnUpdate([In] global::Melmedex.Common.Interop.DSPartMgr.eComparePartsMethod eCompareParts);
    
    [DispId(12)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Initialize2();
    
    /// <summary>
    /// This takes an existing IPmAssembly, an IPmPlugIn and two BSTR strings, and returns a new
    /// IPmAssembly through the out parameter.
    /// </summary>
    [DispId(13)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetAsmFromPlugIn([In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.DSPartMgr.IPmAssembly piExistingAsm, [In] [MarshalAs(UnmanagedType.BStr)] string bsDocName, [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.WBPlugInPM.IPmPlugIn piPlugIn, [In] [MarshalAs(UnmanagedType.BStr)] string bsPlugInName, [MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.DSPartMgr.IPmAssembly ppiNewAsm);
    /// <summary>
    /// Unlike UseTransformVis on IDSPart, this property is a plain int, so it crosses the boundary
    /// as a 32-bit integer with no VARIANT_BOOL conversion.
    /// </summary>
    [DispId(14)]
    int SkipInternalApplicationAttach{[DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;[DispId(14)]
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set; }
    
    /// <summary>
    /// The reference key is sent as a BSTR and the result comes back as two uint values.
    /// </summary>
    [DispId(15)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetTopologyReferenceFromRefKey([In] [MarshalAs(UnmanagedType.BStr)] string refKey, out uint partId, out uint refId);
    
    /// <summary>
    /// The BSTR returned by the native side is converted to a managed string, and the marshaller
    /// frees the native copy.
    /// </summary>
    [DispId(16)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetRefKeyFromRefId([In] uint refId);
}
/// <summary>
/// The interface has a single member, so its only vtable slot after the IUnknown methods is the
/// PlaneContainer getter.
/// </summary>
[ComImport, Guid("e437c258-7f80-43af-b109-ad1231ef26c1"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IHasPlaneContainer {
    global::Melmedex.Common.Interop.DSPartMgr.IPmPlaneContainer PlaneContainer{[MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }
}
/// <summary>
/// Interface INSHelper
///
/// SYNOPSIS
/// interface INSHelper : IDispatch
///
/// Methods of the Interface :
///     CreateNamedSelection
///     SelectNamedSelection
///     ReplaceNamedSelection
///     RenameNamedSelection
///     DeleteNamedSelection
/// 
/// Properties of the Interface :
///      PartManager
///           You can only write this property
///      Application
///           You can only write this property
///      NamedSelections
///           You can only read this property
///
/// </summary>
[ComImport, Guid("7e4b8953-f218-42f5-8b7a-8beebd9283e5"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface INSHelper {
    /// <summary>
    /// INSHelper is dual, so its members follow the IDispatch methods in the vtable in declaration
    /// order, and the DispIds serve callers that bind late through IDispatch.
    /// </summary>
    [DispId(1)]
    IntPtr PartManager{
        // An IntPtr is passed as a raw value with no reference counting by the marshaller, so
        // keeping the pointed-to object alive is the caller's responsibility.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [param: In]
        set; }
    
    [DispId(2)]
    IntPtr Application{
        // The same raw-pointer rule applies here as for PartManager: the marshaller neither adds
        // nor releases a reference.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [param: In]
        set; }
    
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CreateNamedSelection([In] [MarshalAs(UnmanagedType.BStr)] string bsName);
    
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SelectNamedSelection([In] [MarshalAs(UnmanagedType.BStr)] string bsName);
    
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ReplaceNamedSelection([In] [MarshalAs(UnmanagedType.BStr)] string bsName);
    
    /// <summary>
    /// Both names are marshalled as separate BSTRs.
    /// </summary>
    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RenameNamedSelection([In] [MarshalAs(UnmanagedType.BStr)] string bsOldName, [In] [MarshalAs(UnmanagedType.BStr)] string bsNewName);
    
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DeleteNamedSelection([In] [MarshalAs(UnmanagedType.BStr)] string bsName);
    
    /// <summary>
    /// The names come back as an IAnsBSTRColl interface rather than a managed string array.
    /// </summary>
    [DispId(8)]
    global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl NamedSelections{[DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }
}
/// <summary>
/// Interface IPMDUMMY
///
/// SYNOPSIS
/// interface IPMDUMMY : IUnknown
///
/// Methods of the Interface :
///     Dummy1
///     Dummy2
///     Dummy3
///     Dummy4
///     Dummy5
/// 
/// </summary>
[ComImport, Guid("920d5fb4-2d8f-4900-9bf0-6de836045534"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPMDUMMY {
    /// <summary>
    /// Each method in IPMDUMMY takes exactly one parameter of a structure or enum type declared in
    /// this namespace. Their position still fixes the vtable slots.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Dummy1(pmReference theRef);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Dummy2(eEntitySelectType theType);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Dummy3(ePartPropDispIds theType);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Dummy4(eEntityDim theType);
    
    /// <summary>
    /// This is the last slot of IPMDUMMY and takes eAnalysisType by value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Dummy5(eAnalysisType theType);
}
