/*
 * Declares the managed view of a dual COM interface for a graph control, so .NET code can drive an
 * existing COM object: drawing, titles, camera, zoom and pan, image export, annotations, waterfall
 * bands and many display switches. The runtime supplies every member body and forwards each call
 * to the COM object. Early-bound .NET calls go through vtable slots in declaration order, while
 * late-bound clients reach the same members by the DispId on each one. Sub-objects such as axes,
 * legend, datasets and the On* members come back as IDispatch references typed object, which
 * callers must cast to a matching interface or invoke late-bound.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGraphUtility
{
    /// <summary>
    /// The Guid is the interface identifier the runtime passes to QueryInterface when a COM object
    /// is cast to this type, so it must match the COM side exactly or the cast throws
    /// InvalidCastException. Because InterfaceIsDual makes early-bound calls use vtable positions,
    /// members must keep their current order: inserting, removing or reordering one shifts every
    /// later slot and makes calls land on the wrong native method.
    /// </summary>
    [ComImport]
    [Guid("90C98FE9-D521-481B-81C8-96636C0DA799")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBGraph
    {
        /// <summary>
        /// No member uses PreserveSig, so a failing HRESULT from any call is thrown as a .NET
        /// exception mapped from that HRESULT rather than returned. The managed return value, where
        /// there is one, is the native method's final out argument.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Draw();

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();

        /// <summary>
        /// A property's getter and setter share one DispId for late binding, but they occupy two
        /// vtable slots in the order the accessors are written. [param: In] on the setter only
        /// marks the value as flowing into the call.
        /// </summary>
        [DispId(4)]
        double ViewAngle { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(5)]
        WBGraphType Type { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// The managed string is marshaled as a BSTR that lives only for the call, and a null
        /// string arrives as a null BSTR.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void TitleAddLine([MarshalAs(UnmanagedType.BStr), In] string str);

        /// <summary>
        /// Indexed COM property exposed as a plain get_ method, because a C# interface cannot
        /// declare a named property with parameters. The valid range and base of idx are enforced
        /// by the COM object, not here; TitleLineCount gives the number of lines to index.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_TitleLine([In] int idx);

        /// <summary>
        /// Get-only: no setter is declared, so the count changes only through calls such as
        /// TitleAddLine and TitleClear on the COM side.
        /// </summary>
        [DispId(8)]
        int TitleLineCount { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void TitleClear();

        [DispId(10)]
        Line2dSubType Line2DType { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(11)]
        bool PickLines { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// EditorBrowsable(Never) hides this from IntelliSense, but it stays callable. The value
        /// crosses the boundary as a raw pointer-sized integer with no conversion by the marshaler,
        /// so callers must supply and read it in the encoding the COM object uses.
        /// </summary>
        [DispId(12), EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr HistogramSelectionColor { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(13)]
        bool HistogramColorHeights { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(14)]
        bool ZoomPanCtrlEnable { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(15)]
        bool ZoomPanCtrlRedrawWhileMove { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(16)]
        bool ZoomPanCtrlOverBounds { [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(17)]
        int ZoomPanCtrlPointSize { [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(18), MethodImpl(MethodImplOptions.InternalCall)]
        void SetZoomPanCtrlSize([In] int width, [In] int height);

        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper typed object. It
        /// must be cast to a ComImport interface with the right Guid, or invoked late-bound, before
        /// use.
        /// </summary>
        [DispId(19)]
        object ImageCaptureControl { [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Enum arguments such as axisType are marshaled as their underlying integer value, so the
        /// enum's numbers must match the COM definition.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Axes([In] WBAxisType axisType);

        [DispId(21)]
        object Legend { [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(22)]
        object Datasets { [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(23)]
        int TitlePointSize { [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// 0x18 is 24, so the DispIds carry on from TitlePointSize's 23. Hex and decimal forms are
        /// mixed throughout, and only the numeric value matters to late-bound callers.
        /// </summary>
        [DispId(0x18)]
        int AxesLabelPointSize { [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x19)]
        WBDisp2dCoordType Display2DCoordinates { [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1a)]
        bool ShowTriPlanes { [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1b)]
        bool HistogramBarSizeAutomatic { [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1c)]
        double HistogramBarSizeX { [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x1d)]
        double HistogramBarSizeY { [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// get_CameraLocation and set_CameraLocation share DispId 30, so late-bound clients see one
        /// indexed property. Early-bound calls use two separate slots, getter first. In set_ the
        /// new value comes after the index, following COM's property-put argument order.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        double get_CameraLocation([In] int idx);
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        void set_CameraLocation([In] int idx, [In] double val);

        /// <summary>
        /// Same get_/set_ pairing and argument order as CameraLocation. The up vector, target and
        /// zoom shift below each use their own shared DispId.
        /// </summary>
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)]
        double get_CameraUpVector([In] int idx);
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)]
        void set_CameraUpVector([In] int idx, [In] double val);

        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)]
        double get_CameraTarget([In] int idx);
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)]
        void set_CameraTarget([In] int idx, [In] double val);

        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)]
        double get_CameraZoomShift([In] int idx);
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)]
        void set_CameraZoomShift([In] int idx, [In] double val);

        /// <summary>
        /// CameraZoomFactor is a plain scalar property, unlike the indexed camera members above it.
        /// </summary>
        [DispId(0x22)]
        double CameraZoomFactor { [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// str is passed as a BSTR file path, and width and height are passed unchanged. The bool
        /// marshals as a COM VARIANT_BOOL by default, not as a one-byte value. Any failure the COM
        /// object reports through its HRESULT is thrown to the caller.
        /// </summary>
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)]
        void WriteBmpFile([MarshalAs(UnmanagedType.BStr), In] string str, [In] int width, [In] int height, [In] bool tryFit);

        [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall)]
        void WriteJpgFile([MarshalAs(UnmanagedType.BStr), In] string str, [In] int width, [In] int height, [In] bool tryFit);

        [DispId(0x25)]
        bool Show3DAxes { [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Both accessors use IDispatch, so the object assigned must be a COM object or a
        /// COM-visible managed object that can expose IDispatch.
        /// </summary>
        [DispId(0x26)]
        object DependentGraph { [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(0x27)]
        bool AdjustBarGraph { [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(40)]
        bool NotifyZoom { [DispId(40), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(40), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x29)]
        bool EnableLogoBitmap2D { [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x2a)]
        bool WholeNumbersOnX { [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// The enum argument selects which setting receives the double, so one method covers
        /// several numeric settings.
        /// </summary>
        [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall)]
        void SetupInfo([In] WBSetupInfo idx, [In] double _value);

        [DispId(0x2d)]
        bool ZoomPanEnable { [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall)]
        void WritePngFile([MarshalAs(UnmanagedType.BStr), In] string str, [In] int width, [In] int height, [In] bool tryFit);

        [DispId(0x2f)]
        bool NotifyRightClick { [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Hidden from IntelliSense like the IntPtr members, yet fully callable. The annotation
        /// type and label string are marshaled as an enum integer and a BSTR.
        /// </summary>
        [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void AnnotationsAdd([In] double x, [In] double y, [In] double z, [In] WBAnnotationType type, [In] double size, [MarshalAs(UnmanagedType.BStr), In] string label);

        [DispId(0x31)]
        int AnnotationsCount { [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(50), MethodImpl(MethodImplOptions.InternalCall)]
        void AnnotationsClear();

        [DispId(0x33)]
        Line2DCrossHair Line2DCrossHairType { [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x34)]
        bool FloatingDatasetNames { [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x35)]
        int Activate3DSurfaceIndex { [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// A BSTR travels in both directions here. On get the marshaler converts the returned BSTR
        /// to a managed string and frees the native copy.
        /// </summary>
        [DispId(0x36)]
        string Activate3DSurfaceName { [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x37)]
        bool BandedContours { [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x38)]
        bool HistogramDiscreteAxes { [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x39)]
        bool FlipTriPlanes { [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x3a)]
        bool TriadVisible { [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x3b)]
        bool DataPointsVisible { [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(60)]
        bool DiscreteSheetsVisible { [DispId(60), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(60), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x3d)]
        int BandsCount { [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// filename is marshaled as a BSTR and level as a plain int. How level is interpreted is
        /// decided by the COM object.
        /// </summary>
        [DispId(0x3e), MethodImpl(MethodImplOptions.InternalCall)]
        void WriteInfo([MarshalAs(UnmanagedType.BStr), In] string filename, [In] int level);

        [DispId(0x3f)]
        bool ShowValuesOnBarPie { [DispId(0x3f), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x3f), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x40)]
        object Radar { [DispId(0x40), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// -501 is the standard COM DISPID for BackColor, and -512 below is the standard DISPID for
        /// Font, so late-bound hosts that use those stock IDs reach these members.
        /// </summary>
        [DispId(-501), EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr BackColor { [DispId(-501), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(-501), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(-512)]
        object Font { [DispId(-512), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(-512), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// Has no DispId, so only early-bound callers reach it, through the vtable slot right after
        /// Font's setter. Like that setter, it takes the font as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Let_Font([In, MarshalAs(UnmanagedType.IDispatch)] object pFont);

        /// <summary>
        /// The handle comes back as a raw IntPtr with no SafeHandle wrapping by the marshaler. The
        /// same applies to HWND below.
        /// </summary>
        [DispId(0x41)]
        IntPtr HBITMAP { [DispId(0x41), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x42)]
        IntPtr HWND { [DispId(0x42), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Set-only, like Hosted and DisableYAxisOnBarSelect: no getter is declared, so the value
        /// cannot be read back through this interface.
        /// </summary>
        [DispId(0x43)]
        int DrawMode { [DispId(0x43), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x44)]
        double ScatterSize { [DispId(0x44), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x44), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x45)]
        double ScatterHitFactor { [DispId(0x45), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x45), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x46)]
        object Diagram { [DispId(0x46), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x47)]
        bool Sort2DData { [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x48)]
        object TransformValuesItf { [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(0x49)]
        bool Editable { [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Both sizes come back through out parameters, because the native method's return value is
        /// only the HRESULT. SetEditSnapGrid below takes the same pair as inputs.
        /// </summary>
        [DispId(0x4a), MethodImpl(MethodImplOptions.InternalCall)]
        void GetEditSnapGrid(out double sizeX, out double sizeY);

        [DispId(0x4b), MethodImpl(MethodImplOptions.InternalCall)]
        void SetEditSnapGrid([In] double sizeX, [In] double sizeY);

        [DispId(0x4d)]
        object Sequencer { [DispId(0x4d), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x4e), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateAttribute();

        /// <summary>
        /// Marshaled as IUnknown, not IDispatch like the other object members, so the object passed
        /// or returned need not support IDispatch.
        /// </summary>
        [DispId(0x4f)]
        object Stream { [DispId(0x4f), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [DispId(0x4f), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }

        /// <summary>
        /// Only a setter form is declared for position, and likewise for size below. Both ints are
        /// passed straight through.
        /// </summary>
        [DispId(80), MethodImpl(MethodImplOptions.InternalCall)]
        void set_Position([In] int x, [In] int y);

        [DispId(0x51), MethodImpl(MethodImplOptions.InternalCall)]
        void set_Size([In] int x, [In] int y);

        [DispId(0x52)]
        int Hosted { [DispId(0x52), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x53)]
        bool Visible { [DispId(0x53), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x53), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x54)]
        bool ShowOnlyPointsPosition { [DispId(0x54), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x54), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x55)]
        object Markers { [DispId(0x55), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Two enums choose the zoom mode and the axes it applies to, and the four doubles are
        /// passed unchanged.
        /// </summary>
        [DispId(0x56), MethodImpl(MethodImplOptions.InternalCall)]
        void DoZoom([In] WBGZoomOptions opt, WBGZoomAxesOptions axis, [In] double x1, [In] double y1, [In] double x2, [In] double y2);

        [DispId(0x57)]
        bool IsSkipOverlappingLabels2D { [DispId(0x57), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x57), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x58)]
        bool RefinedAxesNumbers { [DispId(0x58), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x58), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x59)]
        bool ForceDrawEmpty { [DispId(0x59), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x59), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(90)]
        bool PadFull2DLineGraph { [DispId(90), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(90), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Here set_ is declared before get_, so the setter takes the earlier vtable slot. The two
        /// must stay in this order.
        /// </summary>
        [DispId(0x5b), MethodImpl(MethodImplOptions.InternalCall)]
        void set_PadFull2DLineGraphSize([In] int optionPSize, [In] double sizePadFull);
        [DispId(0x5b), MethodImpl(MethodImplOptions.InternalCall)]
        double get_PadFull2DLineGraphSize([In] int optionPSize);

        /// <summary>
        /// The COM VARIANT_BOOL result is converted to a managed bool.
        /// </summary>
        [DispId(0x5c), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsZoomed();

        [DispId(0x5d)]
        bool EnableDrawing { [DispId(0x5d), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x5d), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x5e)]
        bool EnableInput { [DispId(0x5e), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x5e), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x5f)]
        bool SkipRedrawComputations { [DispId(0x5f), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x5f), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x60)]
        int MouseZoomSensitivity { [DispId(0x60), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x60), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x61)]
        object BeamSection { [DispId(0x61), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The result is returned as IDispatch typed object, like CreateAttribute above, and needs
        /// a cast or late binding before use.
        /// </summary>
        [DispId(0x62), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateNumList();

        [DispId(0x63)]
        bool Highlight2dBarsOnSelect { [DispId(0x63), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x63), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Get-only count, which pairs with the two selection properties below; those return their
        /// datasets and datapoints as IDispatch objects.
        /// </summary>
        [DispId(0x64)]
        int Bar2DGetSelectionCount { [DispId(0x64), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x65)]
        object Bar2DGetSelectionDatasets { [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x66)]
        object Bar2DGetSelectionDatapoints { [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x67)]
        object ParallelCoord { [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x68)]
        object MultiAxis { [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Four doubles pass unchanged, in the order xMin, xMax, yMin, yMax.
        /// </summary>
        [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)]
        void SetEditDataLimits([In] double xMin, [In] double xMax, [In] double yMin, [In] double yMax);

        [DispId(0x6a)]
        bool UseScrollBarsOn2DLineGraph { [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeValuesOn2dChart([In] int idxDataset, [In] int idxData, [In] double x, [In] double y, [In] double val);

        [DispId(0x6c)]
        bool AutomaticLimitsUseVisibility { [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// The native side reads and writes four doubles through this pointer, so the caller must
        /// pass an array of at least four elements. In, Out makes the filled values visible in that
        /// array after the call.
        /// </summary>
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)]
        void GetDataRect([MarshalAs(UnmanagedType.LPArray, SizeConst = 4), In, Out] double[] pRect);

        /// <summary>
        /// The height comes back through an out parameter, not a return value.
        /// </summary>
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall)]
        void GetTopLegendHeight(out double pTopLegendHeight);

        [DispId(0x6f)]
        bool UseContinueYAdjustment { [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// UnmanagedType.Struct on an object means a COM VARIANT: the managed value is converted to
        /// the VARIANT type that matches its runtime type, and get_ converts the returned VARIANT
        /// back to a boxed value. As with PadFull2DLineGraphSize, set_ is declared first.
        /// </summary>
        [DispId(0x70), MethodImpl(MethodImplOptions.InternalCall)]
        void set_PropertyValue([In] WBGUPropertyValueType valueType, [MarshalAs(UnmanagedType.Struct)] object vntTag);
        [DispId(0x70), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_PropertyValue([In] WBGUPropertyValueType valueType);

        /// <summary>
        /// This and the following On* members are get-only properties returning IDispatch objects.
        /// They are not .NET events, so += cannot be used on them.
        /// </summary>
        [DispId(0x71)]
        object OnMouseEnter { [DispId(0x71), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x72)]
        object OnMouseLeave { [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x73)]
        object OnRightClick { [DispId(0x73), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x74)]
        object OnButtonUp { [DispId(0x74), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x75)]
        object OnSelect { [DispId(0x75), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x76)]
        object OnSelect2 { [DispId(0x76), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x77)]
        object OnClick { [DispId(0x77), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(120)]
        object OnClick2 { [DispId(120), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x79)]
        object OnDataChanged { [DispId(0x79), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x7a)]
        object OnChangePositionData { [DispId(0x7a), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x7b)]
        object OnBarSelectionChange { [DispId(0x7b), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x7c)]
        object OnKeyDown { [DispId(0x7c), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x7d)]
        object OnZoomDone { [DispId(0x7d), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x7e)]
        object OnDiagramRightClickBlock { [DispId(0x7e), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x7f)]
        object OnDiagramLeftClickBlock { [DispId(0x7f), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x80)]
        object OnDiagramRightClick { [DispId(0x80), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x81)]
        object OnDiagramLeftClick { [DispId(0x81), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(130)]
        object OnDiagramDblClick { [DispId(130), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x83)]
        object OnDiagramDblClickBlock { [DispId(0x83), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x84)]
        object OnResize { [DispId(0x84), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x85)]
        object OnNeedTransform { [DispId(0x85), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x86)]
        object OnMarkerEvent { [DispId(0x86), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x87)]
        object OnParallelCoordEvent { [DispId(0x87), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x88)]
        object OnDiagramChangeSelection { [DispId(0x88), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x89)]
        object OnFrameAnimChangePosition { [DispId(0x89), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Set-only, so whatever value was last assigned cannot be read back through this
        /// interface.
        /// </summary>
        [DispId(0x8a)]
        bool DisableYAxisOnBarSelect { [DispId(0x8a), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x8b)]
        bool Adjust2DBarWidth { [DispId(0x8b), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x8b), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// pClientRect is copied in only, while pRect is read and written. Each must hold at least
        /// four doubles.
        /// </summary>
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall)]
        void CalDataRect([MarshalAs(UnmanagedType.LPArray, SizeConst = 4), In] double[] pClientRect, [MarshalAs(UnmanagedType.LPArray, SizeConst = 4), In, Out] double[] pRect);

        [DispId(0xca)]
        bool Use2DLineGraphAtrr { [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Indexed by the margin enum, with set_ declared before get_, the same as the other
        /// set-first pairs.
        /// </summary>
        [DispId(0xcb), MethodImpl(MethodImplOptions.InternalCall)]
        void set_UsePaddingAround([In] WBGUMarginType margType, [In] bool bFlag);
        [DispId(0xcb), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_UsePaddingAround([In] WBGUMarginType margType);

        [DispId(0xcc)]
        bool HasDataMulti { [DispId(0xcc), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The dataset index and BSTR string are passed unchanged; range checking of the index
        /// happens on the COM side.
        /// </summary>
        [DispId(0xcd), MethodImpl(MethodImplOptions.InternalCall)]
        void AddAuxillaryString([In] int iDatasetIdx, [MarshalAs(UnmanagedType.BStr), In] string bsAuxStr);

        /// <summary>
        /// A C# caller that omits the argument passes -1, inserted by the compiler at each call
        /// site, so changing this default affects only code recompiled afterwards.
        /// </summary>
        [DispId(0xce), MethodImpl(MethodImplOptions.InternalCall)]
        void ClearAuxillaryStrings([In] int iDatasetIdx = -1);

        [DispId(0xcf)]
        object OnWaterfallAddLabel { [DispId(0xcf), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0xd0)]
        bool ProbeWaterfallEnabled { [DispId(0xd0), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0xd0), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0xd1)]
        bool DeleteProbesWaterfallEnabled { [DispId(0xd1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0xd1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// The bound enum picks which band limit the double sets. ClearWaterfallCustomizedBandFlag
        /// below takes the same enum.
        /// </summary>
        [DispId(210), MethodImpl(MethodImplOptions.InternalCall)]
        void SetWaterfallCustomizedBand([In] WBGUWaterfallBoundType type, [In] double _value);

        [DispId(0xd3), MethodImpl(MethodImplOptions.InternalCall)]
        void ClearWaterfallCustomizedBandFlag(WBGUWaterfallBoundType type);

        [DispId(0xd4)]
        object OnWaterfallChangeCustomizedBands { [DispId(0xd4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0xd5)]
        object WB3DModel { [DispId(0xd5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// DispId 2147 is decimal and stands well apart from the small sequence above. Late-bound
        /// clients must use exactly this number.
        /// </summary>
        [DispId(2147)]
        object OnStrideSelectItem { [DispId(2147), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }
}
