/*
 * Wraps a COM-creatable graphics service so managed code can call it through a runtime-callable
 * wrapper. Creating an instance activates the COM class named by the Guid. Every member is an
 * extern InternalCall stub: the runtime forwards each call to the native object and turns a
 * failing HRESULT into an exception. All members but the last four carry a dispatch id, and
 * read-write properties share one id between getter and setter. Nothing in managed code checks the
 * order of calls or keeps state of its own, so all drawing, selection and annotation state lives
 * in the native object.
 */
namespace Melmedex.Common.Interop.DSGfx
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.AnsSharedArrays;
    using Melmedex.Common.Interop.AnsStorage;
    using Melmedex.Common.Interop.DSGfxControl;
    using Melmedex.Common.Interop.DSPartMgr;
    using Melmedex.Common.Interop.Gfx;
    using Melmedex.Common.Interop.idlDSLibrary;
    using Melmedex.Common.Interop.OffsetPathGeoInfo;
    using System.ComponentModel;

    /// <summary>
    /// Because of ComImport with this Guid, new _DSGfxServiceClass() asks COM to activate that
    /// CLSID and returns a runtime-callable wrapper; if the class is not registered, construction
    /// throws COMException. ClassInterfaceType.None means no class interface is generated, so COM
    /// clients of the object see only IDSGraphics and IWBPersistStream. The wrapper holds its
    /// native reference until it is collected or released with Marshal.ReleaseComObject, so code
    /// that needs the native object freed at a known point must release it explicitly.
    /// </summary>
    [ComImport, Guid("6a736860-c06b-425e-bd3f-6a68528859c3"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSGfxServiceClass : IDSGraphics, IWBPersistStream
    {
        /// <summary>
        /// The argument is marshalled as a bare IUnknown pointer, so any COM-visible object or
        /// wrapper can be passed. The native side, not the marshaller, decides which interfaces it
        /// queries the argument for.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void OnInit([In, MarshalAs(UnmanagedType.IUnknown)] object pIUnk);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void OnTerm();
        /// <summary>
        /// The count and the set travel as separate arguments: numSelected as a plain int,
        /// selectSet as IUnknown. Nothing on the managed side checks that the count matches the
        /// set, so the caller keeps them consistent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Draw([In] int numSelected, [In, MarshalAs(UnmanagedType.IUnknown)] object selectSet, [In] int deviceType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Draw2d();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void DrawTransient();
        /// <summary>
        /// All three arguments are unsigned 32-bit values passed by value. A caller holding ints
        /// must cast them, and a value above int.MaxValue, such as 0x80000000, crosses unchanged as
        /// a uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void PartPropChanged([In] uint partId, [In] uint prop, [In] uint _value);
        /// <summary>
        /// SetGStream, SetGStream2d and SetGStream3d are separate dispatch entries 7 to 9, each
        /// taking an IUnknown. Setting one does not go through the others on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void SetGStream([In, MarshalAs(UnmanagedType.IUnknown)] object pGStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void SetGStream2d([In, MarshalAs(UnmanagedType.IUnknown)] object pGStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void SetGStream3d([In, MarshalAs(UnmanagedType.IUnknown)] object pGStream);
        /// <summary>
        /// The out parameter receives an interface pointer that the runtime wraps in a
        /// runtime-callable wrapper, or null when the native side returns a null pointer. The
        /// caller owns that reference and can release it with Marshal.ReleaseComObject once done;
        /// GetGStream2D and GetGStream3D behave the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void GetGStream([MarshalAs(UnmanagedType.IUnknown)] out object pGStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void GetGStream2D([MarshalAs(UnmanagedType.IUnknown)] out object pGStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void GetGStream3D([MarshalAs(UnmanagedType.IUnknown)] out object pGStream);
        /// <summary>
        /// The box comes back as six doubles through out parameters rather than as a struct, so the
        /// caller supplies six locals in the order xmin, ymin, zmin, xmax, ymax, zmax.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void GetModelBoundingBox(out double xmin, out double ymin, out double zmin, out double xmax, out double ymax, out double zmax);
        /// <summary>
        /// Getter and setter share DispId 14, as every read-write property here does. The enum
        /// crosses as its underlying integer, so the marshaller passes a value outside the declared
        /// members through without any check.
        /// </summary>
        [DispId(14)]
        public virtual extern DSRenderMode RenderMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In] set; }
        /// <summary>
        /// Four ints are passed by value in the order width, height, iHorzRes, iVertRes. Nothing on
        /// the managed side checks that they are positive.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void SetWindowSize([In] int width, [In] int height, [In] int iHorzRes, [In] int iVertRes);
        /// <summary>
        /// pPart is marshalled as IDispatch, so it must be able to supply that interface. The
        /// result is also an IDispatch-backed object; casting it to a specific interface triggers a
        /// QueryInterface, and the cast throws InvalidCastException if the object does not support
        /// that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(16)]
        public virtual extern object get_Drawable([In, MarshalAs(UnmanagedType.IDispatch)] object pPart);
        /// <summary>
        /// dbId has no [In] attribute, unlike most parameters here, but for a by-value uint this
        /// makes no difference to marshalling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void SetActiveParts(uint dbId);
        /// <summary>
        /// Flag-like values declared as int, such as TriadOn, pass the raw 32-bit integer, while
        /// members declared bool marshal as VARIANT_BOOL. Changing a declaration from one style to
        /// the other changes what crosses to the native side.
        /// </summary>
        [DispId(18)]
        public virtual extern int TriadOn { [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] [param: In] set; }
        /// <summary>
        /// pGfxWindow lacks [In], but as a by-value object it is still marshalled only inward, as
        /// an IUnknown pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void Attach([MarshalAs(UnmanagedType.IUnknown)] object pGfxWindow);
        /// <summary>
        /// drawID is a plain int. SaveImage, CompareImage, CompareImageACT and ExportAVZFile take a
        /// parameter of the same name and type as their first argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void Draw2([In] int drawID);
        [DispId(21)]
        public virtual extern DSGfxDragMode CameraMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] [param: In] set; }
        [DispId(22)]
        public virtual extern PredefinedView View { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [param: In] set; }
        /// <summary>
        /// The getter returns the object marshalled as IDispatch, while the setter takes it as
        /// IUnknown. A value read from the getter can therefore be passed straight back, and the
        /// setter also accepts a COM object that has no IDispatch.
        /// </summary>
        [DispId(23)]
        public virtual extern object SelectionManager { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        [DispId(24)]
        public virtual extern DSGfxPickMode EntityPickMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] [param: In] set; }
        [DispId(25)]
        public virtual extern PickingFilter EntityFilter { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] [param: In] set; }
        /// <summary>
        /// bRedraw is an int rather than a bool, so callers pass 0 or a nonzero integer and no
        /// VARIANT_BOOL conversion takes place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern void Redraw(int bRedraw);
        /// <summary>
        /// Read-only accessors such as this one, ImageCaptureControl, ResultPrefs and Scene return
        /// an untyped object built from an IDispatch pointer. Callers cast the result to the
        /// interface they need and release it when finished.
        /// </summary>
        [DispId(27)]
        public virtual extern object AnimationControl { [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Unlike its neighbours, this accessor marshals its result as IUnknown, so the returned
        /// object is not guaranteed to support late-bound dynamic calls. Cast it to a known
        /// interface instead.
        /// </summary>
        [DispId(28)]
        public virtual extern object AnimationState_DEPRECATED { [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        [DispId(29)]
        public virtual extern object ImageCaptureControl { [MethodImpl(MethodImplOptions.InternalCall), DispId(29)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(30)]
        public virtual extern object ResultPrefs { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(31)]
        public virtual extern object Scene { [MethodImpl(MethodImplOptions.InternalCall), DispId(31)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern void setRotationalCenter();
        [DispId(33)]
        public virtual extern object SliceTool { [MethodImpl(MethodImplOptions.InternalCall), DispId(33)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(34)]
        public virtual extern int StreamMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(34)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(34)] [param: In] set; }
        /// <summary>
        /// MemStreamHeight (DispId 35) and MemStreamWidth (36) are independent properties, so
        /// setting both takes two native calls, and the native object sees each change on its own.
        /// </summary>
        [DispId(35)]
        public virtual extern int MemStreamHeight { [MethodImpl(MethodImplOptions.InternalCall), DispId(35)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(35)] [param: In] set; }
        [DispId(36)]
        public virtual extern int MemStreamWidth { [MethodImpl(MethodImplOptions.InternalCall), DispId(36)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(36)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern void DrawSelectAll();
        /// <summary>
        /// EditorBrowsable(Never) hides this method from IntelliSense, but it can still be called.
        /// bsText is copied into a freshly allocated BSTR for the call and freed afterwards, and a
        /// null string crosses as a null BSTR. The returned int is whatever the native method hands
        /// back; RemoveLabel takes an int of the same type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern int AddLabel([In] int dbid, [In] int clsid, [In, MarshalAs(UnmanagedType.BStr)] string bsText, [In] double x, [In] double y, [In] double z);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern void RemoveLabel([In] int labelId);
        /// <summary>
        /// This property is write-only: it declares only a setter, so reading it in C# is a compile
        /// error. ActiveTab, PreferenceMgr, AnnotationPref, PointMassSliderVal, SpringSliderVal,
        /// AnnotationPrefApply and SnapshotRequired follow the same pattern.
        /// </summary>
        [DispId(40)]
        public virtual extern int NativeLabelSupport { [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] [param: In] set; }
        /// <summary>
        /// The default of -1 for selectionType is compiled into each C# call site, so
        /// EditSelectionSet(id) sends (id, -1) to the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern void EditSelectionSet([In] int dbID, [In] int selectionType = -1);
        [DispId(42)]
        public virtual extern object GfxWindow { [MethodImpl(MethodImplOptions.InternalCall), DispId(42)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Arguments cross in order: key, a BSTR face name, four ints, then Italic as a single
        /// unsigned byte. The caller passes a byte such as 0 or 1 here, not a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        public virtual extern void SetFontStyle([In] int key, [In, MarshalAs(UnmanagedType.BStr)] string FaceName, [In] int Weight, [In] int Orientation, [In] int Height, [In] int Width, [In] byte Italic);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        public virtual extern void HideLegend();
        [DispId(45)]
        public virtual extern int RulerVisibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(45)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(45)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        public virtual extern void SetRulerUnits([In] int cadUnits, [In] int userUnits);
        [DispId(47)]
        public virtual extern int LegendVisibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(47)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(47)] [param: In] set; }
        [DispId(48)]
        public virtual extern object PreferenceMgr { [MethodImpl(MethodImplOptions.InternalCall), DispId(48)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(49)]
        public virtual extern double DeformationAutoScaleFactor { [MethodImpl(MethodImplOptions.InternalCall), DispId(49)] get; }
        [DispId(50)]
        public virtual extern object MagnifyViewPort { [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(51)]
        public virtual extern int SequencerVisibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] [param: In] set; }
        [DispId(52)]
        public virtual extern object SequencerGraph { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(53)]
        public virtual extern object Camera { [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        /// <summary>
        /// Both directions marshal as IUnknown, so any COM object can be assigned. The getter
        /// returns an object that needs a cast to a specific interface before use.
        /// </summary>
        [DispId(54)]
        public virtual extern object WB { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        public virtual extern void setisoview([In] int iview);
        [DispId(56)]
        public virtual extern int AnimationSeqMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        public virtual extern void CappedIsoRedraw([In] int mode);
        [DispId(58)]
        public virtual extern int ActiveTab { [MethodImpl(MethodImplOptions.InternalCall), DispId(58)] [param: In] set; }
        [DispId(59)]
        public virtual extern object CompositeTimeline { [MethodImpl(MethodImplOptions.InternalCall), DispId(59)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(60)]
        public virtual extern object CompositeGrid { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Setting this property copies the managed string into a BSTR for the call. Reading it
        /// builds a new managed string from the returned BSTR and the marshaller frees the native
        /// copy, so each read yields a separate string instance.
        /// </summary>
        [DispId(61)]
        public virtual extern string anno3dstring { [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(62)]
        public virtual extern object CutPlaneTool { [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// get_DisplayMode and set_DisplayMode share DispId 63 and form one property indexed by
        /// WBDisplayModeType; because C# cannot declare named indexed properties, the pair appears
        /// as two methods. The same scheme covers Info (89), InfoDouble (154),
        /// EdgeConnectionVisibility (118), EdgeConnectionThickness (119), ShowCloseVertices (156),
        /// Anno3DGridRowInfoByType (167), SketchEditorToggleButton (187) and
        /// Anno3DGridRowIntInfoByType (212).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        public virtual extern int get_DisplayMode([In] WBDisplayModeType type);
        /// <summary>
        /// The index comes first and the new value last, which matches the argument order COM uses
        /// for a parameterized property put. For example, set_DisplayMode(type, 1) writes 1 into
        /// the entry that type selects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        public virtual extern void set_DisplayMode([In] WBDisplayModeType type, [In] int pVal);
        [DispId(64)]
        public virtual extern int anno3dvisibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] [param: In] set; }
        /// <summary>
        /// Every member here named with the FromRegistry suffix is get-only, and
        /// get_InfoFromRegistry (DispId 171) has no set_ counterpart. TriadVisFromRegistry and
        /// LegendVisFromRegistry return bool, while the other FromRegistry members return int.
        /// </summary>
        [DispId(65)]
        public virtual extern bool TriadVisFromRegistry { [MethodImpl(MethodImplOptions.InternalCall), DispId(65)] get; }
        [DispId(66)]
        public virtual extern bool LegendVisFromRegistry { [MethodImpl(MethodImplOptions.InternalCall), DispId(66)] get; }
        [DispId(67)]
        public virtual extern int DisplayModeVisFromRegistry { [MethodImpl(MethodImplOptions.InternalCall), DispId(67)] get; }
        [DispId(68)]
        public virtual extern int UserAnnotationVisFromRegistry { [MethodImpl(MethodImplOptions.InternalCall), DispId(68)] get; }
        [DispId(69)]
        public virtual extern uint anno3dgridline { [MethodImpl(MethodImplOptions.InternalCall), DispId(69)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(69)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        public virtual extern void setannoselbygrid([In] int iannogridline);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(71)]
        public virtual extern void setnewanno3dtext([MarshalAs(UnmanagedType.BStr)] string text);
        /// <summary>
        /// This count is read-only. The row accessors that follow take an int rownumber, and
        /// nothing on the managed side checks it against this count. Any range check happens
        /// natively, and a failing HRESULT from it reaches the caller as an exception.
        /// </summary>
        [DispId(72)]
        public virtual extern int anno3dgridrowcount { [MethodImpl(MethodImplOptions.InternalCall), DispId(72)] get; }
        /// <summary>
        /// The returned BSTR is converted to a new managed string and the marshaller frees the
        /// native buffer; a null BSTR comes back as null. get_anno3dgridrowtime and
        /// get_anno3dgridrowtreetext return their text the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(73)]
        public virtual extern string get_anno3dgridrowtext([In] int rownumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(74)]
        public virtual extern string get_anno3dgridrowtime([In] int rownumber);
        /// <summary>
        /// Unlike its text siblings, this accessor returns a uint, so a caller storing the value in
        /// an int must cast it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(75)]
        public virtual extern uint get_anno3dgridrowtreeID([In] int rownumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(76)]
        public virtual extern string get_anno3dgridrowtreetext([In] int rownumber);
        [DispId(77)]
        public virtual extern int anno3dpickmode { [MethodImpl(MethodImplOptions.InternalCall), DispId(77)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(77)] [param: In] set; }
        [DispId(78)]
        public virtual extern bool ViewShadedSurfacesEdgesVisibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(78)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(78)] [param: In] set; }
        [DispId(79)]
        public virtual extern bool ViewShadedSurfacesVisibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(79)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(79)] [param: In] set; }
        [DispId(80)]
        public virtual extern bool ViewWireframeVisibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(80)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(80)] [param: In] set; }
        /// <summary>
        /// ascendordescend and labelortree are plain ints. No enum here constrains them, so the
        /// native object decides which values it accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(81)]
        public virtual extern void Sort3dAnnobyTime([In] int ascendordescend);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        public virtual extern void Sort3dAnnobyText([In] int ascendordescend, [In] int labelortree);
        [DispId(83)]
        public virtual extern object GfxUtility { [MethodImpl(MethodImplOptions.InternalCall), DispId(83)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        [DispId(84)]
        public virtual extern object CompositeDisplay { [MethodImpl(MethodImplOptions.InternalCall), DispId(84)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(85)]
        public virtual extern void SetActiveScopeWindow([In] int iWindow, [In] int iMode);
        [DispId(86)]
        public virtual extern int anno3disadd { [MethodImpl(MethodImplOptions.InternalCall), DispId(86)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(87)]
        public virtual extern void AddAnnoItemDS();
        [DispId(88)]
        public virtual extern bool ConnectionWindowsVisible { [MethodImpl(MethodImplOptions.InternalCall), DispId(88)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(88)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(89)]
        public virtual extern int get_Info([In] WBGraphicsInfoType type);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(89)]
        public virtual extern void set_Info([In] WBGraphicsInfoType type, [In] int pVal);
        [DispId(90)]
        public virtual extern object CompositeDisplayDisp { [MethodImpl(MethodImplOptions.InternalCall), DispId(90)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(91)]
        public virtual extern bool SyncWindows { [MethodImpl(MethodImplOptions.InternalCall), DispId(91)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(91)] [param: In] set; }
        [DispId(92)]
        public virtual extern bool DisplayAnimationFrameMarkers { [MethodImpl(MethodImplOptions.InternalCall), DispId(92)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(92)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(93)]
        public virtual extern void DrawExtendToInstances();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(94)]
        public virtual extern void DrawMeshInformation([MarshalAs(UnmanagedType.IDispatch)] object piAnsInformationDisp);
        /// <summary>
        /// This method shares EditSelectionSet's signature and its compile-time default of -1 for
        /// selectionType, but it is a separate dispatch entry (95 versus 41).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(95)]
        public virtual extern void AddToSelectionSet([In] int dbID, [In] int selectionType = -1);
        [DispId(96)]
        public virtual extern object GizmoManager { [MethodImpl(MethodImplOptions.InternalCall), DispId(96)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(97)]
        public virtual extern int TransformIndex { [MethodImpl(MethodImplOptions.InternalCall), DispId(97)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(97)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(98)]
        public virtual extern void Refresh();
        /// <summary>
        /// The members from DispId 99 through 106 are get-only properties that return an
        /// IAnsDelegate interface. The class declares no .NET events, so callers work with the
        /// returned IAnsDelegate objects instead.
        /// </summary>
        [DispId(99)]
        public virtual extern IAnsDelegate OnNeedRefresh { [MethodImpl(MethodImplOptions.InternalCall), DispId(99)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(100)]
        public virtual extern IAnsDelegate OnNewPart { [MethodImpl(MethodImplOptions.InternalCall), DispId(100)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(101)]
        public virtual extern IAnsDelegate OnPostRedraw { [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(102)]
        public virtual extern IAnsDelegate OnAnimateNotify { [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(103)]
        public virtual extern IAnsDelegate OnUpdateTreeContext { [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(104)]
        public virtual extern IAnsDelegate OnRefreshTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(104)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(105)]
        public virtual extern IAnsDelegate OnRefreshToolbars { [MethodImpl(MethodImplOptions.InternalCall), DispId(105)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(106)]
        public virtual extern IAnsDelegate OnAnnotationsUpdated { [MethodImpl(MethodImplOptions.InternalCall), DispId(106)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(107)]
        public virtual extern int AnnotationVisibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(107)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(107)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        public virtual extern void RescaleAnnotation();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        public virtual extern void runPostOnProbes([In] uint envId, [In] int iNeedHistory);
        /// <summary>
        /// pMat4x4 is a ref double, so the marshaller passes the address of one double. To hand
        /// over a block of values, a caller passes ref to the first element of a double array,
        /// which stays pinned only for the call. The signature does not say how many elements
        /// follow, so the array must be at least as long as the native code reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        public virtual extern void updatePartDrawableTransform([In, MarshalAs(UnmanagedType.IDispatch)] object pPart, [In] ref double pMat4x4);
        [DispId(111)]
        public virtual extern bool IsAeroGlassSet { [MethodImpl(MethodImplOptions.InternalCall), DispId(111)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        public virtual extern void NotifyCode(GraphicsNotifyCode notifyCode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        public virtual extern void displayVisibleElements([In] int iObjectId);
        [DispId(114)]
        public virtual extern int ProbeLabelsCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(114)] get; }
        /// <summary>
        /// Each call returns one double, chosen by a label index and a coordinate index. Fetching
        /// every coordinate of N labels therefore takes N times the number of coordinates in
        /// separate native calls, and the managed side checks neither index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        public virtual extern double get_ProbeLabelsXYZ([In] int indexLabel, [In] int indexCoord);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        public virtual extern void DrawSelection();
        [DispId(117)]
        public virtual extern bool EdgeConnectionUseBodyColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(117)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(117)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(118)]
        public virtual extern bool get_EdgeConnectionVisibility([In] int indexConnection);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(118)]
        public virtual extern void set_EdgeConnectionVisibility([In] int indexConnection, [In] bool newVal);
        /// <summary>
        /// The thickness accessor reads and writes a bool, not a numeric width, so it can express
        /// only two states. Like every bool here, the value crosses as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(119)]
        public virtual extern bool get_EdgeConnectionThickness([In] int indexConnection);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(119)]
        public virtual extern void set_EdgeConnectionThickness([In] int indexConnection, [In] bool newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        public virtual extern void ShowFacesConnect();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        public virtual extern int CountFacesConnect([In] int partId, [In] int topopId);
        [DispId(122)]
        public virtual extern bool SingleColorEdges { [MethodImpl(MethodImplOptions.InternalCall), DispId(122)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(122)] [param: In] set; }
        [DispId(123)]
        public virtual extern bool MeshJunctionAffectShellDisplay { [MethodImpl(MethodImplOptions.InternalCall), DispId(123)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(123)] [param: In] set; }
        [DispId(124)]
        public virtual extern bool ShowVertices { [MethodImpl(MethodImplOptions.InternalCall), DispId(124)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(124)] [param: In] set; }
        [DispId(125)]
        public virtual extern bool ShellEdgeVisualization { [MethodImpl(MethodImplOptions.InternalCall), DispId(125)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(125)] [param: In] set; }
        /// <summary>
        /// AddAddinGfx and RemoveAddinGfx take the add-in object as IUnknown, while
        /// RegisterAddinGfxForEvents and UnregisterAddinGfxForEvents take it as IDispatch. An
        /// object used with both pairs must therefore also be able to supply IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(126)]
        public virtual extern void AddAddinGfx([In, MarshalAs(UnmanagedType.IUnknown)] object pWBAddinGfx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(127)]
        public virtual extern void RemoveAddinGfx([In, MarshalAs(UnmanagedType.IUnknown)] object pWBAddinGfx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(128)]
        public virtual extern void ClearAddinGfx();
        /// <summary>
        /// eOption has no [In] attribute, but as a by-value enum it still crosses inward only, as
        /// its underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(129)]
        public virtual extern void RegisterAddinGfxForEvents([In, MarshalAs(UnmanagedType.IDispatch)] object pWBAddinGfx, _ePassingEventsArgumentsDS eOption);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(130)]
        public virtual extern void UnregisterAddinGfxForEvents([In, MarshalAs(UnmanagedType.IDispatch)] object pWBAddinGfx);
        [DispId(131)]
        public virtual extern bool ShowMesh { [MethodImpl(MethodImplOptions.InternalCall), DispId(131)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(131)] [param: In] set; }
        [DispId(132)]
        public virtual extern bool ThickAnnotationLine { [MethodImpl(MethodImplOptions.InternalCall), DispId(132)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(132)] [param: In] set; }
        [DispId(133)]
        public virtual extern bool DisplayDampedModalAnimation { [MethodImpl(MethodImplOptions.InternalCall), DispId(133)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(133)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(134)]
        public virtual extern void ResetBodyColors();
        [DispId(135)]
        public virtual extern int TimeDecayNumCycles { [MethodImpl(MethodImplOptions.InternalCall), DispId(135)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(135)] [param: In] set; }
        [DispId(136)]
        public virtual extern DSGfxPickType PickType { [MethodImpl(MethodImplOptions.InternalCall), DispId(136)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(136)] [param: In] set; }
        [DispId(137)]
        public virtual extern bool ShowCoordSys { [MethodImpl(MethodImplOptions.InternalCall), DispId(137)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(137)] [param: In] set; }
        [DispId(138)]
        public virtual extern int DrawFaceMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(138)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(138)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(139)]
        public virtual extern void CreateSlicePlane([In] int dbSurfaceID);
        [DispId(140)]
        public virtual extern bool ShowEdgeDirection { [MethodImpl(MethodImplOptions.InternalCall), DispId(140)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(140)] [param: In] set; }
        [DispId(141)]
        public virtual extern bool EnableActiveSlices { [MethodImpl(MethodImplOptions.InternalCall), DispId(141)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(141)] [param: In] set; }
        /// <summary>
        /// Unlike the object-typed accessors, ModelViews and VariableData are declared with
        /// interface types, so the result already arrives as IModelView or IVariableData and needs
        /// no cast.
        /// </summary>
        [DispId(142)]
        public virtual extern IModelView ModelViews { [MethodImpl(MethodImplOptions.InternalCall), DispId(142)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(143)]
        public virtual extern bool AnimateScaleFactorFixed { [MethodImpl(MethodImplOptions.InternalCall), DispId(143)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(143)] [param: In] set; }
        [DispId(144)]
        public virtual extern IVariableData VariableData { [MethodImpl(MethodImplOptions.InternalCall), DispId(144)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(145)]
        public virtual extern bool AutomaticMeshVisibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(145)] get; }
        [DispId(146)]
        public virtual extern int AnnotationPref { [MethodImpl(MethodImplOptions.InternalCall), DispId(146)] [param: In] set; }
        [DispId(147)]
        public virtual extern int PointMassSliderVal { [MethodImpl(MethodImplOptions.InternalCall), DispId(147)] [param: In] set; }
        [DispId(148)]
        public virtual extern int SpringSliderVal { [MethodImpl(MethodImplOptions.InternalCall), DispId(148)] [param: In] set; }
        [DispId(149)]
        public virtual extern int AnnotationPrefApply { [MethodImpl(MethodImplOptions.InternalCall), DispId(149)] [param: In] set; }
        [DispId(150)]
        public virtual extern bool RandomColors { [MethodImpl(MethodImplOptions.InternalCall), DispId(150)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(150)] [param: In] set; }
        /// <summary>
        /// The two tolerances go in by value, and the result comes back only through the out emode,
        /// because the method itself returns nothing. A caller reads emode after the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(151)]
        public virtual extern void CheckCoordSysByHitPoint([In, MarshalAs(UnmanagedType.IUnknown)] object pIUnk, [In] double tol_dist, [In] double tol_angle, out CoordSysHitPointMode emode);
        [DispId(152)]
        public virtual extern int DisplayUnscopedBodiesFromRegistry { [MethodImpl(MethodImplOptions.InternalCall), DispId(152)] get; }
        [DispId(153)]
        public virtual extern int ContactCorrectionIndex { [MethodImpl(MethodImplOptions.InternalCall), DispId(153)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(153)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(154)]
        public virtual extern double get_InfoDouble([In] WBGraphicsInfoDoubleType type);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(154)]
        public virtual extern void set_InfoDouble([In] WBGraphicsInfoDoubleType type, [In] double dVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(155)]
        public virtual extern void Export3DFile([In, MarshalAs(UnmanagedType.BStr)] string filename, [In] int type);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(156)]
        public virtual extern void set_ShowCloseVertices([In] GraphicsShowVerticesType svtype, [In] bool newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(156)]
        public virtual extern bool get_ShowCloseVertices([In] GraphicsShowVerticesType svtype);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(157)]
        public virtual extern void DrawPartDuringMeshing([In] uint ulPartId, [In] uint ulTopoId, [In] bool bShouldDraw);
        /// <summary>
        /// val must be passed on every call, whatever eActionCode is. DoActionColl is the separate
        /// entry that carries an IAnsIntColl instead of a double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(158)]
        public virtual extern void DoAction([In] WBGraphicsActionCode eActionCode, [In] double val);
        [DispId(159)]
        public virtual extern EdgeColoringType EdgeColoring { [MethodImpl(MethodImplOptions.InternalCall), DispId(159)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(159)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(160)]
        public virtual extern void SaveAllImagesTest([In, MarshalAs(UnmanagedType.BStr)] string tag, [In, MarshalAs(UnmanagedType.BStr)] string pathname);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(161)]
        public virtual extern void SaveImage([In] int drawID, [In, MarshalAs(UnmanagedType.BStr)] string tag, [In, MarshalAs(UnmanagedType.BStr)] string pathname);
        /// <summary>
        /// [return: MarshalAs(UnmanagedType.Struct)] on an object return means the native result is
        /// a VARIANT. The runtime converts it to the matching managed type, for example a boxed
        /// double for VT_R8, so callers inspect the runtime type before casting. Nothing checks
        /// that left is below right or that top is below bottom.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(162)]
        public virtual extern object CompareImage([In] int drawID, [In, MarshalAs(UnmanagedType.BStr)] string tag, [In, MarshalAs(UnmanagedType.BStr)] string pathnameOrig, [In, MarshalAs(UnmanagedType.BStr)] string pathname, [In] int left, [In] int top, [In] int right, [In] int bottom, [In] CompareImageOptions cio);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(163)]
        public virtual extern void DrawWBSelectedMeshEntitiesWithFEA([In] bool vbRelaxedMode);
        /// <summary>
        /// eType crosses as its underlying integer. The collection is passed as an interface
        /// reference, and the caller keeps ownership of it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(164)]
        public virtual extern void SelectFEByIDCollection(SelMeshEntityType eType, [In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pUIntColl);
        /// <summary>
        /// This method takes two corner points as six plain doubles plus a coordinate system id,
        /// while AddBox takes addresses instead. The returned IPmPart is an interface reference
        /// that the caller owns and can release.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(165)]
        public virtual extern IPmPart AddBoxByCsys([In, MarshalAs(UnmanagedType.BStr)] string bsname, [In] int csysID, [In] double x1, [In] double y1, [In] double z1, [In] double x2, [In] double y2, [In] double z2);
        /// <summary>
        /// Each ref double argument passes the address of one double. A caller that keeps a vector
        /// in an array passes ref array[0], and that array stays pinned only for the duration of
        /// the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(166)]
        public virtual extern IPmPart AddBox([In, MarshalAs(UnmanagedType.BStr)] string bsname, [In] ref double pOrigin, [In] ref double pXaxis, [In] ref double pYaxiz, [In] ref double pZAxis, [In] ref double pSizes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(167)]
        public virtual extern string get_Anno3DGridRowInfoByType([In] int rownumber, [In] LabelsInfo li);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(167)]
        public virtual extern void set_Anno3DGridRowInfoByType([In] int rownumber, [In] LabelsInfo li, [In, MarshalAs(UnmanagedType.BStr)] string text);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(168)]
        public virtual extern void ExportAVZFile([In] int drawID, [In, MarshalAs(UnmanagedType.BStr)] string path);
        /// <summary>
        /// pVal is passed in as an interface reference, and the caller keeps ownership of the
        /// collection after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(169)]
        public virtual extern void DoActionColl([In] WBGraphicsActionCollCode actionCollCode, [In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(170)]
        public virtual extern IAnsUINTColl GetSelectedNewAnnoHitDetectInfo();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(171)]
        public virtual extern int get_InfoFromRegistry([In] WBGraphicsInfoType type);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(172)]
        public virtual extern void displayWorksheetItem([In] WBGraphicsWorksheetType type, [In, MarshalAs(UnmanagedType.BStr)] string name);
        /// <summary>
        /// pSelect crosses as IUnknown and bodyId as a uint. The two doubles are passed by value,
        /// with no range check on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(173)]
        public virtual extern void GenerateStartSupportFaces([In, MarshalAs(UnmanagedType.IUnknown)] object pSelect, [In] uint bodyId, [In] double dblTolAngleDegress, [In] double dblZStop);
        /// <summary>
        /// SaveFigureSettings and ResumeFigureSettings each take a single BSTR file name, so the
        /// same string can be passed to both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(174)]
        public virtual extern void SaveFigureSettings([In, MarshalAs(UnmanagedType.BStr)] string bsFileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(175)]
        public virtual extern void ResumeFigureSettings([In, MarshalAs(UnmanagedType.BStr)] string bsFileName);
        [DispId(176)]
        public virtual extern object KeyframeAnimationUtility { [MethodImpl(MethodImplOptions.InternalCall), DispId(176)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        /// <summary>
        /// vbCleanUpPart is a bool and marshals as VARIANT_BOOL, while protoId crosses as an
        /// unsigned 32-bit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(177)]
        public virtual extern void ClearMeshPart([In] uint protoId, [In] bool vbCleanUpPart);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(178)]
        public virtual extern IAnsDoubleColl CompareImageACT([In] int drawID, [In, MarshalAs(UnmanagedType.BStr)] string tag, [In, MarshalAs(UnmanagedType.BStr)] string pathnameOrig, [In, MarshalAs(UnmanagedType.BStr)] string pathname, [In] int left, [In] int top, [In] int right, [In] int bottom, [In] CompareImageOptions cio);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(179)]
        public virtual extern string GetActiveCameraStateCommands();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(180)]
        public virtual extern void RecreateMesh();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(181)]
        public virtual extern IAnsDoubleColl CompareImageWithoutExport([In, MarshalAs(UnmanagedType.BStr)] string tag, [In, MarshalAs(UnmanagedType.BStr)] string pathnameOrig, [In, MarshalAs(UnmanagedType.BStr)] string pathname, [In] int left, [In] int top, [In] int right, [In] int bottom, [In] CompareImageOptions cio);
        [DispId(182)]
        public virtual extern bool SyncViewports { [MethodImpl(MethodImplOptions.InternalCall), DispId(182)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(182)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(183)]
        public virtual extern void UpdateScreenFontSize([In] double magnification);
        /// <summary>
        /// One call returns three separate interfaces through out parameters; each is its own
        /// wrapper and is released separately. SelectIMZonelets takes three ISharedIntArray
        /// arguments in the same order, so the results can be passed to it directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(184)]
        public virtual extern void GetIMSelectedZonelets([Out, MarshalAs(UnmanagedType.Interface)] out ISharedIntArray ppPartIds, [Out, MarshalAs(UnmanagedType.Interface)] out ISharedIntArray ppZoneletIds, [Out, MarshalAs(UnmanagedType.Interface)] out ISharedIntArray ppZoneletTypes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(185)]
        public virtual extern void ClearIMSelectedZonelets();
        /// <summary>
        /// This method compares two image files by path, using the same rectangle and options as
        /// the other comparisons but without a drawID. It returns an IAnsDoubleColl rather than a
        /// VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(186)]
        public virtual extern IAnsDoubleColl CompareTwoImages([In, MarshalAs(UnmanagedType.BStr)] string filepath1, [In, MarshalAs(UnmanagedType.BStr)] string filepath2, [In] int left, [In] int top, [In] int right, [In] int bottom, [In] CompareImageOptions cio);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(187)]
        public virtual extern bool get_SketchEditorToggleButton([In] DSSketchEditorButton eButton);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(187)]
        public virtual extern void set_SketchEditorToggleButton([In] DSSketchEditorButton eButton, [In] bool vbNewToggleState);
        /// <summary>
        /// Unlike the toggle state, validity is read-only: DispId 188 has no set_ counterpart.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(188)]
        public virtual extern bool get_SketchEditorButtonValid([In] DSSketchEditorButton eButton);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(189)]
        public virtual extern void HideIMSelectedZonelets();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(190)]
        public virtual extern void ShowAllZonelets();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(191)]
        public virtual extern void SelectIMZonelets([In, MarshalAs(UnmanagedType.Interface)] ISharedIntArray pPartIds, [In, MarshalAs(UnmanagedType.Interface)] ISharedIntArray pZoneletIds, [In, MarshalAs(UnmanagedType.Interface)] ISharedIntArray pZoneletTypes);
        [DispId(192)]
        public virtual extern object BatchLegend { [MethodImpl(MethodImplOptions.InternalCall), DispId(192)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        /// <summary>
        /// LPArray marshalling with SizeConst=3 copies exactly three floats into a new managed
        /// float[] on every read. Changing the returned array has no effect on the native value,
        /// and two reads never share an array.
        /// </summary>
        [DispId(193)]
        public virtual extern float[] PickedPoint { [MethodImpl(MethodImplOptions.InternalCall), DispId(193)] [return: MarshalAs(UnmanagedType.LPArray, SizeConst=3)] get; }
        /// <summary>
        /// matID crosses as a BSTR, and the two results come back as separate ISharedIntArray
        /// interfaces through out parameters, each of which the caller releases separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(194)]
        public virtual extern void ElementIDsByMaterialID([In, MarshalAs(UnmanagedType.BStr)] string matID, [MarshalAs(UnmanagedType.Interface)] out ISharedIntArray elemIDs, [MarshalAs(UnmanagedType.Interface)] out ISharedIntArray numNodesPerElements);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(195)]
        public virtual extern void NodeIDsByMaterialID([In, MarshalAs(UnmanagedType.BStr)] string matID, [MarshalAs(UnmanagedType.Interface)] out ISharedIntArray nodeIDs);
        /// <summary>
        /// numTotalPoints is passed by ref, so the native side can read the caller's value and
        /// replace it. points is a raw IntPtr passed by value: the caller allocates and owns that
        /// memory, the native side writes into it directly, and the marshaller checks no size.
        /// offsetPathInfo is a struct passed by reference, so changes the native call makes to it
        /// are visible afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(196), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void BuildOffsetPaths([In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pFullTopoIdList1, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pFullTopoIdList2, [In] uint iDivisions, [In] uint icntPaths, [In, Out] ref int numTotalPoints, [Out] IntPtr points, [In, Out] ref OffsetPathGeoInfo offsetPathInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(198)]
        public virtual extern void ResetWithSnapshot();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(199)]
        public virtual extern void RenderText([In, MarshalAs(UnmanagedType.BStr)] string text, [In] float x, [In] float y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(200)]
        public virtual extern void HideIMNonselectedZonelets();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(201)]
        public virtual extern void InvertIMZoneletVisibility();
        [DispId(202)]
        public virtual extern bool IsAdvancedRenderingSupported { [MethodImpl(MethodImplOptions.InternalCall), DispId(202)] get; }
        [DispId(203)]
        public virtual extern bool SnapshotRequired { [MethodImpl(MethodImplOptions.InternalCall), DispId(203)] [param: In] set; }
        [DispId(204)]
        public virtual extern int DisplayModeBeamVisFromRegistry { [MethodImpl(MethodImplOptions.InternalCall), DispId(204)] get; }
        [DispId(205)]
        public virtual extern int DisplayModeShellVisFromRegistry { [MethodImpl(MethodImplOptions.InternalCall), DispId(205)] get; }
        [DispId(206)]
        public virtual extern int DisplayModeSPHVisFromRegistry { [MethodImpl(MethodImplOptions.InternalCall), DispId(206)] get; }
        [DispId(207)]
        public virtual extern int RemotePointConnectionsVisFromRegistry { [MethodImpl(MethodImplOptions.InternalCall), DispId(207)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(208)]
        public virtual extern void ZoomToWeld();
        [DispId(209)]
        public virtual extern bool SeamWeldReview { [MethodImpl(MethodImplOptions.InternalCall), DispId(209)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(209)] [param: In] set; }
        [DispId(210)]
        public virtual extern object LabelManager { [MethodImpl(MethodImplOptions.InternalCall), DispId(210)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(211)]
        public virtual extern void UserTransactionAwareRedraw();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(212)]
        public virtual extern int get_Anno3DGridRowIntInfoByType([In] int row, [In] LabelsIntInfo labelInfoType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(212)]
        public virtual extern void set_Anno3DGridRowIntInfoByType([In] int row, [In] LabelsIntInfo labelInfoType, [In] int info);
        [DispId(213)]
        public virtual extern bool ExternalMeshPresent { [MethodImpl(MethodImplOptions.InternalCall), DispId(213)] get; }
        /// <summary>
        /// Unlike every member above, these four carry no DispId. Load, Save and GetSizeMax are
        /// hidden from IntelliSense, but IsDirty is not.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void Load();
        /// <summary>
        /// fClearDirty is an int rather than a bool, so it crosses as a raw 32-bit value instead of
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void Save([In] int fClearDirty);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetSizeMax();
    }
}
