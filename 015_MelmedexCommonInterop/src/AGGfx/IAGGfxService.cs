/*
 * Declares a managed COM interface to a native graphics service, covering view orientation,
 * redraw, camera, cursor, labels, slicing and mouse input. The runtime turns every call into a
 * call through the native object's vtable, with arguments marshalled as the attributes say:
 * strings as BSTR, objects as IUnknown or IDispatch pointers, enums as 32-bit integers. The enums
 * declared beside it reach the native side as plain numbers. Collaborating objects are handed in
 * as IUnknown pointers through the Set* methods and Attach.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AGGfx
{
	/// <summary>
	/// The GUID is the interface identifier the runtime asks the native object for when a COM
	/// object is cast to this interface; if it differs from the native one, the cast fails.
	/// </summary>
	[Guid("2b358147-145d-43e8-97bc-72ef3a946da3")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAGGfxService
	{
		/// <summary>
		/// InternalCall members have no managed body; the runtime callable wrapper supplies it.
		/// PreserveSig is not set, so a failing HRESULT from the native side is thrown as an
		/// exception rather than returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void OnInit([In][MarshalAs(UnmanagedType.BStr)] string bsRegPath);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void OnTerm();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void SetFrontView();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void SetBackView();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void SetTopView();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void SetBottomView();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void SetRightView();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void SetLeftView();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		void SetIsoView();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		void FitView();

		/// <summary>
		/// Declared as an ordinary method, not a property, despite its get_ prefix. It returns a
		/// bare IUnknown that the caller must cast to whatever interface it needs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object get_Stream3d();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object GetGStream();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object GetGStream3D();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		void Delete();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		void Redraw([In] uint redrawRequests);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		void Refresh();

		/// <summary>
		/// The int returned is the native out/retval value; the HRESULT itself is checked
		/// separately by the runtime.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		[return: MarshalAs(UnmanagedType.I4)]
		int SetGraphics([In][MarshalAs(UnmanagedType.IUnknown)] object pGraphics);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		void SetSelectionManager([In][MarshalAs(UnmanagedType.IUnknown)] object pSelectMgr, [In][MarshalAs(UnmanagedType.IUnknown)] object modelerCom);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		void SetSketcher([In][MarshalAs(UnmanagedType.IUnknown)] object pSketcher);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		void SetWBPrefMgr([In][MarshalAs(UnmanagedType.IUnknown)] object pPrefMgr);

		/// <summary>
		/// Each accessor takes its own vtable slot, getter before setter, both under DispId 26. The
		/// enum travels as I4, so an integer cast to AGMBrowserMode outside 1 to 3 passes through
		/// unchecked.
		/// </summary>
		[DispId(26)]
		AGMBrowserMode BrowserMode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(26)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(26)]
			[param: In]
			set;
		}

		[DispId(27)]
		PickMode PickMode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(27)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(27)]
			[param: In]
			set;
		}

		/// <summary>
		/// The setter and PutDragMode at DispId 51 both take a DragMode but are separate native
		/// entry points. Because the values are single bits, eZoom | eRotate is 6, which matches no
		/// named member yet still marshals as 6.
		/// </summary>
		[DispId(28)]
		DragMode DragMode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(28)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(28)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		void Attach([In][MarshalAs(UnmanagedType.IUnknown)] object pGfxWindow);

		/// <summary>
		/// Read-only: there is no setter slot, and the result is a raw IUnknown for the caller to
		/// cast.
		/// </summary>
		[DispId(30)]
		object Camera
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(30)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		void CreateTriad();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		void TogglePointRotation([In][MarshalAs(UnmanagedType.I4)] int flag);

		/// <summary>
		/// Write-only, like BackStyle, BackColor2 and DynamicViewing. Nothing here can read the
		/// value back, so a caller that needs the current value has to keep its own copy.
		/// </summary>
		[DispId(33)]
		int BackColor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(33)]
			[param: In]
			set;
		}

		[DispId(34)]
		int BackStyle
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(34)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(35)]
		void SetTriadVisibility([In][MarshalAs(UnmanagedType.I4)] int vis);

		[DispId(36)]
		int StreamMode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(36)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(36)]
			[param: In]
			set;
		}

		[DispId(37)]
		int MemStreamHeight
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(37)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(37)]
			[param: In]
			set;
		}

		[DispId(38)]
		int MemStreamWidth
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(38)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(38)]
			[param: In]
			set;
		}

		[DispId(39)]
		object ImageCaptureControl
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(39)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(40)]
		int Cursor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(40)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(40)]
			[param: In]
			set;
		}

		/// <summary>
		/// Shares its three-double shape with SetRotationCenter, yet the two have distinct DispIds
		/// (41 and 42) and slots, so each reaches its own native function.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(41)]
		void setRotationalCenter([In] double x, [In] double y, [In] double z);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(42)]
		void SetRotationCenter([In] double xloc, [In] double yloc, [In] double zloc);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(43)]
		void SetPlaneView();

		[DispId(44)]
		int BackColor2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(44)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(45)]
		void SetCursor();

		/// <summary>
		/// EditorBrowsable(Never) hides Save and Load only from editor completion. They stay
		/// callable and keep their slots, so removing them would shift the members after them.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(46)]
		void Save();

		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(47)]
		void Load([In] int oldUnix, [In] int DBversion);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(48)]
		void SetDimension();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(49)]
		void Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(50)]
		void ResetSelectionEventHandler();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(51)]
		void PutDragMode([In] DragMode newVal);

		[DispId(52)]
		int DynamicViewing
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(52)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(53)]
		void SketchOriginCursor();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(54)]
		void ResetSketchCursor();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(55)]
		void InsertLabel([In] int lID, [In] double x, [In] double y, [In] double z, [In][MarshalAs(UnmanagedType.BStr)] string bsText, [In] int lClr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(56)]
		void ClearLabels();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(57)]
		void SaveCamera();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(58)]
		void ResetCamera();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(59)]
		void SetHeader([In][MarshalAs(UnmanagedType.BStr)] string bsHeader);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(60)]
		void ZoomToSelect();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(61)]
		void BackupView();

		/// <summary>
		/// All five unit texts are marshalled as BSTRs. A caller that leaves out unitType sends -1,
		/// the C# default baked in at the call site.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(62)]
		void SetUnitStrings([In][MarshalAs(UnmanagedType.BStr)] string length, [In][MarshalAs(UnmanagedType.BStr)] string area, [In][MarshalAs(UnmanagedType.BStr)] string volume, [In][MarshalAs(UnmanagedType.BStr)] string angle, [In][MarshalAs(UnmanagedType.BStr)] string fourth, [In][MarshalAs(UnmanagedType.I4)] int unitType = -1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(63)]
		void SetRulerVisibility([In] int vis);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(64)]
		void GUIStartup([In][MarshalAs(UnmanagedType.I4)] int startup);

		/// <summary>
		/// The coordinates are 16-bit. An int cast with (short) outside -32768 to 32767 wraps in
		/// unchecked code, so 40000 arrives as -25536. MouseButtonUp has the same limit.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(65)]
		void MouseButtonDown([In] int whichButton, [In] short x, [In] short y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(66)]
		void MouseButtonUp([In] int whichButton, [In] short x, [In] short y);

		/// <summary>
		/// Each array is passed as a pointer to its first element, and SizeConst declares three
		/// elements. Pass arrays of exactly three doubles.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(67)]
		void DrawVector([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] origin, [In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] vec);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(68)]
		int IsButtonDown([In][MarshalAs(UnmanagedType.I4)] int whichButton);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(69)]
		void setFacetRegenFlag([In] int flag);

		[DispId(70)]
		object MagnifyViewPort
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(70)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(71)]
		void SetNearestIso([In][MarshalAs(UnmanagedType.I4)] int iview);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(72)]
		[return: MarshalAs(UnmanagedType.I4)]
		int IsAnimation();

		[DispId(73)]
		int Toggle
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(73)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(73)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(74)]
		void toggleWindowClick();

		[DispId(75)]
		int BodyDisplayMode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(75)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(75)]
			[param: In]
			set;
		}

		/// <summary>
		/// get_Info and set_Info share DispId 76 as the get and put halves of one indexed value,
		/// but each is declared as a method with its own slot. The key travels as an unsigned
		/// 32-bit number, so enumAGMShowCappingSlices goes across as 24.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(76)]
		[return: MarshalAs(UnmanagedType.I4)]
		int get_Info([In][MarshalAs(UnmanagedType.U4)] AGMGraphicsInfoType type);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(76)]
		void set_Info([In][MarshalAs(UnmanagedType.U4)] AGMGraphicsInfoType type, [In][MarshalAs(UnmanagedType.I4)] int pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(77)]
		void pvSetTrueModelBoundingBox();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(78)]
		void SetMemoryError([In] int flag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(79)]
		void SetDMGUIMgr([In][MarshalAs(UnmanagedType.IUnknown)] object pDMGUIMgr);

		/// <summary>
		/// The bbox array is passed as a pointer, with SizeConst declaring six doubles.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(80)]
		void ZoomToBoundingBox([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 6)] double[] bbox);

		/// <summary>
		/// The name argument is passed by address as a pointer to a single signed byte, and the
		/// result is marshalled as the IAGMGE_DisplayDebugData interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(81)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAGMGE_DisplayDebugData get_DisplayDebugData([In] ref sbyte debugDataName);

		/// <summary>
		/// Returns a tracker object that DestroyRedrawTracker accepts back through the same
		/// interface type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(82)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAGRedrawTracker CreateRedrawTracker();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(83)]
		void DestroyRedrawTracker([In][MarshalAs(UnmanagedType.Interface)] IAGRedrawTracker redrawTracker);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(84)]
		void ClearDepthRectangles();

		[DispId(85)]
		int TriadVisFromRegistry
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(85)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
		}

		[DispId(86)]
		int RulerVisFromRegistry
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(86)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
		}

		/// <summary>
		/// Only the radius is required. A caller that leaves out the other arguments sends 0 for
		/// the flag and 0.0 for the inner radius, as the DefaultParameterValue attributes say.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(87)]
		void SetParametersForPreviewCircle([In] double CursorContourRadius, [In][Optional][DefaultParameterValue(0)] int EnableContourOverMouseCursor, [In][Optional][DefaultParameterValue(0.0)] double cursorInnerContourRadius);

		/// <summary>
		/// Takes six separate scalars, x0 through z1, so no array marshalling is involved, unlike
		/// ZoomToBoundingBox.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(88)]
		void ZoomToBoundingBoxC([In] double x0, [In] double y0, [In] double z0, [In] double x1, [In] double y1, [In] double z1);

		/// <summary>
		/// labelsArray is a ref BSTR with no [In], so it is marshalled both ways and may hold a
		/// different string after the call. colorArray is passed by address as an unsigned 32-bit
		/// value, and numObjects is a plain count.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(89)]
		void RegenColorLegend([In] int numObjects, [MarshalAs(UnmanagedType.BStr)] ref string labelsArray, [In] ref uint colorArray);

		[DispId(90)]
		int AeroMode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(90)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
		}

		/// <summary>
		/// SliceTool and SliceToolItf at DispId 94 are separate read-only getters that both return
		/// IDispatch objects.
		/// </summary>
		[DispId(91)]
		object SliceTool
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(91)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(92)]
		int EnableActiveSlices
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(92)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(92)]
			[param: In]
			set;
		}

		[DispId(93)]
		int SectionPlaneWindowVisibility
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(93)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(93)]
			[param: In]
			set;
		}

		[DispId(94)]
		object SliceToolItf
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(94)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// The last slot in the vtable. Members added after it leave every existing slot where it
		/// is.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(95)]
		void ResetCappingSurfaces();
	}
}
