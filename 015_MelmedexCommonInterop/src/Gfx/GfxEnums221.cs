/*
 * Defines enumerations used by graphics interop code, plus one COM interface,
 * IDSGeometryTessellationHelpers, whose methods take a GeometryTessellationType and return
 * scene-graph nodes from native code. Several enums hold single-bit values that combine with
 * bitwise OR, while the others are plain codes. None carries the [Flags] attribute, so a combined
 * value prints as a number rather than as member names.
 */
namespace Melmedex.Common.Interop.Gfx
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsSharedArrays;
    using Melmedex.Common.Interop.GraphicsDataModel;
    
    public enum GraphicsShowVerticesType
    {
        
        eShowVertices = 0,
        
        eShowCloseVertices = 1,
    }
    
    /// <summary>
    /// No member is 0, so default(GraphicsNotifyCode), such as an unassigned field, holds a value
    /// that names no member.
    /// </summary>
    public enum GraphicsNotifyCode
    {
        
        eDeleteSlicePlane = 1,
        
        eUpdateComposite = 2,
    }
    
    /// <summary>
    /// IDSGeometryTessellationHelpers Interface
    /// This interface will provide adapters for tesselating geometries
    /// </summary>
    [Guid("ab4f95e9-e8c8-4322-8bcd-6bd54387ba96")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGeometryTessellationHelpers
    {
        
        /// <summary>
        /// Because the interface is IUnknown-based, the runtime calls its methods by vtable slot in
        /// declaration order, so reordering or inserting methods changes which native method runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IScenegraphNode GetTessellation([In()] uint reference, [In()] GeometryTessellationType tessellationType);
        
        // This method accepts multiple references and returns tesselation data 
        // for the given set of references
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IScenegraphNode GetTessellationForMultipleRefs([In(), MarshalAs(UnmanagedType.Interface)] ISharedUIntArray pRefIds, [In()] GeometryTessellationType tessellationType);
    }

    /// <summary>
    /// This enum is used to pick the appropriate function in the interface
    /// </summary>
    public enum GeometryTessellationType : int
    {
        /// <summary>
        /// BoundingBox is 0, so a default-initialized GeometryTessellationType selects BoundingBox
        /// rather than Full.
        /// </summary>
        enum_GeometryTessellationType_BoundingBox = 0,
        enum_GeometryTessellationType_Full = 1
    }
    
    public enum DSSketchEditorButton
    {
        
        eSketchEditorButtonPlanarMode = 0,
        
        eSketchEditorButtonFreeformMode = 1,
        
        eSketchEditorButtonExit = 2,
        
        eSketchEditorButtonLineMode = 3,
        
        eSketchEditorButtonPolylineMode = 4,
        
        eSketchEditorButtonMoveVertexMode = 5,
        
        eSketchEditorButtonSplitSegmentMode = 6,
        
        eSketchEditorButtonFlipSegmentAction = 7,
        
        eSketchEditorButtonDeleteSegmentAction = 8,
        
        eSketchEditorButtonSegmentDirectionDisplayAction = 9,
        
        eSketchEditorButtonLassoMode = 10,
        
        eSketchEditorButtonOffsetMode = 11,
        
        eSketchEditorButtonNewSketchPlaneMode = 12,
        
        eSketchEditorButtonCoordinateSystemDisplayAction = 13,
        
        eSketchEditorButtonIncreaseGridSpacingAction = 14,
        
        eSketchEditorButtonDecreaseGridSpacingAction = 15,
        
        eSketchEditorButtonPlanView = 16,
        
        /// <summary>
        /// This equals the count of the 17 members before it (0 through 16), so it can size arrays
        /// or bound loops over buttons, and a button inserted before it must shift this value.
        /// </summary>
        eSketchEditorButtonEnumCount = 17,
    }
    
    public enum DSStlFileReaderWarningCode
    {
        
        /// <summary>
        /// As with GraphicsNotifyCode, no member is 0, so a default value is not a named warning.
        /// </summary>
        kStlFileTooLarge = 1,
    }
    
    public enum CompareImageOptions
    {
        
        eCompImgNoClip = 0,
        
        eCompImgOnInitialFile = 1,
        
        eCompImgOnNewFile = 2,
    }
    
    public enum EntityPickMode : int
    {
        /// <summary>
        /// Values from epPickOn up are distinct powers of two, so modes can be OR-ed into one int,
        /// e.g. epPickOn | epPickAxis = 1 | 8 = 9, and epPickOff (0) is the value with no bit set.
        /// </summary>
        epPickOff = 0,
        epPickOn = 1,
        epPickNext = 2,
        epPickVector = 4,
        epPickAxis = 8,
        epPickProbe = 16
    }
    
    public enum AnnotationPreference : int
    {
        /// <summary>
        /// Each member is one bit, so preferences combine by OR and are tested by AND: eAllAnnot |
        /// eSpringAnnot = 0x01 | 0x10 = 0x11, and (0x11 &amp; eSpringAnnot) != 0. Bits 0x100 and
        /// 0x200 are unassigned.
        /// </summary>
        eAllAnnot = 0x00000001,
        eCustomAnnot = 0x00000002,
        eAllAnnotLabel = 0x00000004,
        ePointMassAnnot = 0x00000008,
        eSpringAnnot = 0x00000010,
        eBeamConnection = 0x00000020,
        eBearing = 0x00000040,
        eCrackAnnot = 0x00000080,
        eBodyAnnot = 0x00000400,
        eArrowForceAnnot = 0x00000800,
        eCoordProgCtrl = 0x00001000,
        eCoordAlwaysShow = 0x00002000,
        eCoordNeverShow = 0x00004000,
        // Advanced Annotation Preferences
        eAdvancedNodeAnnots = 0x00008000,
        eAdvancedNodeNumbers = 0x00010000,
        eAdvancedShowElements = 0x00020000,
        eAdvancedElementNumbers = 0x00040000
    }

    public enum CoordSysHitPointMode : int
    {
        /// <summary>
        /// eNotSet is 0, so a default-initialized value reads as eNotSet.
        /// </summary>
        eNotSet = 0,
        eHitDetectFail = 1,
        eNormalOutOfRange = 2,
        eSuccess = 3
    }
    
    public enum EdgeColoringType : int
    {
        /// <summary>
        /// NA is 0 and the rest are single bits, so 0 means no coloring bit is set and bits can be
        /// tested individually with AND.
        /// </summary>
        eEdgeConnColoringNA = 0,
        eEdgeConnColoringBodyColor = 0x00000001,
        eEdgeConnColoringByElementConnection = 0x00000002,
        eEdgeConnColoringSingleColor = 0x00000004,
        eEdgeConnColoringByBodyConnection = 0x00000008
    }
    
    public enum DSKeyframeTransitionStyle : int
    {
        /// <summary>
        /// STEADY_TRANS is 0, so it is what default(DSKeyframeTransitionStyle) holds.
        /// </summary>
        STEADY_TRANS = 0,
        RUSHED_TRANS = 1,
        RELAXED_TRANS = 2
    }
}
