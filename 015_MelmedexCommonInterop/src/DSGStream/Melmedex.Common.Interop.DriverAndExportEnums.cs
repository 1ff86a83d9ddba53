/*
 * Declares the integer enums, export structs and one COM interface used by a graphics stream
 * driver and its 3D and animation exporters. Enum values cross the native boundary as plain
 * integers, so every explicit or implicit value must stay equal to its native counterpart. The two
 * structs lay out export options field by field, with the part transforms struct nested inline.
 * MakeVAOCachedScenegraph turns a scenegraph node into the IVAOCachedScenegraph that both shader
 * render methods take.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsSharedArrays;
using Melmedex.Common.Interop.GraphicsDataModel;

namespace Melmedex.Common.Interop.DSGStream;

public enum ANIMATION_EXPORT_ENCODERS
{
    msmpeg4 = 0,
    msvideo1 = 1,
}
public enum DRV_DEVICE_TYPE
{
    DRV_DEVICE_TYPE_SCREEN = 0,
    DRV_DEVICE_TYPE_BITMAP = 1,
    DRV_DEVICE_TYPE_BATCH = 2
}
/// <summary>
/// BOLD is 3, not 1, so code must not assume these values are contiguous.
/// </summary>
public enum DRV_FONT_TYPE
{
    DRV_FONT_TYPE_NORMAL = 0,
    DRV_FONT_TYPE_BOLD = 3,
}
/// <summary>
/// Keys for driver info queries; the values are not contiguous, so none may be renumbered or filled
/// in by position.
/// </summary>
public enum DRV_INFO
{
    DRV_INFO_CHAR_W = 2,
    DRV_INFO_CHAR_H = 3,
    DRV_INFO_ANIMATION_STYLE = 46,
    DRV_INFO_DLIST_TYPE = 50,
    DRV_INFO_START_OF_ANIM_SEGMENTS = 51,
    DRV_INFO_BMP_ANIM_DRAWABLE_ID = 52,
    DRV_INFO_HDC = 1234,
    DRV_INFO_HBMP = 1235,
    DRV_INFO_HPAL = 1236,
    DRV_INFO_ALLOW_TEXTURING = 1237,
    DRV_INFO_ALLOW_LOGO = 1238,
    DRV_INFO_LOGO_POSITION = 1239,
    DRV_INFO_NO_CLEAR_DEPTH = 1240,
    DRV_INFO_LICENSE_TYPE = 1241,
    DRV_INFO_AVI_COMPRESSION = 1242,
    DRV_INFO_SHOW_CAPPING_SLICES = 1244,
    DRV_INFO_SHOW_CAPPING_BODY_COLOR = 1245,
    DRV_INFO_FONT_KEY = 1246,
    DRV_INFO_3D_FILE_FORMAT = 1247,
    DRV_INFO_3D_FILE_REDUCE_FACES = 1248,
    DRV_INFO_NEW_PART_SIGNAL = 1249,
    DRV_INFO_SMOOTH_ROTATION_TRIAD = 1253,
    DRV_INFO_DRAWABLE_COUNT = 1254,
    DRV_INFO_GLSCISSOR_X = 1255,
    DRV_INFO_GLSCISSOR_Y = 1256,
    DRV_INFO_GLSCISSOR_W = 1257,
    DRV_INFO_GLSCISSOR_H = 1258,
    DRV_INFO_GLSCISSOR = 1259,
    DRV_INFO_DISABLE_2D_OVERLAYS = 1260,
    DRV_INFO_NUM_OF_POINTS_RENDERED = 1261,
    DRV_INFO_NUM_OF_LINES_RENDERED = 1262,
    DRV_INFO_NUM_OF_TRIS_RENDERED = 1263,
    DRV_INFO_NUM_OF_QUADS_RENDERED = 1264,
    DRV_INFO_CURRENT_SET_COLOR = 1300,
}
public enum DRV_SEGMENT_OP
{
    DRV_SEGMENT_OPEN = 1,
    DRV_SEGMENT_CLOSE = 2,
    DRV_SEGMENT_DELETE = 3,
    DRV_SEGMENT_DRAW = 4,
}
public enum DSFontStyleKey
{
    DSFontStyleKey_LargeFont = 0,
    DSFontStyleKey_SmallFont = 1,
    DSFontStyleKey_AnnotationFont = 2,
    DSFontStyleKey_BoldAnnotationFont = 3
}
/// <summary>
/// No explicit values, so members number 0, 1, 2, 3 in declaration order, and reordering or
/// inserting changes what native code receives.
/// </summary>
public enum DSGSTREAM_DepthBias
{
    kDSGStream_DepthBias_Geometry,
    kDSGStream_DepthBias_Scoping,
    kDSGStream_DepthBias_Mesh,
    kDSGStream_DepthBias_TextureDecals,
}
public enum DSGSTREAM_PartDrawableOpType
{
    kDSGStream_PDOT_NONE,
    kDSGStream_PDOT_SKIP,
    kDSGStream_PDOT_ONLY
}
public enum DSGSTREAM_PartDrawableType
{
    kDSGStream_PDTNone,
    kDSGStream_PDTFaces,
    kDSGStream_PDTEdges
}
/// <summary>
/// LEFT and TOP share 0, so a value of 0 cannot be told apart by name; CENTER is 6, which includes
/// RIGHT's bit 2, so test bits with care.
/// </summary>
public enum DSTextAlignMode
{
    DS_TA_LEFT = 0,
    DS_TA_TOP = 0,
    DS_TA_RIGHT = 2,
    DS_TA_CENTER = 6,
    DS_TA_BOTTOM = 8,
    DS_TA_BASELINE = 24
}
/// <summary>
/// None is 0 through implicit numbering, so a zero code means no error.
/// </summary>
public enum DS_3DExportErrorCode
{
    enum3DExportError_None,
    enum3DExportError_CannotOpenFile,
    enum3DExportError_CannotWriteZIPFile,
    enum3DExportError_DuringCompression,
    enum3DExportError_OutOfMemory,
}
/// <summary>
/// Field order sets the marshaled layout, so fields must not be reordered.
/// </summary>
public struct DS_3DExportFileInfo
{
    /// <summary>
    /// The legend is marshaled as an IDispatch pointer, not a typed interface.
    /// </summary>
    [MarshalAs(UnmanagedType.IDispatch)]
    public object legend;
    [MarshalAs(UnmanagedType.BStr)]
    public string lengthUnit;
    public double unitScaleFactor;
    public int backgroundStyle;
    [MarshalAs(UnmanagedType.Interface)]
    public ISharedUIntArray pUnexpandedShellBodies;
    /// <summary>
    /// Embedded by value, so its two interface fields sit inline at the end of this struct's
    /// layout.
    /// </summary>
    public DS_3DExportPartTransforms partTransforms;
}
public struct DS_3DExportPartTransforms
{
    [MarshalAs(UnmanagedType.Interface)]
    public ISharedUIntArray pPartProtoIds;
    [MarshalAs(UnmanagedType.Interface)]
    public ISharedDoubleArray pPartTransforms;
}
public enum DS_CSys
{
    kdsNormalizedCartesian,
    kdsWin32MMTEXT
}
/// <summary>
/// Each value puts red in the low byte and blue in the third byte, as shown by kdsRed = 255
/// (0x0000FF) and kdsBlue = 16711680 (0xFF0000); kdsYellow = 65535 is then red plus green.
/// </summary>
public enum DS_Color
{
    kdsBlack = 0,
    kdsRed = 255,
    kdsLightRed = 5592575,
    kdsDarkOrange = 38357,
    kdsOrange = 45823,
    kdsYellow = 65535,
    kdsGreenYellow = 65458,
    kdsLightGreen = 10944471,
    kdsGreen = 65280,
    kdsDarkGreen = 26112,
    kdsBlueGreen = 11730688,
    kdsCyan = 16776960,
    kdsLightBlue = 16744576,
    kdsBlue = 16711680,
    kdsDarkBlue = 11141120,
    kdsDarkestGrey = 8158332,
    kdsDarkGrey = 8421504,
    kdsMediumGrey = 10197915,
    kdsLightGrey = 13421772,
    kdsWhite = 16777215,
    kdsLightSlateGray = 10061943,
    kdsTan = 9221330,
    kdsOrangeRed = 17919,
    kdsDarkPurple = 8912981,
    kdsPurple = 16711935,
    kdsBlueGray = 10526303,
}
/// <summary>
/// kdsSolid = 65535 sets all 16 low bits; kdsDashes = 65280 sets only the upper 8 of them.
/// </summary>
public enum DS_LineStyle
{
    kdsSolid = 65535,
    kdsDashes = 65280,
    kdsDots = 13107,
    kdsCenterLine = 65304,
    kdsSmallDots = 12288,
};
/// <summary>
/// Values run from 0 to 10 with no gaps.
/// </summary>
public enum DS_RENDER_PROP
{
    DRV_SMOOTH_SHADE = 0,
    DRV_FLAT_SHADE = 1,
    DRV_LIGHTING = 2,
    DRV_VTX_COLOR = 3,
    DRV_DEPTH_BUFFER = 4,
    DRV_CULL_BACKFACE = 5,
    DRV_LIGHT_2SIDES = 6,
    DRV_ROP_MODE = 7,
    DRV_OFFSET_POLY_CLIP = 8,
    DRV_AIP_MODE = 9,
    DRV_POINT_SMOOTH = 10,
}
/// <summary>
/// Starts at 1, so a default of 0 names no format.
/// </summary>
public enum EXPORT_FILE_FORMATS
{
    mp4 = 1,
    wmv = 2,
    avi = 3,
    gif = 4
}
/// <summary>
/// The values are 0 and 3, not consecutive.
/// </summary>
public enum EXPORT_FRAME_TYPE
{
    pngfile = 0,
    bmpfile = 3
}
/// <summary>
/// Implicit values 0 to 4 in declaration order.
/// </summary>
public enum ExporterType
{
    eSTL,
    eGeometrySTL,
    eGLTF,
    eScenegraph,
    eScenegraphMemory
}
/// <summary>
/// IUnknown-based interface; method order fixes the vtable slots.
/// </summary>
[ComImport]
[Guid("e294bd1c-63e4-4cfb-99f1-2446b866b1b1")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAdvancedRenderingHelpers
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void MakeVAOCachedScenegraph([In, MarshalAs(UnmanagedType.Interface)] IScenegraphNode pScenegraphNode, [MarshalAs(UnmanagedType.Interface)] out IVAOCachedScenegraph ppVAOCachedScenegraph);

    /// <summary>
    /// The legend info struct goes by reference, so native code reads the caller's copy directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RenderWithOpenGLShaders([In, MarshalAs(UnmanagedType.Interface)] IDSSceneItf pScene, [In] ref ScenegraphResultLegendInfo pLegendInfo, [In, MarshalAs(UnmanagedType.Interface)] IVAOCachedScenegraph pVAOCachedScenegraph);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void CaptureSnapshot([In, MarshalAs(UnmanagedType.Interface)] IDSSceneItf pScene);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void ResetWithSnapshot([In, MarshalAs(UnmanagedType.Interface)] IDSSceneItf pScene);

    /// <summary>
    /// Same inputs as RenderWithOpenGLShaders, plus a render mode passed by value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RenderModeWithOpenGLShaders([In, MarshalAs(UnmanagedType.Interface)] IDSSceneItf pScene, [In] ref ScenegraphResultLegendInfo pLegendInfo, [In, MarshalAs(UnmanagedType.Interface)] IVAOCachedScenegraph pVAOCachedScenegraph, [In] ScenegraphRenderMode renderMode);
}
