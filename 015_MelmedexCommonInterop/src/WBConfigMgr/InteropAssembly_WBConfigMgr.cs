/*
 * Declares managed bindings for a COM component library: one COM-creatable collection class and a
 * set of integer enums. Every member of the class is external, and the runtime forwards each call
 * to the COM object. A caller creates or receives the collection, reads Count, and gets items by
 * unsigned index or enumerates them with foreach. It then edits the collection through Add,
 * RemoveComponent, RemoveIndex and Clear. Every member carries a DispId, so late-bound callers
 * reach the same entry points by number rather than by name.
 */
namespace Melmedex.Common.Interop.WBConfigMgr{
/// <summary>
/// ComImport with ClassInterfaceType.None means the runtime builds no class interface of its own,
/// so calls go through the implemented interfaces. Calling new on this class asks COM to create the
/// object registered under the Guid. TypeLibType value 2 is TypeLibTypeFlags.FCanCreate.
/// </summary>
[System.Runtime.InteropServices.ComImportAttribute()]
[System.Runtime.InteropServices.GuidAttribute("b4b8bb5f-9e65-46ee-840d-fd620c11c254")]
[System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
[System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
public class _WBSuppressComponentCollClass : Melmedex.Common.Interop.WBConfigMgr.IWBSuppressComponentColl, System.Collections.IEnumerable {
    
    /// <summary>
    /// Count is unsigned, so an empty collection reports 0 and the count can never be negative. Any
    /// expression Count - 1 computed in uint wraps to 4294967295 when Count is 0, so test for empty
    /// before using it as a bound.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern uint Count {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        get;
    }
    
    /// <summary>
    /// DispId 0 is the standard COM default-member id, so late-bound callers can index the
    /// collection directly. The item comes back as an interface pointer wrapped as
    /// IWBSuppressComponent. The COM object, not this declaration, decides which index values are
    /// accepted.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(0)]
    public virtual extern Melmedex.Common.Interop.WBConfigMgr.IWBSuppressComponent this[[System.Runtime.InteropServices.InAttribute()]  uint lNum] {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    /// <summary>
    /// DispId -4 is the standard COM new-enumerator id. The custom marshaler turns the IEnumVARIANT
    /// the object returns into a managed IEnumerator, and that is what lets foreach iterate this
    /// class.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(-4)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public virtual extern System.Collections.IEnumerator GetEnumerator();
    
    /// <summary>
    /// The new component crosses to the COM side as an interface pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.WBConfigMgr.IWBSuppressComponent dNewVal);
    
    /// <summary>
    /// RemoveComponent takes the component itself, while RemoveIndex takes a uint position, so use
    /// RemoveIndex when only the index is at hand.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    public virtual extern void RemoveComponent([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.WBConfigMgr.IWBSuppressComponent piComponent);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    public virtual extern void Clear();
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    public virtual extern void RemoveIndex([System.Runtime.InteropServices.InAttribute()] uint idx);
}

/// <summary>
/// Each member's value is written out explicitly, here and in every enum below. Reordering members
/// therefore changes nothing, but changing a number changes what any stored or passed integer
/// means. cm_AttachWeightClass_Heavyweight is 0, so an uninitialized field of this type holds it.
/// </summary>
public enum cm_AttachWeightClass {
    
    cm_AttachWeightClass_Heavyweight = 0,
    
    cm_AttachWeightClass_Middleweight = 1,
    
    cm_AttachWeightClass_Lightweight = 2,
    
    cm_AttachWeightClass_Featherweight = 3,
}

/// <summary>
/// cm_ByNone is 0 and is what a default-initialized field of this type holds.
/// </summary>
public enum cm_BodyGrouping {
    
    cm_ByNone = 0,
    
    cm_ByMat = 1,
    
    cm_ByElementType = 2,
    
    cm_ByThickness = 3,
    
    cm_ByComp = 4,
}

public enum cm_CircularSpacing {
    
    cm_EvenSpacing = 0,
    
    cm_DefinedAngularSpacing = 1,
}

/// <summary>
/// Unknown is 0 here, as in cm_ControlState, cm_ControlType, cm_MeshFormat and
/// cm_ReferencedEntityType, so a field left at its default reads as the Unknown member.
/// </summary>
public enum cm_ComponentType {
    
    cm_Component_Unknown = 0,
    
    cm_Component_Assembly = 1,
    
    cm_Component_Part = 2,
    
    cm_Component_LegacyAssemblyMesh = 3,
    
    cm_Component_LegacyPartMesh = 4,
    
    cm_Component_MeshRegion = 5,
    
    cm_Component_Group = 6,
}

public enum cm_ControlState {
    
    cm_UnknownState = 0,
    
    cm_NeedsAttention = 1,
    
    cm_UpToDate = 2,
    
    cm_NeedsUpdate = 3,
    
    cm_Suppressed = 4,
    
    cm_Error = 5,
    
    cm_InActive = 6,
}

public enum cm_ControlType {
    
    cm_UnknownControl = 0,
    
    cm_SuppressControl = 1,
    
    cm_MoveRotateControl = 2,
    
    cm_ScaleControl = 3,
    
    cm_CopyControl = 4,
    
    cm_PatternControl = 5,
}

public enum cm_MeshFormat {
    
    cm_MeshFormat_Unknown = 0,
    
    cm_MeshFormat_ABAQUSInput = 1,
    
    cm_MeshFormat_MELMEDEXInput = 2,
    
    cm_MeshFormat_MELMEDEXResult = 3,
    
    cm_MeshFormat_ANSYSACMO = 4,
    
    cm_MeshFormat_NASTRANInput = 5,
    
    cm_MeshFormat_STLInput = 6,
    
    cm_MeshFormat_CfxFile = 7,
    
    cm_MeshFormat_FluentFile = 8,
    
    cm_MeshFormat_IcemFile = 9,
    
    cm_MeshFormat_RC_MeshImport = 10,
    
    cm_MeshFormat_RC_AssyMeshing = 11,
}

/// <summary>
/// cm_LinearPattern is 0, so a field of this type that was never set silently reads as linear
/// rather than as an unset marker.
/// </summary>
public enum cm_PatternType {
    
    cm_LinearPattern = 0,
    
    cm_RectangularPattern = 1,
    
    cm_CircularPattern = 2,
}

public enum cm_ReferencedEntityType {
    
    cm_EntityType_Unknown = 0,
    
    cm_EntityType_Topology = 1,
    
    cm_EntityType_Mesh = 2,
    
    cm_EntityType_Analytic = 3,
    
    cm_EntityType_Engineering = 4,
}
}
