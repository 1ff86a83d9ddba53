/*
 * Declares a managed wrapper for a COM coclass identified by the Guid attribute, so that
 * constructing _AGGfxServiceClass makes the runtime create the registered native object and return
 * a runtime callable wrapper around it. No member has a managed body: each is an extern
 * InternalCall stub that the runtime forwards to the native object through the IAGGfxService
 * interface. The DispId values give late-bound IDispatch callers the same entry points. Strings
 * cross as BSTRs, COM objects as IUnknown or IDispatch pointers, and fixed-length double arrays as
 * C arrays. All state lives in the native object, and nothing here enforces an order of calls such
 * as OnInit before OnTerm, so any sequencing rules are the native side's.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

namespace Melmedex.Common.Interop.AGGfx
{
    /// <summary>
    /// ComImport together with FCanCreate lets managed code create the coclass directly.
    /// ClassInterfaceType.None means no class interface is generated, so COM-visible calls go
    /// through IAGGfxService only. OnInit passes bsRegPath as a temporary BSTR.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("44454b2d-ab70-4d21-b317-29f193c58fb2")]
    public class _AGGfxServiceClass : IAGGfxService
    {
        // Methods:
        [DispId(1 /*0x00000001*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnInit([In, MarshalAs(UnmanagedType.BStr)] string bsRegPath);

        /// <summary>
        /// Only the native object is affected here. The managed wrapper stays alive until it is
        /// collected or released with Marshal.ReleaseComObject.
        /// </summary>
        [DispId(2 /*0x00000002*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnTerm();

        /// <summary>
        /// Like the other parameterless commands below, this is a one-way call with no managed
        /// result. A failure HRESULT from the native method reaches the caller as a COMException.
        /// </summary>
        [DispId(6 /*0x00000006*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFrontView();

        [DispId(7 /*0x00000007*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetBackView();

        [DispId(8 /*0x00000008*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetTopView();

        [DispId(9 /*0x00000009*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetBottomView();

        [DispId(10 /*0x0000000A*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetRightView();

        [DispId(11 /*0x0000000B*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLeftView();

        [DispId(12 /*0x0000000C*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetIsoView();

        [DispId(13 /*0x0000000D*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FitView();

        /// <summary>
        /// Returns a bare IUnknown typed as object. The caller must cast it to the interface it
        /// needs, and that cast performs a QueryInterface that throws InvalidCastException if the
        /// interface is unsupported.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [DispId(15 /*0x0000000F*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_Stream3d();

        /// <summary>
        /// Has a different DispId from get_Stream3d and GetGStream3D, so these are three separate
        /// native entry points, even where they might yield related objects.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [DispId(16 /*0x00000010*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetGStream();

        [return: MarshalAs(UnmanagedType.IUnknown)]
        [DispId(18 /*0x00000012*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetGStream3D();

        [DispId(19 /*0x00000013*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Delete();

        /// <summary>
        /// redrawRequests is passed through unchanged as an unsigned 32-bit value. The wrapper does
        /// no range or flag validation.
        /// </summary>
        [DispId(20 /*0x00000014*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Redraw([In] uint redrawRequests);

        [DispId(21 /*0x00000015*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Refresh();

        /// <summary>
        /// pGraphics is marshalled as a raw IUnknown, so any COM object compiles. Whether it
        /// supports what the native side expects is only discovered at run time, when the native
        /// call runs.
        /// </summary>
        [DispId(22 /*0x00000016*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetGraphics(
          [In, MarshalAs(UnmanagedType.IUnknown)] object pGraphics);

        /// <summary>
        /// Both arguments are untyped IUnknown pointers. Swapping pSelectMgr and modelerCom would
        /// still compile, because the managed signature cannot tell them apart.
        /// </summary>
        [DispId(23 /*0x00000017*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSelectionManager(
          [In, MarshalAs(UnmanagedType.IUnknown)] object pSelectMgr,
          [In, MarshalAs(UnmanagedType.IUnknown)] object modelerCom);

        [DispId(24 /*0x00000018*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSketcher(
          [In, MarshalAs(UnmanagedType.IUnknown)] object pSketcher);

        /// <summary>
        /// Like the other Set* methods taking object, this hands the native side a COM reference.
        /// How long it keeps that reference is decided natively.
        /// </summary>
        [DispId(25 /*0x00000019*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetWBPrefMgr(
          [In, MarshalAs(UnmanagedType.IUnknown)] object pPrefMgr);

        /// <summary>
        /// The getter and setter share DispId 26 and form one COM property. The AGMBrowserMode
        /// value crosses as its underlying integer, so an undefined enum value is passed as is.
        /// </summary>
        [DispId(26 /*0x0000001A*/)]
        public virtual extern AGMBrowserMode BrowserMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26 /*0x0000001A*/)] get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(26 /*0x0000001A*/)]
            set;
        }

        [DispId(27 /*0x0000001B*/)]
        public virtual extern PickMode PickMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27 /*0x0000001B*/)] get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(27 /*0x0000001B*/)]
            set;
        }

        /// <summary>
        /// The same DragMode type can also be sent through PutDragMode (DispId 51). That is a
        /// separate native method, so the two routes are distinct entry points.
        /// </summary>
        [DispId(28 /*0x0000001C*/)]
        public virtual extern DragMode DragMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28 /*0x0000001C*/)] get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(28 /*0x0000001C*/)]
            set;
        }

        /// <summary>
        /// pGfxWindow is passed as IUnknown, so no compile-time check ties it to a particular
        /// window interface.
        /// </summary>
        [DispId(29 /*0x0000001D*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Attach(
          [In, MarshalAs(UnmanagedType.IUnknown)] object pGfxWindow);

        /// <summary>
        /// Read-only: the native object supplies the camera as an IUnknown, and the caller casts it
        /// to a concrete interface before using it.
        /// </summary>
        [DispId(30 /*0x0000001E*/)]
        public virtual extern object Camera
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [DispId(30 /*0x0000001E*/)] get;
        }

        [DispId(31 /*0x0000001F*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateTriad();

        /// <summary>
        /// Flags in this class are plain ints, not bool. The exact value given is passed, with no
        /// conversion to 0 or 1.
        /// </summary>
        [DispId(32 /*0x00000020*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TogglePointRotation([In] int flag);

        /// <summary>
        /// Only a setter is declared, so reading BackColor from C# is a compile error. The value is
        /// a raw int with no managed encoding.
        /// </summary>
        [DispId(33 /*0x00000021*/)]
        public virtual extern int BackColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(33 /*0x00000021*/)]
            set;
        }

        /// <summary>
        /// Write-only, like BackColor. Any state it sets can only be observed through other
        /// members.
        /// </summary>
        [DispId(34 /*0x00000022*/)]
        public virtual extern int BackStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(34 /*0x00000022*/)]
            set;
        }

        [DispId(35 /*0x00000023*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetTriadVisibility([In] int vis);

        /// <summary>
        /// Unlike BackColor, StreamMode has both accessors, both on DispId 36.
        /// </summary>
        [DispId(36 /*0x00000024*/)]
        public virtual extern int StreamMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36 /*0x00000024*/)] get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(36 /*0x00000024*/)]
            set;
        }

        /// <summary>
        /// Height and width are separate properties, each a separate native round trip. Setting
        /// both takes two calls, and nothing here makes the pair change together.
        /// </summary>
        [DispId(37 /*0x00000025*/)]
        public virtual extern int MemStreamHeight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37 /*0x00000025*/)] get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(37 /*0x00000025*/)]
            set;
        }

        [DispId(38 /*0x00000026*/)]
        public virtual extern int MemStreamWidth
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38 /*0x00000026*/)] get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(38 /*0x00000026*/)]
            set;
        }

        /// <summary>
        /// Returned as IDispatch, so the object can be used late-bound, for example through dynamic
        /// in C#, without a typed interface.
        /// </summary>
        [DispId(39 /*0x00000027*/)]
        public virtual extern object ImageCaptureControl
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(39 /*0x00000027*/)] get;
        }

        [DispId(40 /*0x00000028*/)]
        public virtual extern int Cursor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40 /*0x00000028*/)] get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(40 /*0x00000028*/)]
            set;
        }

        /// <summary>
        /// Has the same signature as SetRotationCenter but a different DispId (41 against 42), so
        /// the two names reach different native methods.
        /// </summary>
        [DispId(41 /*0x00000029*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setRotationalCenter(
          [In] double x,
          [In] double y,
          [In] double z);

        [DispId(42 /*0x0000002A*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetRotationCenter(
          [In] double xloc,
          [In] double yloc,
          [In] double zloc);

        [DispId(43 /*0x0000002B*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPlaneView();

        /// <summary>
        /// Write-only and separate from BackColor (DispId 44 against 33). Setting one does not set
        /// the other through this wrapper.
        /// </summary>
        [DispId(44 /*0x0000002C*/)]
        public virtual extern int BackColor2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(44 /*0x0000002C*/)]
            set;
        }

        /// <summary>
        /// Takes no arguments and is separate from the Cursor property (DispId 40). Any link
        /// between them is decided natively.
        /// </summary>
        [DispId(45 /*0x0000002D*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCursor();

        /// <summary>
        /// EditorBrowsable Never only hides Save from IntelliSense. It stays public and callable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(46 /*0x0000002E*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save();

        /// <summary>
        /// Also hidden from IntelliSense. oldUnix and DBversion are passed as plain ints without
        /// validation.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(47 /*0x0000002F*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In] int oldUnix, [In] int DBversion);

        [DispId(48 /*0x00000030*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDimension();

        [DispId(49 /*0x00000031*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Reset();

        [DispId(50 /*0x00000032*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResetSelectionEventHandler();

        /// <summary>
        /// Takes a DragMode through its own DispId 51, separate from the DragMode property setter
        /// on DispId 28.
        /// </summary>
        [DispId(51 /*0x00000033*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PutDragMode([In] DragMode newVal);

        /// <summary>
        /// Write-only: the int is sent to the native object and cannot be read back through this
        /// property.
        /// </summary>
        [DispId(52 /*0x00000034*/)]
        public virtual extern int DynamicViewing
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(52 /*0x00000034*/)]
            set;
        }

        [DispId(53 /*0x00000035*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SketchOriginCursor();

        [DispId(54 /*0x00000036*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResetSketchCursor();

        /// <summary>
        /// The marshaller makes a temporary BSTR from bsText for the call and frees it afterwards.
        /// The native side only sees the text during the call unless it copies it. lID and lClr
        /// pass unchanged.
        /// </summary>
        [DispId(55 /*0x00000037*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InsertLabel(
          [In] int lID,
          [In] double x,
          [In] double y,
          [In] double z,
          [In, MarshalAs(UnmanagedType.BStr)] string bsText,
          [In] int lClr);

        /// <summary>
        /// Has no arguments, so it cannot target single labels by the lID values given to
        /// InsertLabel.
        /// </summary>
        [DispId(56 /*0x00000038*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearLabels();

        [DispId(57 /*0x00000039*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveCamera();

        /// <summary>
        /// Pairs by name with SaveCamera. Both are parameterless, and any saved camera state is
        /// held natively, not in the wrapper.
        /// </summary>
        [DispId(58 /*0x0000003A*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResetCamera();

        [DispId(59 /*0x0000003B*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetHeader(
          [In, MarshalAs(UnmanagedType.BStr)] string bsHeader);

        [DispId(60 /*0x0000003C*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ZoomToSelect();

        [DispId(61 /*0x0000003D*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void BackupView();

        /// <summary>
        /// A null string argument is marshalled as a null BSTR. The default of -1 for unitType is
        /// compiled into each call site, so changing it here only affects callers once they are
        /// recompiled.
        /// </summary>
        [DispId(62 /*0x0000003E*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetUnitStrings(
          [In, MarshalAs(UnmanagedType.BStr)] string length,
          [In, MarshalAs(UnmanagedType.BStr)] string area,
          [In, MarshalAs(UnmanagedType.BStr)] string volume,
          [In, MarshalAs(UnmanagedType.BStr)] string angle,
          [In, MarshalAs(UnmanagedType.BStr)] string fourth,
          [In] int unitType = -1);

        /// <summary>
        /// vis has no [In] attribute, but a by-value int is passed in only either way.
        /// </summary>
        [DispId(63 /*0x0000003F*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetRulerVisibility(int vis);

        [DispId(64 /*0x00000040*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GUIStartup([In] int startup);

        /// <summary>
        /// Coordinates are shorts, limited to -32768..32767. A caller casting an int with an
        /// unchecked cast gets wrap-around: 40000 becomes 40000 - 65536 = -25536.
        /// </summary>
        [DispId(65 /*0x00000041*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MouseButtonDown(
          int whichButton,
          short x,
          short y);

        /// <summary>
        /// Has the same short coordinate range and wrap-around as MouseButtonDown.
        /// </summary>
        [DispId(66 /*0x00000042*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MouseButtonUp(
          int whichButton,
          short x,
          short y);

        /// <summary>
        /// LPArray with SizeConst 3 declares three doubles for each of origin and vec. A null array
        /// is passed as a null pointer.
        /// </summary>
        [DispId(67 /*0x00000043*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DrawVector(
          [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] origin,
          [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] vec);

        /// <summary>
        /// Returns the native int as is. Callers comparing it to a bool must test for nonzero.
        /// </summary>
        [DispId(68 /*0x00000044*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsButtonDown([In] int whichButton);

        [DispId(69 /*0x00000045*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setFacetRegenFlag([In] int flag);

        /// <summary>
        /// Returned as IDispatch, usable late-bound like ImageCaptureControl.
        /// </summary>
        [DispId(70 /*0x00000046*/)]
        public virtual extern object MagnifyViewPort
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(70 /*0x00000046*/)] get;
        }

        [DispId(71 /*0x00000047*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetNearestIso([In] int iview);

        [DispId(72 /*0x00000048*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsAnimation();

        /// <summary>
        /// Toggle is a readable and writable int on DispId 73, distinct from the toggleWindowClick
        /// method on DispId 74.
        /// </summary>
        [DispId(73 /*0x00000049*/)]
        public virtual extern int Toggle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(73 /*0x00000049*/)] get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(73 /*0x00000049*/)]
            set;
        }

        [DispId(74 /*0x0000004A*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void toggleWindowClick();

        [DispId(75 /*0x0000004B*/)]
        public virtual extern int BodyDisplayMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(75 /*0x0000004B*/)] get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(75 /*0x0000004B*/)]
            set;
        }

        /// <summary>
        /// get_Info and set_Info share DispId 76. They are the accessor pair of one parameterized
        /// COM property, exposed as methods because C# only allows arguments on indexers. type
        /// selects the entry.
        /// </summary>
        [DispId(76 /*0x0000004C*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_Info([In] AGMGraphicsInfoType type);

        /// <summary>
        /// pVal is the value written for the given type. The name follows the COM property
        /// convention even though it is passed by value.
        /// </summary>
        [DispId(76 /*0x0000004C*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Info(
          [In] AGMGraphicsInfoType type,
          [In] int pVal);

        [DispId(77 /*0x0000004D*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void pvSetTrueModelBoundingBox();

        [DispId(78 /*0x0000004E*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMemoryError([In] int flag);

        [DispId(79 /*0x0000004F*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDMGUIMgr(
          [In, MarshalAs(UnmanagedType.IUnknown)] object pDMGUIMgr);

        /// <summary>
        /// SizeConst 6 declares six doubles in a single array. ZoomToBoundingBoxC takes six
        /// separate scalars on its own DispId instead.
        /// </summary>
        [DispId(80 /*0x00000050*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ZoomToBoundingBox(
          [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 6)] double[] bbox);

        /// <summary>
        /// debugDataName is passed by reference as one sbyte, so the native side receives the
        /// address of that byte. The result is already typed as IAGMGE_DisplayDebugData, so no cast
        /// is needed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(81 /*0x00000051*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IAGMGE_DisplayDebugData get_DisplayDebugData(
          [In] ref sbyte debugDataName);

        /// <summary>
        /// Returns a typed interface wrapper. The managed wrapper's own lifetime is separate from
        /// whatever DestroyRedrawTracker does natively.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(82 /*0x00000052*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IAGRedrawTracker CreateRedrawTracker();

        /// <summary>
        /// The tracker is marshalled as its interface pointer. A null argument is passed as a null
        /// pointer, and how the native side handles it is not defined here.
        /// </summary>
        [DispId(83 /*0x00000053*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DestroyRedrawTracker(
          [In, MarshalAs(UnmanagedType.Interface)] IAGRedrawTracker redrawTracker);

        [DispId(84 /*0x00000054*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearDepthRectangles();

        /// <summary>
        /// Read-only int. The property name is the only sign here of where the value comes from.
        /// </summary>
        [DispId(85 /*0x00000055*/)]
        public virtual extern int TriadVisFromRegistry
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(85 /*0x00000055*/)] get;
        }

        [DispId(86 /*0x00000056*/)]
        public virtual extern int RulerVisFromRegistry
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(86 /*0x00000056*/)] get;
        }

        /// <summary>
        /// When omitted, the two trailing parameters default to 0 and 0.0 at the call site, so only
        /// CursorContourRadius is required.
        /// </summary>
        [DispId(87 /*0x00000057*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetParametersForPreviewCircle(
          [In] double CursorContourRadius,
          [In] int EnableContourOverMouseCursor = 0,
          [In] double cursorInnerContourRadius = 0d);

        /// <summary>
        /// The six coordinates are passed as individual doubles. Swapping a pair compiles
        /// unnoticed, because all six have the same type.
        /// </summary>
        [DispId(88 /*0x00000058*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ZoomToBoundingBoxC(
          [In] double x0,
          [In] double y0,
          [In] double z0,
          [In] double x1,
          [In] double y1,
          [In] double z1);

        /// <summary>
        /// labelsArray and colorArray are each passed by reference to a single element, not as
        /// marshalled arrays. numObjects travels as a separate int, and the wrapper does not check
        /// it against anything.
        /// </summary>
        [DispId(89 /*0x00000059*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RegenColorLegend(
          [In] int numObjects,
          [MarshalAs(UnmanagedType.BStr)] ref string labelsArray,
          [In] ref uint colorArray);

        [DispId(90 /*0x0000005A*/)]
        public virtual extern int AeroMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(90 /*0x0000005A*/)] get;
        }

        /// <summary>
        /// SliceTool (DispId 91) and SliceToolItf (DispId 94) are separate read-only IDispatch
        /// properties. This wrapper does not say whether they return the same object.
        /// </summary>
        [DispId(91 /*0x0000005B*/)]
        public virtual extern object SliceTool
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(91 /*0x0000005B*/)] get;
        }

        /// <summary>
        /// Readable and writable int, with both accessors on DispId 92.
        /// </summary>
        [DispId(92 /*0x0000005C*/)]
        public virtual extern int EnableActiveSlices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(92 /*0x0000005C*/)] get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(92 /*0x0000005C*/)]
            set;
        }

        [DispId(93 /*0x0000005D*/)]
        public virtual extern int SectionPlaneWindowVisibility
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(93 /*0x0000005D*/)] get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(93 /*0x0000005D*/)]
            set;
        }

        [DispId(94 /*0x0000005E*/)]
        public virtual extern object SliceToolItf
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(94 /*0x0000005E*/)] get;
        }

        /// <summary>
        /// The last entry point (DispId 95). Like the other commands, it forwards to the native
        /// object with no managed state and reports failure as a COMException.
        /// </summary>
        [DispId(95 /*0x0000005F*/)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResetCappingSurfaces();
    }
}
