/*
 * Declares the managed side of several COM types so that .NET code can call native graphics
 * components. It covers three creatable classes whose extern members the runtime forwards to COM
 * objects found by each class's Guid, a dual control interface, the enums that several of its
 * members pass and return, and two plain structs. No member has a managed body, so every call runs
 * in native code and all state lives in the native objects. A caller either constructs one of the
 * classes or holds an IDSGfxControl reference, and enum values cross the boundary as their
 * underlying int. Vtable callers bind members by declaration order and late-bound callers by
 * DispId, so order and ids matter as much as names.
 */
namespace Melmedex.Common.Interop.DSGfx
{
    /// <summary>
    /// Constructing this class with new makes the runtime create the COM object whose class ID is
    /// the Guid below, and each extern member is then routed to that object through IVariableData.
    /// ClassInterfaceAttribute 0 is ClassInterfaceType.None, so no class interface is exposed.
    /// TypeLibTypeAttribute 2 is TypeLibTypeFlags.FCanCreate, which marks the class as creatable.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [global::System.Runtime.InteropServices.GuidAttribute("56262023-d259-45cf-85cd-67b52700e9c3")]
    public class _DSGfxVariableDataClass : Melmedex.Common.Interop.Gfx.IVariableData
    {
        /// <summary>
        /// A COM property is one dispatch member with separate get and put calls, so the property
        /// and both accessors carry the same DispId, here 1.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        public virtual extern int DrawMode
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            get;
            // InAttribute marks the value as travelling to the native object only; the marshaler
            // copies nothing back after the call.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Takes no argument and returns nothing, so its effect can be seen only by reading
        /// GetMaxLabelStatus afterwards.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        public virtual extern void ToggleMaxLabel();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
        public virtual extern void ToggleMinLabel();

        /// <summary>
        /// In COM interop the bool return is marshaled by default as a VARIANT_BOOL, not as a
        /// 4-byte Win32 BOOL.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
        public virtual extern bool GetMaxLabelStatus();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
        public virtual extern bool GetMinLabelStatus();

        /// <summary>
        /// Shares DispId 6 across both accessors and uses the same VARIANT_BOOL marshaling as
        /// GetMaxLabelStatus.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
        public virtual extern bool Visibility
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Has no managed body, so no range check happens on this side and any int, including zero
        /// or negative values, reaches the native object unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
        public virtual extern int IsolineThickness
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Typed int rather than bool, so values other than 0 and 1 pass to the native object as
        /// they are.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
        public virtual extern int SmoothFlag
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}

namespace Melmedex.Common.Interop.DSGfx
{
    /// <summary>
    /// Created and routed the same way as _DSGfxVariableDataClass, but through
    /// IDSGeometryTessellationHelpers. Both methods return an IScenegraphNode interface pointer and
    /// take the same GeometryTessellationType argument. They differ only in whether the reference
    /// is a single uint or a shared array of them.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [global::System.Runtime.InteropServices.GuidAttribute("43d16796-3605-4f11-8385-90cc4217db9f")]
    public class _GeometryTessellationHelpersClass : Melmedex.Common.Interop.Gfx.IDSGeometryTessellationHelpers
    {
        /// <summary>
        /// MarshalAs Interface wraps the returned interface pointer in a runtime callable wrapper,
        /// and a null pointer arrives as null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNode GetTessellation(
                [global::System.Runtime.InteropServices.InAttribute()] uint reference, 
                [global::System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.GeometryTessellationType tessellationType);

        /// <summary>
        /// The ids travel as an ISharedUIntArray interface object rather than a managed uint[], so
        /// the caller must build that object before the call. A single tessellationType covers
        /// every id in the array.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNode GetTessellationForMultipleRefs(
                [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray pRefIds, 
                [global::System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.Gfx.GeometryTessellationType tessellationType);
    }
}

namespace Melmedex.Common.Interop.DSGfx
{
    /// <summary>
    /// Created and routed like the two classes above, through IDSStlFileReader; its one method
    /// turns a path and a progress callback into an IDSGeometryData interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [global::System.Runtime.InteropServices.GuidAttribute("e3225d5b-24c7-475f-934a-61c46695acd9")]
    public class _StlFileReaderClass : Melmedex.Common.Interop.Gfx.IDSStlFileReader
    {
        /// <summary>
        /// The path is marshaled as a BSTR, which the marshaler allocates for the call. The
        /// callback goes as an interface pointer, so a managed object implementing
        /// IDSStlFileReaderProgressCallback reaches native code through a COM callable wrapper.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.GfxObjects.IDSGeometryData ReadFromFile(
                [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath, 
                [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.Gfx.IDSStlFileReaderProgressCallback piPostProgressCallback);
    }
}

namespace Melmedex.Common.Interop.DSGfxControl
{
    /// <summary>
    /// Animation Commands
    /// </summary>
    public enum DSAnimationCommands
    {
        /// <summary>
        /// The values run from 0 to 5 without gaps, so default(DSAnimationCommands) and any
        /// zero-initialized field read as DSPlay.
        /// </summary>
        DSPlay = 0,
        DSStop = 1,
        DSPause = 2,
        DSRewind = 3,
        DSFastForward = 4,
        DSAnim = 5,
    }

    /// <summary>
    /// Browser modes
    /// </summary>
    public enum DSBrowserMode
    {
        /// <summary>
        /// Numbering starts at 1, so the 0 that default(DSBrowserMode) yields is not a named
        /// member.
        /// </summary>
        DSDefaultMode = 1,
        DSSketchMode = 2,
    }

    /// <summary>
    /// Supported cursor type
    /// </summary>
    public enum DSCursorType
    {
        /// <summary>
        /// The values run from 0 to 8 without gaps, so the default is ePointCursor. Among the
        /// declarations here, the type appears only as a parameter of IDSGFXCONTROL_DUMMY.
        /// </summary>
        ePointCursor = 0,
        ePanCursor = 1,
        eZoomCursor = 2,
        eRotateCursor = 3,
        ePickNextCursor = 4,
        eZoomWinCursor = 5,
        eFaceCursor = 6,
        eEdgeCursor = 7,
        eVertexCursor = 8,
    }

    /// <summary>
    /// Modify drag mode
    /// </summary>
    public enum DSGfxDragMode
    {
        /// <summary>
        /// eDragNone is 0, which is also the default, so an unset DSGfxDragMode field reads as
        /// eDragNone.
        /// </summary>
        eDragNone = 0,
        /// <summary>
        /// ePan through eZoomWindow are single bits 0x1, 0x2, 0x4 and 0x8, so they combine with OR:
        /// ePan | eRotate is 5. The enum has no Flags attribute, so ToString on that combination
        /// gives "5" rather than member names.
        /// </summary>
        ePan = 0x1,
        eZoom = 0x2,
        eRotate = 0x4,
        eZoomWindow = 0x8,
        /// <summary>
        /// eCutPlane 0x200000 and eDragCutPlane 0x400000 are single bits. eDragIsoSurface 0x500000
        /// is 0x400000 plus 0x100000, eRunCutPlane 0x600000 is 0x400000 plus 0x200000, and
        /// eDragRunCutPlane 0x700000 holds all three bits. So (mode &amp; eCutPlane) != 0 is true
        /// for eCutPlane, eRunCutPlane and eDragRunCutPlane alike, and only an equality test tells
        /// them apart.
        /// </summary>
        eCutPlane = 0x200000,
        eDragCutPlane = 0x400000,
        eDragIsoSurface = 0x500000,
        eRunCutPlane = 0x600000,
        eDragRunCutPlane = 0x700000,
        /// <summary>
        /// eGizmo 0x800000 is a single bit that shares no bit with any other member.
        /// </summary>
        eGizmo = 0x800000,
    }

    /// <summary>
    /// Modify picking mode
    /// </summary>
    public enum DSGfxPickMode
    {
        /// <summary>
        /// ePickOff is 0 and the default. ePickOn through ePickFEARayMode are single bits 0x1 to
        /// 0x40, and ePickFEABoxMode 0x80, ePickAnno3dMode 0x100 and ePickImportedObjects 0x200 are
        /// single bits too.
        /// </summary>
        ePickOff = 0,
        ePickOn = 0x1,
        ePickNext = 0x2,
        ePickVector = 0x4,
        ePickAxis = 0x8,
        ePickProbe = 0x10,
        ePickLabel = 0x20,
        ePickFEARayMode = 0x40,
        /// <summary>
        /// ePickBoxMode 0x70 equals ePickProbe | ePickLabel | ePickFEARayMode (0x10 + 0x20 + 0x40).
        /// A bit test for any of those three is therefore true for it, and only an equality test
        /// singles it out.
        /// </summary>
        ePickBoxMode = 0x70,
        ePickFEABoxMode = 0x80,
        /// <summary>
        /// ePickFEABoxVolumeMode 0x90 is 0x80 | 0x10, ePickFEALassoMode 0x93 adds 0x2 and 0x1, and
        /// ePickFEALassoExteriorMode 0x96 adds 0x4 and 0x2. So (mode &amp; ePickOn) != 0 holds for
        /// 0x93 but not 0x96, and all three pass bit tests for ePickFEABoxMode and ePickProbe.
        /// </summary>
        ePickFEABoxVolumeMode = 0x90,
        ePickFEALassoMode = 0x93,
        ePickFEALassoExteriorMode = 0x96,
        ePickAnno3dMode = 0x100,
        ePickImportedObjects = 0x200,
    }

    /// <summary>
    /// The values run from 0 to 2, so the default is ePickTypeGeometry. No other declaration here
    /// takes this type.
    /// </summary>
    public enum DSGfxPickType
    {
        ePickTypeGeometry = 0,
        ePickTypeMesh = 1,
        ePickTypeMeshRegion = 2,
    }

    /// <summary>
    /// Numbering starts at 1, so the default 0 names no button.
    /// </summary>
    public enum DSMouseButton
    {
        DSMouseButtonLeft = 1,
        DSMouseButtonMiddle = 2,
        DSMouseButtonRight = 3,
    }

    /// <summary>
    /// Modify part properties
    /// </summary>
    public enum DSPartProps
    {
        /// <summary>
        /// Starts at 1, so 0 is unnamed. This type is the prop argument of
        /// IDSGfxControl.PartPropChanged.
        /// </summary>
        DSPartVisibility = 1,
        DSPartSuppressed = 2,
    }

    public enum DSRenderMode
    {
        /// <summary>
        /// Starts at 1, so default(DSRenderMode) is 0 and matches neither member.
        /// </summary>
        eShadedRender = 1,
        eWireRender = 2,
    }

    /// <summary>
    /// An IUnknown-only interface with one method whose eight parameters are typed DSGfxDragMode,
    /// DSAnimationCommands, DSBrowserMode, DSCursorType, DSPartProps, DSRenderMode, PickingFilter
    /// and DSGfxPickMode. DSGfxPickType, DSMouseButton and SmartSelectEntityPickType are not among
    /// them.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("c574a174-5e16-40c4-8ad8-c7aa83c2b1d9")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGFXCONTROL_DUMMY
    {
        /// <summary>
        /// Parameter names play no part in a vtable call; only the parameter types and their order
        /// define the signature.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DUMMY_ENUM_REFERENCES(Melmedex.Common.Interop.DSGfxControl.DSGfxDragMode _BIDL_NAME_0000, Melmedex.Common.Interop.DSGfxControl.DSAnimationCommands _BIDL_NAME_0001, Melmedex.Common.Interop.DSGfxControl.DSBrowserMode _BIDL_NAME_0002, Melmedex.Common.Interop.DSGfxControl.DSCursorType _BIDL_NAME_0003, Melmedex.Common.Interop.DSGfxControl.DSPartProps _BIDL_NAME_0004, Melmedex.Common.Interop.DSGfxControl.DSRenderMode _BIDL_NAME_0005, Melmedex.Common.Interop.DSGfxControl.PickingFilter _BIDL_NAME_0006, Melmedex.Common.Interop.DSGfxControl.DSGfxPickMode _BIDL_NAME_0007);
    }

    /// <summary>
    /// Declared dual, so a client can call either through the vtable, where declaration order fixes
    /// each member's slot, or late-bound through IDispatch by DispIds 1 to 37. Inserting or
    /// reordering members changes vtable slots, and renumbering ids changes late-bound lookups.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("dd59efcb-3973-4180-842d-76533b15a587")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSGfxControl
    {
        /// <summary>
        /// Without PreserveSig, the int is the native method's retval value, not its HRESULT; a
        /// failing HRESULT surfaces as an exception. piCAL goes as a plain IUnknown pointer, so any
        /// COM-visible object passes the managed type check.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        int OnInit([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piCAL);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        int OnTerm();

        /// <summary>
        /// Typed IntPtr, so the value is pointer-sized: 8 bytes in a 64-bit process and 4 in a
        /// 32-bit one. EditorBrowsable Never hides it from IntelliSense, but it stays callable.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        System.IntPtr BackColor
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Marshaled as the enum's int value, so combined or unnamed values such as 0x3 pass
        /// unchanged in both directions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        Melmedex.Common.Interop.DSGfxControl.DSGfxDragMode DragMode
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Like DragMode, this crosses as an int, so overlapping values such as 0x93 are sent
        /// exactly as given.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        Melmedex.Common.Interop.DSGfxControl.DSGfxPickMode PickMode
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// These seven view methods and FitView take no arguments and return nothing. Their slots
        /// follow the PickMode setter in the order shown.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        void SetFrontView();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        void SetBackView();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        void SetTopView();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        void SetBottomView();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        void SetRightView();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        void SetLeftView();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        void SetIsoView();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        void FitView();

        /// <summary>
        /// Get-only, so it takes one slot instead of two. The marshaler converts the returned BSTR
        /// into a managed string and frees the native copy.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        string TooltipText
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        Melmedex.Common.Interop.DSGfxControl.DSRenderMode RenderMode
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// By-value parameters marshal in one direction only, even without InAttribute. _value is a
        /// raw uint, and prop is the only context the signature gives it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        void PartPropChanged(uint partId, Melmedex.Common.Interop.DSGfxControl.DSPartProps prop, uint _value);

        /// <summary>
        /// The count travels separately from the set object, so nothing in the signature checks
        /// that they agree.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        void UserSelectionChanged([global::System.Runtime.InteropServices.InAttribute()] int numSelected, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object selectSet);

        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        Melmedex.Common.Interop.DSGfxControl.PickingFilter PickFilter
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Passed by ref, so the marshaler sends the current value in and writes the result back
        /// into the caller's variable. The caller reads the object from that variable, not from a
        /// return value, and get_Light and get_Camera work the same way.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        void get_Stream3d([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] ref object pStream3d);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        void get_Light([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] ref object ppLight);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        void get_Camera([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] ref object ppCamera);

        /// <summary>
        /// The flag is a 4-byte int rather than a bool, so any nonzero or zero value passes
        /// unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        void Redraw(int bVisibilityChange);

        /// <summary>
        /// Follows the same retval rule as OnInit: the int comes back as a value, and a failing
        /// HRESULT throws.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        int SetGraphics([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pGraphics);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        void SetSelectionManager([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSelectMgr);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        void SetSketcher([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSketcher);

        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        Melmedex.Common.Interop.DSGfxControl.DSBrowserMode BrowserMode
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(26)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(26)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Crosses as the int behind DSAnimationCommands, 0 to 5 for the named members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        Melmedex.Common.Interop.DSGfxControl.DSAnimationCommands AnimationCommand
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(27)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(27)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A 16-bit signed value, so only -32768 to 32767 fits and a larger frame count cannot be
        /// expressed through this property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        short numberAnimationFramesCount
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(28)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(28)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Uses the same DSGfxDragMode type as DragMode but is a separate member with DispId 29,
        /// and nothing in this declaration links the two values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        Melmedex.Common.Interop.DSGfxControl.DSGfxDragMode MiddleButtonDragMode
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(29)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(29)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Typed int rather than bool, so visibility values pass as they are without any
        /// conversion.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        int LegendVisibility
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(30)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(30)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        void Draw([global::System.Runtime.InteropServices.InAttribute()] int drawID);

        /// <summary>
        /// Marshaled as IDispatch in both directions. The getter returns a late-bound object, and
        /// the setter hands the native side an IDispatch pointer for the value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        object LightD
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispIdAttribute(32)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(32)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(33)]
        void DrawSelectAll();

        /// <summary>
        /// Hidden from IntelliSense but callable, and it returns its int by the same retval rule as
        /// OnInit. The position travels as three separate doubles x, y and z rather than as a
        /// struct.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(34)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        int AddLabel([global::System.Runtime.InteropServices.InAttribute()] int dbid, [global::System.Runtime.InteropServices.InAttribute()] int clsid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsText, [global::System.Runtime.InteropServices.InAttribute()] double x, [global::System.Runtime.InteropServices.InAttribute()] double y, [global::System.Runtime.InteropServices.InAttribute()] double z);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(35)]
        void RemoveLabel([global::System.Runtime.InteropServices.InAttribute()] int labelId);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(36)]
        void DrawExtendToInstances();

        /// <summary>
        /// The argument crosses as an IDispatch pointer, so a managed object reaches native code
        /// through a COM callable wrapper.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(37)]
        void DrawMeshInformation([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piAnsInformationDisp);
    }

    /// <summary>
    /// Each member is a distinct power of two from 1 to 128, so filters combine with OR. For
    /// example, kdsFace | kdsEdge is 6, which names no member and, without a Flags attribute,
    /// prints as "6".
    /// </summary>
    public enum PickingFilter
    {
        kdsBody = 1,
        kdsFace = 2,
        kdsEdge = 4,
        kdsVertex = 8,
        kdsPickPoint = 16,
        kdsAllGeometry = 32,
        kdsSmartSelect = 64,
        kdsSmartSelectBody = 128,
    }

    /// <summary>
    /// Numbered 0 to 3 in the order vertex, edge, face, body, while PickingFilter gives vertex 8,
    /// edge 4, face 2 and body 1. A cast between the two therefore does not match names:
    /// kSmartSelectFace (2) becomes kdsFace, but kSmartSelectEdge (1) becomes kdsBody.
    /// </summary>
    public enum SmartSelectEntityPickType
    {
        kSmartSelectVertex = 0,
        kSmartSelectEdge = 1,
        kSmartSelectFace = 2,
        kSmartSelectBody = 3,
    }
}

namespace Melmedex.Common.Interop.DSLines
{
    /// <summary>
    /// A C# struct uses sequential layout by default, so the two 64-bit ids sit one after the other
    /// in 16 bytes, in declaration order.
    /// </summary>
    public struct DSSketchSegment
    {
        public ulong vertexOneId;
        public ulong vertexTwoId;
    }

    /// <summary>
    /// Three doubles in declaration order make 24 bytes under the default sequential layout, so
    /// swapping fields changes the memory order seen by any code that marshals the struct.
    /// </summary>
    public struct DSSketchVertex
    {
        public double x;
        public double y;
        public double z;
    }

    /// <summary>
    /// The values run from 0 to 18 without gaps, so default(DsConstructionLinePythonOperation) is
    /// DS_ConstructionLineUnknownOperation.
    /// </summary>
    public enum DsConstructionLinePythonOperation
    {
        DS_ConstructionLineUnknownOperation = 0,
        DS_ConstructionLineCreateConstructionLine = 1,
        DS_ConstructionLineCreateStraightLines = 2,
        DS_ConstructionLineCreatePlane = 3,
        DS_ConstructionLineFlipEdges = 4,
        DS_ConstructionLineModifyEdgeStart = 5,
        DS_ConstructionLineModifyEdgeEnd = 6,
        DS_ConstructionLineModifyPlane = 7,
        DS_ConstructionLineModifyEdgeVertex = 8,
        DS_ConstructionLineDeleteConstructionLine = 9,
        DS_ConstructionLineDeleteEdges = 10,
        DS_ConstructionLineDeletePlane = 11,
        DS_ConstructionLineAddToGeometry = 12,
        DS_ConstructionLineRemoveFromGeometry = 13,
        DS_ConstructionLineUpdateGeometry = 14,
        /// <summary>
        /// Redo 15 and Undo 16 are plain values in the same sequence and carry no bit meaning, so
        /// they must be compared by equality.
        /// </summary>
        DS_ConstructionLineRedo = 15,
        DS_ConstructionLineUndo = 16,
        DS_ConstructionLineReExecuteConstraints = 17,
        DS_ConstructionLineXmlImport = 18,
    }
}
