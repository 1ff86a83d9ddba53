/*
 * Wraps a native COM selection object so managed code can create it with new and call it like a
 * normal class. Every member is an extern stub that the runtime forwards to the native object, so
 * no fields, logic or checks live on the managed side. The members fall into a few groups:
 * hit-testing and picking calls that take screen coordinates, read/write state properties, count
 * queries paired with indexed getters, and calls that remove or reorder selection records. Values
 * cross the boundary through interop marshaling. In-values are copied in, and out-values and
 * fixed-size double arrays are copied back. Returned interface pointers become typed wrapper
 * objects, and a few bulk queries hand back raw IntPtr blocks.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AGObjects
{
	/// <summary>
	/// ClassInterfaceType.None stops the runtime from generating a class interface, so COM sees
	/// only the IAGSelect members. ComImport with FCanCreate lets new construct the object by
	/// asking COM for the class whose identifier is in the Guid attribute. If that class is not
	/// registered, construction throws a COMException instead of returning an object.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("20449dbf-5e6e-4794-b662-39718dd43997")]
	[ComImport]
	public class _ansSelectionClass : IAGSelect
	{
		/// <summary>
		/// The getter and setter share DispId 1 because COM dispatch names a property by one id and
		/// tells get from put by the invoke kind.
		/// </summary>
		[DispId(1)]
		public virtual extern int SelectSetDirty
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			// param: In marks the implicit value parameter as input only, so the int is copied to
			// the native object and nothing is copied back.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			set;
		}

		[DispId(2)]
		public virtual extern int TransientSetDirty
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			set;
		}

		[DispId(3)]
		public virtual extern int TransientSetFrozen
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			set;
		}

		/// <summary>
		/// Only a getter is declared, so assigning this property does not compile. Each read goes
		/// to the native object, because the wrapper keeps no cached copy.
		/// </summary>
		[DispId(4)]
		public virtual extern int NumTransientSelections
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
		}

		/// <summary>
		/// PickMode is an enum from the AGGfx interop namespace and crosses the boundary as its
		/// underlying integer, so values outside its declared members still pass through unchecked.
		/// </summary>
		[DispId(5)]
		public virtual extern Melmedex.Common.Interop.AGGfx.PickMode PickMode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[param: In]
			set;
		}

		/// <summary>
		/// EditorBrowsable(Never) hides this from IntelliSense but it stays callable. bsTip comes
		/// back as a BStr that the marshaler converts to a managed string. accumulate and bRedraw
		/// are 32-bit ints rather than bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void HitDetect([In] int x, [In] int y, [MarshalAs(UnmanagedType.BStr)] out string bsTip, [In] int accumulate, out int bRedraw);

		/// <summary>
		/// lFlags is passed through unvalidated, and nSelected is written by the native side before
		/// the call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern void Pick([In] int lFlags, out int nSelected);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern void ClearTransientSet();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern void ClearSelection();

		/// <summary>
		/// pCursor is returned as a plain int, so any conversion to a cursor object is up to the
		/// caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern void GetCursor(out int pCursor);

		/// <summary>
		/// Because the parameter is an object marshaled as IUnknown, any COM-visible object
		/// compiles here. A mismatch with what the native side expects shows up only at run time.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern void SetGStream3d([In][MarshalAs(UnmanagedType.IUnknown)] object pGStream);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void DrawTransientSet();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void DrawSelectSet();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern void SetBrowser([In][MarshalAs(UnmanagedType.IUnknown)] object pBrowser);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		public virtual extern void ResetDrawable();

		/// <summary>
		/// All four sizes are plain ints copied in. The wrapper does not check them for zero or
		/// negative values.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		public virtual extern void SetWindowSize([In] int width, [In] int height, [In] int iHorzRes, [In] int iVertRes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		public virtual extern void ViewOrientationChanged();

		/// <summary>
		/// pPoint is a single out float, so only one 32-bit value is copied back for the x, y
		/// position passed in.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		public virtual extern void HitPoint([In] int x, [In] int y, out float pPoint);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		public virtual extern void DeleteSelection();

		/// <summary>
		/// Returns its value directly. ansGetCurrentTransientType below hands back an int through
		/// an out parameter instead.
		/// </summary>
		[DispId(21)]
		public virtual extern int CurrentTransientType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(21)]
			get;
		}

		/// <summary>
		/// SizeConst = 3 marshals hcoord as a native array of exactly three doubles, so callers
		/// pass a three-element array. topo goes across as an IUnknown pointer, and selInfo is
		/// passed by value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		public virtual extern void SetMultiPickSelection([In][MarshalAs(UnmanagedType.IUnknown)] object topo, [In] int icntrl, [In] Melmedex.Common.Interop.agmTypes.ansSelectionInfo selInfo, [In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] hcoord, [In] ref int isel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		public virtual extern void SetMultiPickTransientSelection([In][MarshalAs(UnmanagedType.IUnknown)] object topo, [In] Melmedex.Common.Interop.agmTypes.ansSelectionInfo selInfo);

		/// <summary>
		/// Returns the count directly, while most size queries further down write theirs through an
		/// out int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		public virtual extern int getSelListSize();

		/// <summary>
		/// Because hcoord is marked Out and passed by value, the caller must allocate a
		/// three-element array before the call. The marshaler then copies three doubles back into
		/// it. The first out parameter arrives as an IUnknown wrapped in an object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		public virtual extern void GetTransientListIndex([In] int index, [MarshalAs(UnmanagedType.IUnknown)] out object _BIDL_NAME_0000, out Melmedex.Common.Interop.agmTypes.ansSelectionInfo selInfo, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] hcoord);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		public virtual extern void Is2DSingleFilter(out int result);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		public virtual extern void getBodyListSize(out int size);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		public virtual extern void IsSameBody([In][MarshalAs(UnmanagedType.IUnknown)] object item1, [In][MarshalAs(UnmanagedType.IUnknown)] object item2, out int bodytest);

		/// <summary>
		/// Hidden from IntelliSense like the draw calls. The item is handed over as an IUnknown
		/// pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void getBodyColor([In][MarshalAs(UnmanagedType.IUnknown)] object item);

		/// <summary>
		/// keyCode and shift are 16-bit shorts, so wider key values must be narrowed before the
		/// call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		public virtual extern void OnKeyUp([In] short keyCode, [In] short shift);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		public virtual extern void OnMouseButtonDown();

		/// <summary>
		/// These ints carry no In attribute, but by-value ints are copied in only, so they behave
		/// like the In parameters elsewhere.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		public virtual extern void HitDetectBox(int lFlags, int minx, int miny, int maxx, int maxy);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(33)]
		public virtual extern void getCurrentTransientIndex(out int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(34)]
		public virtual extern void ansGetCurrentTransientType(out int flag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(35)]
		public virtual extern void CopyTransientSelections();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(36)]
		public virtual extern void ClearCopyTransientSet();

		/// <summary>
		/// Four separate out doubles receive the box limits. Nothing is returned through the method
		/// result.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(37)]
		public virtual extern void SelectionBoundingBox(out double minx, out double miny, out double maxx, out double maxy);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(38)]
		public virtual extern void GetSelectListIndex([In] int index, [MarshalAs(UnmanagedType.IUnknown)] out object item);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(39)]
		public virtual extern void IsSketching(out int flag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(40)]
		public virtual extern void ansClearSelectionSet();

		/// <summary>
		/// level is passed by reference both ways: the native side reads the caller's value and may
		/// overwrite it in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(41)]
		public virtual extern void GetMinZoomLevel([In][Out] ref double level);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(42)]
		public virtual extern void removeSelectionRecord([In] int i);

		/// <summary>
		/// Both bounds are passed by value as ansTopoType values.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(43)]
		public virtual extern void removeSelectionRecordsOutsideRange([In] Melmedex.Common.Interop.agmTypes.ansTopoType _BIDL_NAME_0000, [In] Melmedex.Common.Interop.agmTypes.ansTopoType _BIDL_NAME_0001);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(44)]
		public virtual extern void removeFirst1DSelRecord();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(45)]
		public virtual extern void removeFirst2DSelRecord();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(46)]
		public virtual extern void removeFirstSketchSelRecord();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(47)]
		public virtual extern void removeFirstFaceSelRecord();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(48)]
		public virtual extern void removeAll1DSelRecord();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(49)]
		public virtual extern void removeAll2DSelRecord();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(50)]
		public virtual extern void removeAllSketchSelRecord();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(51)]
		public virtual extern void removeAllFaceSelRecord();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(52)]
		public virtual extern void removeAllBodySelRecord();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(53)]
		public virtual extern void ClearPostSelectionRecord();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(54)]
		public virtual extern void getPostSelectionRecordListSize(out int _BIDL_NAME_0000);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(55)]
		public virtual extern void ansExchangeSelectionRecord([In] int index1, [In] int index2);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(56)]
		public virtual extern void ansReverseSelectionRecordOrder();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(57)]
		public virtual extern void getValidSelectionListSize(out int _BIDL_NAME_0000);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(58)]
		public virtual extern void getCurveSelectionListSize(out int _BIDL_NAME_0000);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(59)]
		public virtual extern void getDimenSelListSize(out int _BIDL_NAME_0000);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(60)]
		public virtual extern void get0DSelListSize(out int _BIDL_NAME_0000);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(61)]
		public virtual extern void get1DSelListSize(out int _BIDL_NAME_0000);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(62)]
		public virtual extern void get2DSelListSize(out int _BIDL_NAME_0000);

		/// <summary>
		/// The getSelectionRecord methods that follow each take a record index. Reading one record
		/// fully means calling several of them with the same index, and nothing is cached between
		/// those calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(63)]
		public virtual extern void getSelectionRecordTopo([In] int index, [MarshalAs(UnmanagedType.IUnknown)] out object ppRecord);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(64)]
		public virtual extern void getSelectionRecordTopoType([In] int index, out Melmedex.Common.Interop.agmTypes.ansTopoType type);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(65)]
		public virtual extern void getSelectionRecordInfo([In] int index, out Melmedex.Common.Interop.agmTypes.ansSelectionInfo selInfo);

		/// <summary>
		/// Three out doubles carry the coordinates, unlike the three-element arrays used by the
		/// transient-list calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(66)]
		public virtual extern void GetSelectionRecordCoordIUO([In] int index, out double x, out double y, out double z);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(67)]
		public virtual extern void getSelectionRecordSelMode([In] int index, out int selMode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(68)]
		public virtual extern void getSelectionRecordCtrl([In] int index, out int flag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(69)]
		public virtual extern void IsLoopSelection(out int result);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(70)]
		public virtual extern void CopyBackTransientSelections();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(71)]
		public virtual extern void CheckRemoveInactiveSelections([In] int _remove);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(72)]
		public virtual extern void getSelSetListSize(out int _BIDL_NAME_0000);

		/// <summary>
		/// Like the IsSelected queries below, this returns a native int rather than a bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(73)]
		public virtual extern int MultiSelectionState();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(74)]
		public virtual extern int IsSelectedEdge();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(75)]
		public virtual extern int IsSelectedDimension();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(76)]
		public virtual extern int IsSelectedConstraint();

		/// <summary>
		/// MarshalAs(Interface) turns the returned pointer into a wrapper typed as IAnsEdge. A null
		/// native pointer arrives as null, so callers check before use.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(77)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsEdge GetSelectedEdge();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(78)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsDimension GetSelectedDimension();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(79)]
		public virtual extern int IsSelectedWireEdge();

		/// <summary>
		/// The index goes to the native side without any managed range check.
		/// GetNumSelectedWireEdge below returns its count directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(80)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsWireEdge3d GetSelectedWireEdgebyIndex([In] int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(81)]
		public virtual extern int GetNumSelectedWireEdge();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(82)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsBody GetSelectedWireBody();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(83)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsBody GetSelectedWireBodybyIndex([In] int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(84)]
		public virtual extern int IsSelectedWireBody();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(85)]
		public virtual extern int IsSelected3dEdge();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(86)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsWireEdge3d GetSelectedWireEdge();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(87)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsBody GetSelectedBody();

		/// <summary>
		/// sn is a uint, so values above int.MaxValue pass without a sign change. xs and ys are
		/// doubles, unlike the int screen coordinates of HitDetect.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(88)]
		public virtual extern int Select2dBySN([In] uint sn, [In] double xs, [In] double ys);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(89)]
		public virtual extern int Select2dPoint([In] uint idNum, [In] double xs, [In] double ys);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(90)]
		public virtual extern int IsSelectedFeature();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(91)]
		public virtual extern int GetNumSelectedWireBody();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(92)]
		public virtual extern int Select2dEdge([In] uint idNum, [In] double xs, [In] double ys);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(93)]
		public virtual extern int getSelFeatureSize();

		/// <summary>
		/// An index and three double coordinates go in, and the int result comes back directly
		/// instead of through an out parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(97)]
		public virtual extern int SelectSpot([In] int index, [In] double xs, [In] double ys, [In] double zs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(98)]
		public virtual extern int Selection2dExists();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(101)]
		public virtual extern int BodiesSelected();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(102)]
		public virtual extern int MultipleBodiesSelected();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(103)]
		public virtual extern int isBodyGroupSelected();

		/// <summary>
		/// The result is marshaled as IDispatch rather than a typed interface, so callers cast it
		/// or use late binding to reach its members.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(104)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetBody([In] int i);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(105)]
		public virtual extern int OnlyBodiesSelected();

		/// <summary>
		/// The int has no In attribute, but as a by-value parameter it is still only copied in.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(106)]
		public virtual extern void HUDToggle(int _BIDL_NAME_0000);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(107)]
		public virtual extern void clearDirectionRef();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(108)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsBodyGroup GetSelectedBodyGroup();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(109)]
		public virtual extern void removeFirstBodySelRecord();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(110)]
		public virtual extern void ShowTopologicalConnections(Melmedex.Common.Interop.agmTypes.ansTopoRelation relation);

		/// <summary>
		/// Exposed as a get_/put_ method pair rather than a C# property because the accessor takes
		/// an index, which C# named properties cannot declare.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(111)]
		public virtual extern int get_EdgeDisplayMode([In] int index);

		/// <summary>
		/// The setter needs index, flag and draw together, so it cannot be expressed as a property
		/// setter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(112)]
		public virtual extern void put_EdgeDisplayMode([In] int index, [In] int flag, [In] int draw);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(113)]
		public virtual extern int IsSelectedFace();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(114)]
		public virtual extern void GetNumSelectedFace(out int size);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(115)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsFace GetSelectedFace();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(116)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsFace GetSelectedFacebyIndex([In] int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(117)]
		public virtual extern int IsSelectedSurfaceBody();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(118)]
		public virtual extern int GetNumSelectedSurfaceBody();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(119)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsBody GetSelectedSurfaceBody();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(120)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsBody GetSelectedSurfaceBodybyIndex([In] int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(121)]
		public virtual extern void DragSpotIfSelected([In] int x, [In] int y, out int bRedraw);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(122)]
		public virtual extern int IsSelectedSurfaceFace();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(123)]
		public virtual extern int GetNumSelectedSolidBody();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(124)]
		public virtual extern int IsSelectedSolidBody();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(125)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsBody GetSelectedSolidBodybyIndex([In] int index);

		/// <summary>
		/// Unlike the edge and vertex display modes, this accessor takes no extra arguments, so it
		/// maps onto an ordinary C# property.
		/// </summary>
		[DispId(126)]
		public virtual extern int FaceDisplayMode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(126)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(126)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(127)]
		public virtual extern int get_VertexDisplayMode();

		/// <summary>
		/// Takes flag and draw together, so it pairs with get_VertexDisplayMode as methods instead
		/// of a property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(128)]
		public virtual extern void put_VertexDisplayMode([In] int flag, [In] int draw);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(129)]
		public virtual extern void OnToggleSelection();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(130)]
		public virtual extern int GetNumPostSelectedBody();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(131)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsBody GetPostSelectedBodybyIndex([In] int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(132)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsSelectionSet GetSelectionSetAtIndex([In] int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(133)]
		public virtual extern int GetSelectionSetCount();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(134)]
		public virtual extern int IsFaceNormalFilterNeeded();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(135)]
		public virtual extern int IsSurfaceAxisFilterNeeded();

		/// <summary>
		/// itemCode is an agmTypes enum passed by value alongside the int setting. No managed check
		/// ties the value to the code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(136)]
		public virtual extern void SetPreference([In] Melmedex.Common.Interop.agmTypes.ansPrefsFeatureToSelMgr itemCode, [In] int _value);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(137)]
		public virtual extern int IsShareTopologySelected();

		/// <summary>
		/// nBodies is both read and written. selectedSolidBodies receives a raw native pointer that
		/// the marshaler does not convert, and this signature does not say how the block is laid
		/// out or who frees it. The same applies to the four Get methods that follow.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(138)]
		public virtual extern void GetSelectedSolidBodies([In][Out] ref int nBodies, out IntPtr selectedSolidBodies);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(139)]
		public virtual extern void GetSelectedSurfaceBodies([In][Out] ref int nBodies, out IntPtr selectedSurfaceBodies);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(140)]
		public virtual extern void GetSelectedWireBodies([In][Out] ref int nBodies, out IntPtr selectedWireBodies);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(141)]
		public virtual extern void GetSelectedFaces([In][Out] ref int nFaces, out IntPtr selectedFaces);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(142)]
		public virtual extern void GetSelectedWireEdges([In][Out] ref int nWireEdges, out IntPtr selectedWireEdges);

		/// <summary>
		/// Only a getter exists for this mode in this class, and it returns the native int
		/// directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(143)]
		public virtual extern int get_PFPointDisplayMode();
	}
}
