/*
 * Exposes a COM graphing object to .NET as a class whose members have no managed bodies. Each
 * member is declared extern with InternalCall, so the runtime forwards the call to the COM object
 * created for the class GUID, and all but Let_Font name their target with a DispId. Data moves
 * only through marshaled arguments and return values: strings as BSTRs, sub-objects and handlers
 * as IDispatch or IUnknown pointers, handles and colors as IntPtr, and rectangles as four-double
 * arrays. The class has no fields, so every value read or written lives in the COM object, and a
 * failing HRESULT from that object reaches the caller as an exception.
 */
namespace Melmedex.Common.Interop.WBGraphUtility {
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    
    
    /// <summary>
    /// Calling new on this class makes the runtime create the COM object registered under the Guid
    /// below and wrap it in a runtime callable wrapper. The wrapper holds the COM reference until
    /// it is garbage collected or released with Marshal.ReleaseComObject, so code that needs prompt
    /// release must do that explicitly. If no registration for that class ID exists on the machine,
    /// construction throws a COMException. ClassInterfaceType.None means no class interface is
    /// produced for the class; its members are reached through the IWBGraph interface it
    /// implements.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("f113a120-c83c-47b5-847c-179b339c42b7")]
    public class _WBGraphClass : IWBGraph {
        /// <summary>
        /// extern together with InternalCall means the method has no IL body. The runtime routes
        /// the call to the matching IWBGraph member on the wrapped COM object, and this pattern
        /// repeats for every member below. DispId 1 is the identifier a late-bound IDispatch caller
        /// would use for the same call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Draw();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Clear();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Reset();
        /// <summary>
        /// DispId 4 sits on the property and on both accessors, so reading issues the COM property
        /// get and assigning issues the property put under one identifier. Nothing is cached here;
        /// each read is a fresh call to the object. [param: In] on the setter marks the value as
        /// copied to the callee only.
        /// </summary>
        [DispId(4)]
        public virtual extern double ViewAngle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }
        /// <summary>
        /// WBGraphType crosses the boundary as its underlying integer. This class does no range
        /// check, so a cast integer that matches no named value is passed to the object unchanged.
        /// </summary>
        [DispId(5)]
        public virtual extern WBGraphType Type {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            set;
        }
        /// <summary>
        /// The managed string is converted to a newly allocated BSTR for the call, and the
        /// marshaler frees that copy afterwards. The COM object therefore has to copy the text if
        /// it wants to keep it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void TitleAddLine([In] [MarshalAs(UnmanagedType.BStr)] string str);
        /// <summary>
        /// This is a named indexed read exposed as an ordinary method, because C# cannot declare
        /// named properties that take parameters. Together with TitleLineCount it lets a caller
        /// walk the title lines from 0 upward. Which idx values are valid is decided by the COM
        /// object, not checked here. The returned BSTR is copied into a managed string and then
        /// freed by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_TitleLine([In] int idx);
        /// <summary>
        /// Get-only, so assigning it will not compile. The count changes through calls such as
        /// TitleAddLine and TitleClear, not by assignment.
        /// </summary>
        [DispId(8)]
        public virtual extern int TitleLineCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void TitleClear();
        [DispId(10)]
        public virtual extern Line2dSubType Line2DType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }
        /// <summary>
        /// Under default COM interop marshaling a bool crosses as a VARIANT_BOOL, so true and false
        /// map to the COM boolean values without any caller conversion. The same holds for each
        /// bool property and parameter below.
        /// </summary>
        [DispId(11)]
        public virtual extern bool PickLines {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            set;
        }
        /// <summary>
        /// EditorBrowsableState.Never hides this member from IntelliSense but does not stop calls
        /// to it. The color travels as a pointer-sized integer rather than a managed color type, so
        /// the caller must supply whatever numeric encoding the COM object expects.
        /// </summary>
        [DispId(12)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr HistogramSelectionColor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            set;
        }
        [DispId(13)]
        public virtual extern bool HistogramColorHeights {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            set;
        }
        /// <summary>
        /// ZoomPanCtrlEnable, ZoomPanCtrlRedrawWhileMove, ZoomPanCtrlOverBounds and
        /// ZoomPanCtrlPointSize are separate properties with DispIds 14 to 17. This class does not
        /// link them, so setting one leaves the others as the object holds them.
        /// </summary>
        [DispId(14)]
        public virtual extern bool ZoomPanCtrlEnable {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            set;
        }
        [DispId(15)]
        public virtual extern bool ZoomPanCtrlRedrawWhileMove {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In]
            set;
        }
        [DispId(16)]
        public virtual extern bool ZoomPanCtrlOverBounds {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: In]
            set;
        }
        [DispId(17)]
        public virtual extern int ZoomPanCtrlPointSize {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: In]
            set;
        }
        /// <summary>
        /// Sends width and height together in one call. No matching getter is declared, so the size
        /// cannot be read back through this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void SetZoomPanCtrlSize([In] int width, [In] int height);
        /// <summary>
        /// Returns the sub-object as an IDispatch pointer wrapped in a managed object. The caller
        /// must cast it to an interop interface or use late binding to reach its members. The same
        /// applies to Legend, Datasets and the other object-typed getters below.
        /// </summary>
        [DispId(19)]
        public virtual extern object ImageCaptureControl {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Like get_TitleLine, this is a parameterized getter. The WBAxisType argument selects
        /// which axes object comes back through IDispatch, and no setter is declared for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Axes([In] WBAxisType axisType);
        [DispId(21)]
        public virtual extern object Legend {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(22)]
        public virtual extern object Datasets {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(23)]
        public virtual extern int TitlePointSize {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [param: In]
            set;
        }
        [DispId(24)]
        public virtual extern int AxesLabelPointSize {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [param: In]
            set;
        }
        [DispId(25)]
        public virtual extern WBDisp2dCoordType Display2DCoordinates {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            [param: In]
            set;
        }
        [DispId(26)]
        public virtual extern bool ShowTriPlanes {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            [param: In]
            set;
        }
        [DispId(27)]
        public virtual extern bool HistogramBarSizeAutomatic {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            [param: In]
            set;
        }
        [DispId(28)]
        public virtual extern double HistogramBarSizeX {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            [param: In]
            set;
        }
        [DispId(29)]
        public virtual extern double HistogramBarSizeY {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            [param: In]
            set;
        }
        /// <summary>
        /// get_CameraLocation and set_CameraLocation share DispId 30, so they are the get and put
        /// halves of one indexed COM property, and idx selects the element. Any bounds on idx are
        /// enforced by the COM object. Changing several elements takes one call per element: read
        /// each idx, edit it, and write each back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern double get_CameraLocation([In] int idx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern void set_CameraLocation([In] int idx, [In] double val);
        /// <summary>
        /// Same get/put pairing under DispId 31, keyed by idx in the same way as the camera
        /// location.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern double get_CameraUpVector([In] int idx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern void set_CameraUpVector([In] int idx, [In] double val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern double get_CameraTarget([In] int idx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern void set_CameraTarget([In] int idx, [In] double val);
        /// <summary>
        /// Indexed pair under DispId 33. CameraZoomFactor just below is a plain scalar property
        /// with no index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern double get_CameraZoomShift([In] int idx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern void set_CameraZoomShift([In] int idx, [In] double val);
        [DispId(34)]
        public virtual extern double CameraZoomFactor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            [param: In]
            set;
        }
        /// <summary>
        /// The string is marshaled as a BSTR, width and height as ints and tryFit as a
        /// VARIANT_BOOL. WriteJpgFile and WritePngFile take the same four arguments, so callers can
        /// switch output format by changing only the method name. If the object reports a failing
        /// HRESULT, the call throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern void WriteBmpFile([In] [MarshalAs(UnmanagedType.BStr)] string str, [In] int width, [In] int height, [In] bool tryFit);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern void WriteJpgFile([In] [MarshalAs(UnmanagedType.BStr)] string str, [In] int width, [In] int height, [In] bool tryFit);
        [DispId(37)]
        public virtual extern bool Show3DAxes {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            [param: In]
            set;
        }
        /// <summary>
        /// Both accessors marshal the value as IDispatch. Reading returns a wrapper around whatever
        /// object is currently assigned, and assigning null passes a null pointer to the object.
        /// </summary>
        [DispId(38)]
        public virtual extern object DependentGraph {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(39)]
        public virtual extern bool AdjustBarGraph {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            [param: In]
            set;
        }
        [DispId(40)]
        public virtual extern bool NotifyZoom {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            [param: In]
            set;
        }
        [DispId(41)]
        public virtual extern bool EnableLogoBitmap2D {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            [param: In]
            set;
        }
        [DispId(42)]
        public virtual extern bool WholeNumbersOnX {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            [param: In]
            set;
        }
        /// <summary>
        /// Writes one double against the setting chosen by the WBSetupInfo key. No reader is
        /// declared, so a value sent here cannot be queried back through this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        public virtual extern void SetupInfo([In] WBSetupInfo idx, [In] double _value);
        /// <summary>
        /// This property is separate from ZoomPanCtrlEnable. The two use different DispIds, 45 and
        /// 14, and so address different members of the object.
        /// </summary>
        [DispId(45)]
        public virtual extern bool ZoomPanEnable {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            [param: In]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        public virtual extern void WritePngFile([In] [MarshalAs(UnmanagedType.BStr)] string str, [In] int width, [In] int height, [In] bool tryFit);
        [DispId(47)]
        public virtual extern bool NotifyRightClick {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(47)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(47)]
            [param: In]
            set;
        }
        /// <summary>
        /// Hidden from IntelliSense but still callable. x, y, z and size travel as doubles, type as
        /// its enum integer, and label as a BSTR freed after the call. AnnotationsCount and
        /// AnnotationsClear below read and reset the object's annotation state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void AnnotationsAdd([In] double x, [In] double y, [In] double z, [In] WBAnnotationType type, [In] double size, [In] [MarshalAs(UnmanagedType.BStr)] string label);
        [DispId(49)]
        public virtual extern int AnnotationsCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        public virtual extern void AnnotationsClear();
        [DispId(51)]
        public virtual extern Line2DCrossHair Line2DCrossHairType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            [param: In]
            set;
        }
        [DispId(52)]
        public virtual extern bool FloatingDatasetNames {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            [param: In]
            set;
        }
        /// <summary>
        /// The index and name forms of the active surface are separate properties with their own
        /// DispIds, 53 and 54. This class does not keep them in step, so any link between them is
        /// maintained by the COM object.
        /// </summary>
        [DispId(53)]
        public virtual extern int Activate3DSurfaceIndex {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [param: In]
            set;
        }
        /// <summary>
        /// The getter copies the returned BSTR into a managed string, and the setter sends a
        /// temporary BSTR that is freed after the call.
        /// </summary>
        [DispId(54)]
        public virtual extern string Activate3DSurfaceName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(55)]
        public virtual extern bool BandedContours {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            [param: In]
            set;
        }
        [DispId(56)]
        public virtual extern bool HistogramDiscreteAxes {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            [param: In]
            set;
        }
        [DispId(57)]
        public virtual extern bool FlipTriPlanes {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(57)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(57)]
            [param: In]
            set;
        }
        [DispId(58)]
        public virtual extern bool TriadVisible {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            [param: In]
            set;
        }
        [DispId(59)]
        public virtual extern bool DataPointsVisible {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [param: In]
            set;
        }
        [DispId(60)]
        public virtual extern bool DiscreteSheetsVisible {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            [param: In]
            set;
        }
        /// <summary>
        /// BandsCount is a plain int property. Nothing here ties it to BandedContours, so each is
        /// set independently.
        /// </summary>
        [DispId(61)]
        public virtual extern int BandsCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            [param: In]
            set;
        }
        /// <summary>
        /// Sends the file name as a BSTR and an int level in one call. The effect of a given level
        /// is defined by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        public virtual extern void WriteInfo([In] [MarshalAs(UnmanagedType.BStr)] string filename, [In] int level);
        [DispId(63)]
        public virtual extern bool ShowValuesOnBarPie {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            [param: In]
            set;
        }
        [DispId(64)]
        public virtual extern object Radar {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// DispId -501 is the standard OLE DISPID_BACKCOLOR, so hosts that set stock properties by
        /// identifier reach this member. The value is typed as IntPtr rather than an integer color
        /// type, and the member is hidden from IntelliSense.
        /// </summary>
        [DispId(-501)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr BackColor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(-501)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(-501)]
            [param: In]
            set;
        }
        /// <summary>
        /// DispId -512 is the standard OLE DISPID_FONT. The getter returns the font as an IDispatch
        /// wrapper, and the setter passes one the same way.
        /// </summary>
        [DispId(-512)]
        public virtual extern object Font {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(-512)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(-512)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// Takes a font object marshaled as IDispatch, like the Font setter, but no DispId
        /// attribute is declared on it here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Let_Font([In] [MarshalAs(UnmanagedType.IDispatch)] object pFont);
        /// <summary>
        /// Returns a raw bitmap handle as IntPtr. This class neither wraps nor releases the handle,
        /// so ownership is as the COM object defines it.
        /// </summary>
        [DispId(65)]
        public virtual extern IntPtr HBITMAP {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            get;
        }
        /// <summary>
        /// Returns a window handle as a raw IntPtr that can be passed to Win32 calls. Like HBITMAP
        /// it is get-only and not wrapped here.
        /// </summary>
        [DispId(66)]
        public virtual extern IntPtr HWND {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(66)]
            get;
        }
        /// <summary>
        /// Set-only, so reading DrawMode does not compile. Callers that need the current mode must
        /// keep track of what they assigned.
        /// </summary>
        [DispId(67)]
        public virtual extern int DrawMode {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(67)]
            [param: In]
            set;
        }
        [DispId(68)]
        public virtual extern double ScatterSize {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            [param: In]
            set;
        }
        [DispId(69)]
        public virtual extern double ScatterHitFactor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            [param: In]
            set;
        }
        [DispId(70)]
        public virtual extern object Diagram {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(71)]
        public virtual extern bool Sort2DData {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(71)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(71)]
            [param: In]
            set;
        }
        [DispId(72)]
        public virtual extern object TransformValuesItf {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(72)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(72)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(73)]
        public virtual extern bool Editable {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(73)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(73)]
            [param: In]
            set;
        }
        /// <summary>
        /// Both values come back through out parameters in a single call. SetEditSnapGrid below
        /// sends the same pair in the opposite direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(74)]
        public virtual extern void GetEditSnapGrid(out double sizeX, out double sizeY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(75)]
        public virtual extern void SetEditSnapGrid([In] double sizeX, [In] double sizeY);
        [DispId(77)]
        public virtual extern object Sequencer {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(77)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Returns an object through IDispatch. The caller holds the wrapper until it is collected
        /// or released.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(78)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object CreateAttribute();
        /// <summary>
        /// Marshaled as IUnknown rather than IDispatch in both directions. The caller receives the
        /// object's base COM interface and must cast it to a known interop interface to use it.
        /// </summary>
        [DispId(79)]
        public virtual extern object Stream {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(79)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(79)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        /// <summary>
        /// Despite the set_ prefix, this is a method with two int arguments and no getter, so x and
        /// y go to the object in one call. set_Size has the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(80)]
        public virtual extern void set_Position([In] int x, [In] int y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(81)]
        public virtual extern void set_Size([In] int x, [In] int y);
        /// <summary>
        /// Set-only integer; it cannot be read back through this class.
        /// </summary>
        [DispId(82)]
        public virtual extern int Hosted {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(82)]
            [param: In]
            set;
        }
        [DispId(83)]
        public virtual extern bool Visible {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(83)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(83)]
            [param: In]
            set;
        }
        [DispId(84)]
        public virtual extern bool ShowOnlyPointsPosition {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(84)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(84)]
            [param: In]
            set;
        }
        [DispId(85)]
        public virtual extern object Markers {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(85)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Takes a zoom option, an axes option and two points, (x1, y1) and (x2, y2), as doubles.
        /// All six arguments are passed by value, so nothing comes back through them. IsZoomed
        /// reads the resulting state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(86)]
        public virtual extern void DoZoom([In] WBGZoomOptions opt, WBGZoomAxesOptions axis, [In] double x1, [In] double y1, [In] double x2, [In] double y2);
        [DispId(87)]
        public virtual extern bool IsSkipOverlappingLabels2D {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(87)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(87)]
            [param: In]
            set;
        }
        [DispId(88)]
        public virtual extern bool RefinedAxesNumbers {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(88)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(88)]
            [param: In]
            set;
        }
        [DispId(89)]
        public virtual extern bool ForceDrawEmpty {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(89)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(89)]
            [param: In]
            set;
        }
        [DispId(90)]
        public virtual extern bool PadFull2DLineGraph {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(90)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(90)]
            [param: In]
            set;
        }
        /// <summary>
        /// set_PadFull2DLineGraphSize and get_PadFull2DLineGraphSize share DispId 91 and form one
        /// indexed double property keyed by optionPSize. The bool PadFull2DLineGraph above is a
        /// separate property under DispId 90.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(91)]
        public virtual extern void set_PadFull2DLineGraphSize([In] int optionPSize, [In] double sizePadFull);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(91)]
        public virtual extern double get_PadFull2DLineGraphSize([In] int optionPSize);
        /// <summary>
        /// Declared as a method, not a property, so it is invoked as a dispatch method call and
        /// cannot be assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(92)]
        public virtual extern bool IsZoomed();
        /// <summary>
        /// EnableDrawing, EnableInput and SkipRedrawComputations are independent bool properties
        /// with their own DispIds. This class sets no default for them and reads each one from the
        /// object on every access.
        /// </summary>
        [DispId(93)]
        public virtual extern bool EnableDrawing {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(93)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(93)]
            [param: In]
            set;
        }
        [DispId(94)]
        public virtual extern bool EnableInput {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(94)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(94)]
            [param: In]
            set;
        }
        [DispId(95)]
        public virtual extern bool SkipRedrawComputations {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(95)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(95)]
            [param: In]
            set;
        }
        [DispId(96)]
        public virtual extern int MouseZoomSensitivity {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(96)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(96)]
            [param: In]
            set;
        }
        [DispId(97)]
        public virtual extern object BeamSection {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(97)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Follows the same IDispatch return pattern as CreateAttribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(98)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object CreateNumList();
        [DispId(99)]
        public virtual extern bool Highlight2dBarsOnSelect {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(99)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(99)]
            [param: In]
            set;
        }
        /// <summary>
        /// Bar2DGetSelectionCount, Bar2DGetSelectionDatasets and Bar2DGetSelectionDatapoints are
        /// separate get-only reads. Reading all three takes three calls, and nothing here holds the
        /// selection fixed between them.
        /// </summary>
        [DispId(100)]
        public virtual extern int Bar2DGetSelectionCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            get;
        }
        [DispId(101)]
        public virtual extern object Bar2DGetSelectionDatasets {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(102)]
        public virtual extern object Bar2DGetSelectionDatapoints {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(103)]
        public virtual extern object ParallelCoord {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(104)]
        public virtual extern object MultiAxis {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Sends four bounds by value in one call. This class does not check that xMin is at most
        /// xMax or that yMin is at most yMax, so that ordering is left to the caller and the
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        public virtual extern void SetEditDataLimits([In] double xMin, [In] double xMax, [In] double yMin, [In] double yMax);
        [DispId(106)]
        public virtual extern bool UseScrollBarsOn2DLineGraph {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(106)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(106)]
            [param: In]
            set;
        }
        /// <summary>
        /// Passes a dataset index, a point index and three doubles in one call. The indexes are not
        /// range-checked in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        public virtual extern void ChangeValuesOn2dChart([In] int idxDataset, [In] int idxData, [In] double x, [In] double y, [In] double val);
        [DispId(108)]
        public virtual extern bool AutomaticLimitsUseVisibility {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(108)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(108)]
            [param: In]
            set;
        }
        /// <summary>
        /// The array is marshaled as a C-style array of four doubles. With [In] and [Out], the
        /// callee's writes are visible in the caller's array after the call, so pass an array of
        /// length 4, for example new double[4].
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        public virtual extern void GetDataRect([In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 4)] double[] pRect);
        /// <summary>
        /// Returns a single double through an out parameter rather than as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        public virtual extern void GetTopLegendHeight(out double pTopLegendHeight);
        [DispId(111)]
        public virtual extern bool UseContinueYAdjustment {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(111)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(111)]
            [param: In]
            set;
        }
        /// <summary>
        /// vntTag is marshaled as a VARIANT, so boxed numbers, strings and bools map to their
        /// VARIANT forms, and null becomes an empty VARIANT. get_PropertyValue shares DispId 112
        /// and reads the value back as a boxed object for the same valueType key.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        public virtual extern void set_PropertyValue([In] WBGUPropertyValueType valueType, [MarshalAs(UnmanagedType.Struct)] object vntTag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_PropertyValue([In] WBGUPropertyValueType valueType);
        /// <summary>
        /// OnMouseEnter and the other On getters that follow are get-only and return an IDispatch
        /// wrapper. The class subscribes to nothing itself, so each returned object has to be used
        /// through its own interface.
        /// </summary>
        [DispId(113)]
        public virtual extern object OnMouseEnter {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(113)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(114)]
        public virtual extern object OnMouseLeave {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(114)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(115)]
        public virtual extern object OnRightClick {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(115)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(116)]
        public virtual extern object OnButtonUp {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(116)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(117)]
        public virtual extern object OnSelect {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(117)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(118)]
        public virtual extern object OnSelect2 {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(118)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(119)]
        public virtual extern object OnClick {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(119)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(120)]
        public virtual extern object OnClick2 {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(120)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(121)]
        public virtual extern object OnDataChanged {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(121)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(122)]
        public virtual extern object OnChangePositionData {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(122)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(123)]
        public virtual extern object OnBarSelectionChange {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(123)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(124)]
        public virtual extern object OnKeyDown {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(124)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(125)]
        public virtual extern object OnZoomDone {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(125)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(126)]
        public virtual extern object OnDiagramRightClickBlock {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(126)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(127)]
        public virtual extern object OnDiagramLeftClickBlock {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(127)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(128)]
        public virtual extern object OnDiagramRightClick {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(128)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(129)]
        public virtual extern object OnDiagramLeftClick {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(129)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(130)]
        public virtual extern object OnDiagramDblClick {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(130)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(131)]
        public virtual extern object OnDiagramDblClickBlock {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(131)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(132)]
        public virtual extern object OnResize {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(132)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(133)]
        public virtual extern object OnNeedTransform {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(133)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(134)]
        public virtual extern object OnMarkerEvent {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(134)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(135)]
        public virtual extern object OnParallelCoordEvent {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(135)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(136)]
        public virtual extern object OnDiagramChangeSelection {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(136)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(137)]
        public virtual extern object OnFrameAnimChangePosition {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(137)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Set-only bool, so its value cannot be read back here.
        /// </summary>
        [DispId(138)]
        public virtual extern bool DisableYAxisOnBarSelect {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(138)]
            [param: In]
            set;
        }
        [DispId(139)]
        public virtual extern bool Adjust2DBarWidth {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(139)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(139)]
            [param: In]
            set;
        }
        /// <summary>
        /// pClientRect is [In] only, so changes the callee makes to it are not guaranteed to reach
        /// the caller. pRect is [In] and [Out] and receives the result. Both arrays should hold
        /// four doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(201)]
        public virtual extern void CalDataRect([In] [MarshalAs(UnmanagedType.LPArray, SizeConst = 4)] double[] pClientRect, [In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 4)] double[] pRect);
        [DispId(202)]
        public virtual extern bool Use2DLineGraphAtrr {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(202)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(202)]
            [param: In]
            set;
        }
        /// <summary>
        /// set_UsePaddingAround and get_UsePaddingAround share DispId 203 and form an indexed bool
        /// property keyed by WBGUMarginType, with one flag per margin value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(203)]
        public virtual extern void set_UsePaddingAround([In] WBGUMarginType margType, [In] bool bFlag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(203)]
        public virtual extern bool get_UsePaddingAround([In] WBGUMarginType margType);
        [DispId(204)]
        public virtual extern bool HasDataMulti {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(204)]
            get;
        }
        /// <summary>
        /// Sends one string as a BSTR along with the dataset index iDatasetIdx. The index is not
        /// checked here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(205)]
        public virtual extern void AddAuxillaryString([In] int iDatasetIdx, [In] [MarshalAs(UnmanagedType.BStr)] string bsAuxStr);
        /// <summary>
        /// The optional argument defaults to -1, so a call with no argument sends -1 to the object.
        /// What -1 selects is defined by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(206)]
        public virtual extern void ClearAuxillaryStrings([In] int iDatasetIdx = -1);
        [DispId(207)]
        public virtual extern object OnWaterfallAddLabel {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(207)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(208)]
        public virtual extern bool ProbeWaterfallEnabled {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(208)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(208)]
            [param: In]
            set;
        }
        [DispId(209)]
        public virtual extern bool DeleteProbesWaterfallEnabled {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(209)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(209)]
            [param: In]
            set;
        }
        /// <summary>
        /// Sends one double against the bound chosen by the WBGUWaterfallBoundType value.
        /// ClearWaterfallCustomizedBandFlag below takes the same enum, so the two calls pair by
        /// bound type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(210)]
        public virtual extern void SetWaterfallCustomizedBand([In] WBGUWaterfallBoundType type, [In] double _value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(211)]
        public virtual extern void ClearWaterfallCustomizedBandFlag(WBGUWaterfallBoundType type);
        [DispId(212)]
        public virtual extern object OnWaterfallChangeCustomizedBands {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(212)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Get-only object reached through IDispatch, like the other sub-object getters.
        /// </summary>
        [DispId(213)]
        public virtual extern object WB3DModel {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(213)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Same get-only IDispatch pattern as the other On getters.
        /// </summary>
        [DispId(2147)]
        public virtual extern object OnStrideSelectItem {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2147)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
}
