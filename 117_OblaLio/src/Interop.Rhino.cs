/*
 * Declares fixed-size value types that mirror native C++ classes, so managed code can hold, embed
 * or pass them by value with the byte size the native side expects. Each struct gets its length
 * from the Size in its StructLayout attribute. Its one private field sits at offset 0 and fixes
 * only the alignment: long or double gives 8 bytes, int gives 4. NativeCppClass marks every type
 * as a native C++ class, and UnsafeValueType, set on some of them, flags a type that may hold an
 * overflowable unmanaged array. The types share no state and need no call order, but changing any
 * Size or field type changes every layout that embeds that struct.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Size = 16 with an 8-byte field makes the runtime add 8 bytes of padding after storage, so the
/// struct reports 16 bytes and an array of these steps 16 bytes per element.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct ON_DocumentUserStringList
{
    /// <summary>
    /// Only this field's type affects the layout: long sets 8-byte alignment, and every byte beyond
    /// the first 8 comes from the Size padding rather than from declared fields.
    /// </summary>
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct ON_DoubleValue
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 152)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_EarthAnchorPoint
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 144)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_Ellipse
{
    /// <summary>
    /// Storage is a double here rather than a long, but it still covers only the first 8 of the 144
    /// bytes; the field type says nothing about what the native bytes contain.
    /// </summary>
    double storage;
}

[StructLayout(LayoutKind.Sequential, Size = 352)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_EmbeddedBitmap
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 104)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_Extrusion_BrepForm_FaceInfo
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct ON_FaceNameKey
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct ON_FixedSizePool
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct ON_FixedSizePoolIterator
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 192)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_Font
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 96)]
[NativeCppClass]
internal struct ON_FontGlyph
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 160)]
[NativeCppClass]
internal struct ON_FontGlyphCache
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct ON_FontGlyphOutlinePoint
{
    /// <summary>
    /// An int field gives 4-byte alignment, so Size = 12 fits without conflict: three elements in
    /// an array span 36 bytes. A long field would raise the alignment to 8, and 12 is not a
    /// multiple of 8.
    /// </summary>
    int storage;
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
internal struct ON_FontMetrics
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct ON_GlyphMap
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 144)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_Group
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct ON_Hash32Table
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct ON_Hash32TableItem
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 208)]
[NativeCppClass]
internal struct ON_Hatch
{
    /// <summary>
    /// At 208 bytes with a long field, this struct is 26 eight-byte slots; the Size must stay a
    /// multiple of 8 to keep arrays of it aligned on the long field.
    /// </summary>
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
internal struct ON_HatchLine
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct ON_HatchLoop
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 184)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_HatchPattern
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 264)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_HistoryRecord
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct ON_IntValue
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct ON_Internal_ExtrudedSide
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct ON_Internal_ExtrudedVertexPair
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct ON_Internal_FontGlyphPool
{
    long storage;
}

/// <summary>
/// At 840 bytes ON_Leader is the largest type declared here, so every by-value copy, assignment or
/// argument moves all 840 bytes; passing it by ref or pointer avoids that copy.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 840)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_Leader
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct ON_LengthUnitName
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct ON_LengthValue
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 240)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_Light
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 176)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_Linetype
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct ON_LinetypeSegment
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 160)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_Locale
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 88)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_Localizer
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 120)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_MD5
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
internal struct ON_ManagedFonts
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct ON_ManifestHash32TableItemFixedSizePool
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ON_ManifestMap
{
    /// <summary>
    /// Here Size equals the long field's own 8 bytes, so no padding is added and the struct is
    /// exactly one eight-byte slot.
    /// </summary>
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 152)]
[NativeCppClass]
internal struct ON_ManifestMapImpl
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_ManifestMapItem
{
    /// <summary>
    /// Although 48 is a multiple of 8, the int field keeps alignment at 4, so a sequential struct
    /// embedding this one may place it at a 4-byte offset.
    /// </summary>
    int storage;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct ON_ManifestMap_Hash32Table
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_ManifestMap_Hash32TableItem
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct ON_ManifestMap_Hash32TableItemFixedSizePool
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct ON_ManifestMap_SourceIdHash32Table
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct ON_ManifestMap_SourceIndexHash32Table
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 152)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_MappingChannel
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_MappingRef
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 152)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_MappingTag
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 60)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_MaterialRef
{
    /// <summary>
    /// Size 60 is not a multiple of 8, which works only because the int field keeps alignment at 4:
    /// in an array the second element starts at offset 60.
    /// </summary>
    int storage;
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct ON_Matrix
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ON_MemoryAllocationTracking
{
    /// <summary>
    /// Eight bytes with 4-byte alignment; a long field here would keep the same size but double the
    /// alignment requirement.
    /// </summary>
    int storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ON_MeshCache
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_MeshCacheItem
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct ON_MeshComponentRef
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_MeshCurvatureStats
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_MeshFace
{
    /// <summary>
    /// With an int field and Size 16, the struct aligns on 4 bytes, so it can start at any 4-byte
    /// boundary inside a containing layout.
    /// </summary>
    int storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct ON_MeshFaceList
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_MeshFaceSide
{
    /// <summary>
    /// Twenty bytes is not a multiple of 8, so this type relies on its int field for 4-byte
    /// alignment; an array of two spans 40 bytes.
    /// </summary>
    int storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct ON_MeshNgon
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 168)]
[NativeCppClass]
internal struct ON_MeshNgonAllocator
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 128)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_MeshNgonIterator
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct ON_MeshNgonLink
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 224)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_MeshParameters
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_MeshPart
{
    /// <summary>
    /// Size 24 with an int field keeps alignment at 4, unlike ON_MeshPartition below, which uses a
    /// long field and aligns on 8.
    /// </summary>
    int storage;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct ON_MeshPartition
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_MeshTopologyEdge
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_MeshTriangle
{
    /// <summary>
    /// Like ON_FontGlyphOutlinePoint, this is 12 bytes aligned on 4, and the same rule holds: a
    /// wider field would clash with a size that is not a multiple of 8.
    /// </summary>
    int storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct ON_MeshVertexFaceMap
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ON_MeshVertexFaceMap_BLK
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_ModelComponentContentMark
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_ModelComponentTypeIterator
{
    /// <summary>
    /// This iterator is 40 bytes with 4-byte alignment, so it may sit at offsets where an 8-byte
    /// aligned struct of equal size could not.
    /// </summary>
    int storage;
}

[StructLayout(LayoutKind.Sequential, Size = 688)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_MorphControl
{
    /// <summary>
    /// At 688 bytes this is the second-largest type here, and UnsafeValueType applies to it, so
    /// locals of this type carry the overflow flag as well as the copy cost.
    /// </summary>
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ON_NGON_MEMBLK
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_NameHash
{
    /// <summary>
    /// Size 40 with an int field, so alignment is 4 even though 40 is a multiple of 8.
    /// </summary>
    int storage;
}

[StructLayout(LayoutKind.Sequential, Size = 112)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_NurbsCage
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 432)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_OBSOLETE_CCustomMeshUserData
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 216)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_OBSOLETE_IDefAlternativePathUserData
{
    long storage;
}

/// <summary>
/// The V2 group of declarations carries no UnsafeValueType, while the V5 group from
/// ON_OBSOLETE_V5_Annotation onward does; this difference is the only layout-related distinction
/// between them apart from Size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 200)]
[NativeCppClass]
internal struct ON_OBSOLETE_V2_Annotation
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
internal struct ON_OBSOLETE_V2_AnnotationArrow
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 216)]
[NativeCppClass]
internal struct ON_OBSOLETE_V2_DimAngular
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 200)]
[NativeCppClass]
internal struct ON_OBSOLETE_V2_DimLinear
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 200)]
[NativeCppClass]
internal struct ON_OBSOLETE_V2_DimRadial
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 200)]
[NativeCppClass]
internal struct ON_OBSOLETE_V2_Leader
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct ON_OBSOLETE_V2_TextDot
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 224)]
[NativeCppClass]
internal struct ON_OBSOLETE_V2_TextObject
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 224)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_OBSOLETE_V5_Annotation
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_OBSOLETE_V5_AnnotationText
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 240)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_OBSOLETE_V5_DimAngular
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 280)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_OBSOLETE_V5_DimExtra
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 224)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_OBSOLETE_V5_DimLinear
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 248)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_OBSOLETE_V5_DimOrdinate
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 224)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_OBSOLETE_V5_DimRadial
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 216)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_OBSOLETE_V5_HatchExtra
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 224)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_OBSOLETE_V5_Leader
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 240)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_OBSOLETE_V5_TextExtra
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 224)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_OBSOLETE_V5_TextObject
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 224)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_ObjRef
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 96)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_ObjRefEvaluationParameter
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct ON_ObjRefValue
{
    long storage;
}

/// <summary>
/// Four hundred bytes with 8-byte alignment, which is 50 long-sized slots; by-value copies move the
/// full block.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 400)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_ObjRef_IRefID
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
internal struct ON_ObjectRenderingAttributes
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 216)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_ObsoleteUserData
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 144)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_OffsetSurface
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 104)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_OffsetSurfaceFunction
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct ON_OffsetSurfaceValue
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_ParseSettings
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 424)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_PerObjectMeshParameters
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_PickPoint
{
    /// <summary>
    /// A double field again sets the first 8 bytes only; the remaining 64 of the 72 bytes are
    /// padding up to Size.
    /// </summary>
    double storage;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct ON_PlaneEquation
{
    /// <summary>
    /// Thirty-two bytes with a double field is four eight-byte slots, so no rounding is needed for
    /// alignment.
    /// </summary>
    double storage;
}

[StructLayout(LayoutKind.Sequential, Size = 120)]
[UnsafeValueType]
[NativeCppClass]
internal struct ON_PlugInRef
{
    long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 328)]
[NativeCppClass]
internal struct ON_PointCloud
{
    /// <summary>
    /// 328 is 41 × 8, a multiple of the long alignment, so Size is kept exactly and an array of
    /// these steps 328 bytes per element.
    /// </summary>
    long storage;
}
