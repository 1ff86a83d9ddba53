using OblaLio.Geometry;
using System;
using System.Drawing;
using OblaLio.Modeler;
using DxWrapper;
using Box = OblaLio.Geometry.Box;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Numeric;
using OblaLio.UserInterface.Implementation;

namespace OblaLio.UserInterface
{
    [Flags]
    public enum UpdateSceneType
    {
        /// <summary>
        /// RedrawAll is zero, so it cannot be tested with HasFlag; compare it by equality.
        /// </summary>
        RedrawAll = 0x0000,
        RedrawEtc = 0x0001,
        RedrawMsc = 0x0002,
        /// <summary>
        /// RedrawPending is both partial redraw bits together, so it means Etc and Msc are both
        /// pending.
        /// </summary>
        RedrawPending = RedrawEtc | RedrawMsc,

        /// <summary>
        /// UpdateBoundBox sits in a high bit so it can be combined with the redraw bits.
        /// </summary>
        UpdateBoundBox = 0x0400,        // set Style = 0 to add for the entire scene

        /// <summary>
        /// Spellings callers use for a whole redraw (model, camera, background, colours, visibility): the same as RedrawAll.
        /// </summary>
        All = RedrawAll,
        Full = RedrawAll,
        FULL = RedrawAll,
        FullUpdate = RedrawAll,
        UpdateAll = RedrawAll,
        UpdateAndRepaintAll = RedrawAll,
        AllGraphics = RedrawAll,
        AllScenes = RedrawAll,
        Scenes = RedrawAll,
        Scene = RedrawAll,
        Both = RedrawAll,
        Graphics = RedrawAll,
        GraphicsRefresh = RedrawAll,
        GraphicsButNotTessellations = RedrawAll,
        GraphicsMode = RedrawAll,
        Geometry = RedrawAll,
        GEOMETRY_ORIGINAL_OR_COMPLETE = RedrawAll,
        Model = RedrawAll,
        ModelView = RedrawAll,
        UpdateModel = RedrawAll,
        UpdateModelAndClear = RedrawAll,
        Bodies = RedrawAll,
        BodyDisplays = RedrawAll,
        BodyModified = RedrawAll,
        ResultFailed = RedrawAll,
        Design = RedrawAll,
        DesignGraphics = RedrawAll,
        Parts = RedrawAll,
        Basket = RedrawAll,
        RebuildFaceted = RedrawAll,
        DirtyCachedView = RedrawAll,
        VideoMemory = RedrawAll,
        Render = RedrawAll,
        Rendering = RedrawAll,
        RenderRecord = RedrawAll,
        KeepChanged = RedrawAll,
        RenderActiveView = RedrawAll,
        RestoreRenderingScene = RedrawAll,
        ForceRender = RedrawAll,
        ForceUpdate = RedrawAll,
        Refresh = RedrawAll,
        RefreshImmediate = RedrawAll,
        RefreshDisplay = RedrawAll,
        RefreshContainerOrRebuild = RedrawAll,
        Redraw = RedrawAll,
        ImmediateRedraw = RedrawAll,
        Immediate = RedrawAll,
        Optimized = RedrawAll,
        Real = RedrawAll,
        OpaquesOverTransient = RedrawAll,
        Project = RedrawAll,
        CameraChanged = RedrawAll,
        Viewport = RedrawAll,
        View = RedrawAll,
        ActiveView = RedrawAll,
        Window = RedrawAll,
        HostAndScene = RedrawAll,
        SceneOrCursor = RedrawAll,
        Visibility = RedrawAll,
        Visual = RedrawAll,
        Display = RedrawAll,
        UpdateSceneColors = RedrawAll,
        Color = RedrawAll,
        UpdateBackground = RedrawAll,
        Default = RedrawAll,
        Standard = RedrawAll,
        General = RedrawAll,
        Normal = RedrawAll,
        Basic = RedrawAll,
        Clear = RedrawAll,
        LAYOUT = RedrawAll,
        Commit = RedrawAll,
        Content = RedrawAll,
        Objects = RedrawAll,
        SpecialResults = RedrawAll,
        Post = RedrawAll,
        PhysicsRegeneration = RedrawAll,
        Assets = RedrawAll,
        StateChange = RedrawAll,
        History = RedrawAll,
        ExternalDisplay = RedrawAll,

        /// <summary>
        /// Spellings for the overlays drawn over the cached bodies (selection, preselection, datums, sketches, analysis and tool previews): the same as RedrawEtc.
        /// </summary>
        Selection = RedrawEtc,
        SelectionChange = RedrawEtc,
        AllSelectionChanges = RedrawEtc,
        SelectionOnly = RedrawEtc,
        Select = RedrawEtc,
        SelectGeometry = RedrawEtc,
        WindowSelectionAndFlags = RedrawEtc,
        Pick = RedrawEtc,
        Preselection = RedrawEtc,
        Hover = RedrawEtc,
        Highlight = RedrawEtc,
        HighlightersAndPreview = RedrawEtc,
        Overlay = RedrawEtc,
        OverlayOnly = RedrawEtc,
        OverlayGeometry = RedrawEtc,
        Annotation = RedrawEtc,
        IndependentOnly = RedrawEtc,
        RedrawTextObjects = RedrawEtc,
        Datums = RedrawEtc,
        Helper = RedrawEtc,
        Grid = RedrawEtc,
        Axes = RedrawEtc,
        Tools = RedrawEtc,
        AffectedObjectsOnly = RedrawEtc,
        ScreenSpace = RedrawEtc,
        PageView = RedrawEtc,
        Segment = RedrawEtc,
        FilterChange = RedrawEtc,
        EntitityGraphics = RedrawEtc,
        ExecuteGraphics = RedrawEtc,
        DynamicPreview = RedrawEtc,
        DynamicGeometry = RedrawEtc,
        Preview = RedrawEtc,
        PreviewOnly = RedrawEtc,
        Gizmos = RedrawEtc,
        Future = RedrawEtc,
        ListenerUiUpdate = RedrawEtc,
        UpdateOrigin = RedrawEtc,
        UpdateTransition = RedrawEtc,

        /// <summary>
        /// Spellings for the graphics drawn every frame over the cached image (cursor, handlers, tool graphics): the same as RedrawMsc.
        /// </summary>
        Transient = RedrawMsc,
        InteractionOnly = RedrawMsc,
        InteractionVisibleOnly = RedrawMsc,
        Minimal = RedrawMsc,
        MinimalUiRedraw = RedrawMsc,
        ScreenOnly = RedrawMsc,
        Pickbox = RedrawMsc,
        QueryCursor = RedrawMsc,
        Draw = RedrawMsc,
        DrawOrderOnly = RedrawMsc,
        ActiveToolUpdates = RedrawMsc,
        Active = RedrawMsc,

        /// <summary>
        /// None takes the next free bit, so it matches no redraw case and UpdateScene redraws nothing.
        /// </summary>
        None = 0x0004,
    };

    public enum VEType
    {
        /// <summary>
        /// vCoord is zero; the order of these values matters wherever they are cast to or from int.
        /// </summary>
        vCoord = 0,
        vIntColor,
        vDoubleColor,
        vNormal,
        fIndex,
        tIndex,
        fIntColor,
        fDoubleColor,
        other,
    };

    public enum VEFormat
    {
        /// <summary>
        /// Binary variants: BBE is big endian and BLE little endian, as named in PLY headers.
        /// </summary>
        ASCII,
        BBE,
        BLE,
    };

    public enum VEImportState
    {
        None,
        Element,
        Vertices,
        Faces,
    };

    [Flags]
    internal enum FrameType
    {
        /// <summary>
        /// Bit flags, with RxRz equal to 1|2 and RxRzRt equal to 1|2|4.
        /// </summary>
        Rx = 1,
        Rz = 2,
        Rt = 4,
        RxRz = 3,
        RxRzRt = 7,
    };

    public enum OnSelectingMode
    {
        Add, Remove, Replace
    }

    [Flags]
    internal enum PhysGxState : uint
    {
        /// <summary>
        /// Flags split into v and h bits per kind, so one mask holds both states for every element.
        /// </summary>
        Undefined = 0x00,
        vFace = 0x01,
        hFace = 0x02,
        vEdge = 0x04,
        hEdge = 0x08,
        vCurve = 0x10,
        hCurve = 0x20,
        vPlane = 0x40,
        hPlane = 0x80,
        vFacevPlane = vFace | vPlane,
        hFacehPlane = hFace | hPlane,
        vEdgevPlane = vEdge | vPlane,
        hEdgehPlane = hEdge | hPlane,
        /// <summary>
        /// vAny is 0x55 and hAny is 0xAA, so a single AND tests any element in either group.
        /// </summary>
        vAny = vFace | vEdge | vCurve | vPlane,
        hAny = hFace | hEdge | hCurve | hPlane
    }

    struct PhysicsSpringItem
    {
        internal IPhysicsConditionDisplay display;
        internal PcGraphics gx;
    }

    internal struct PhysicsContactEntry
    {
        internal PhysicsConditionRenderItem item;
        // details for cached result info, cannot access ContactTopoInfo yet because result are usually available after geometry update
        internal GraphicsSceneContext.ContactPairRange range;
    }

    public enum MesherState
    {
        Inactive,
        Updating,
        Paused,
        /// <summary>The mesher is not running (GraphicsScene draws no mesher button then).</summary>
        Off = Inactive,
        /// <summary>The meshing module's spellings: updating on its own, kept from updating on its own, switched off.</summary>
        AutoEnable = Updating,
        ProhibitAutoUpdate = Paused,
        Disable = Inactive,
    };

    /// <summary>
    /// Stored as short to keep the field small.
    /// </summary>
    internal enum UpdateStatus : short
    {
        NeedsUpdate,
        Updating,
        Updated,
        /// <summary>087 GraphicsScene's spelling of NeedsUpdate (the grid extent is rebuilt).</summary>
        NotUpdated = NeedsUpdate,
    };

    internal class CachedPlaneItem
    {
        internal Point3D pos;
        internal Vector3 normal;
    }

    /// <summary>
    /// Both the old and new boxes are passed, so handlers can compare them.
    /// </summary>
    public delegate void OnSceneBoxChangedEvent(GraphicsScene scene, Box oldBox, Box newBox);
    public delegate void OnStopAnimateProjectionEvent(GraphicsScene scene);
    public delegate void OnSelectedSceneChanged(GraphicsScene oldScene, GraphicsScene newScene);
    public delegate void OnResumeGraphicsDelegate();
    internal delegate void OnMouseUpDelegate();

    /// <summary>
    /// TouchState is a bit mask, and several gesture states can be active at once.
    /// </summary>
    [Flags]
    public enum TouchState
    {
        None = 0,
        Mouse = 1,           // native mouse events
        Down = 2,            // for short movements
        Hover = 4,           // WM_POINTERHOVER
        Pan = 8,             // WM_POINTERACTIVATE
        Zoom0 = 0x10,        // WM_POINTERACTIVATE; also mouse 1
        Zoom1 = 0x20,        // Zoom -- two fingers down, moved apart -> also mouse 2
        Zoom2 = 0x40,        // Scroll
        /// <summary>
        /// Zoom is 0x70 and combines the three zoom stages; test it with a nonzero AND, not
        /// equality.
        /// </summary>
        Zoom = Zoom0 | Zoom1 | Zoom2,        // Zoom
        Rotate0 = 0x80,      // WM_POINTERACTIVATE
        Rotate1 = 0x100,     // Rotate -- two fingers down, rotated around -> also in mouse 2
        Rotate2 = 0x200,     // Twist
        /// <summary>
        /// Rotate is 0x380 and combines the three rotate stages.
        /// </summary>
        Rotate = Rotate0 | Rotate1 | Rotate2,      // Rotate
        Spin = 0x400,    // WM_POINTERENTERED -- i.e. Pan willl not start
        DoubleClick = 0x800, // WM_POINTERDOUBLETAP
        TripleClick = 0x1000, // touch: two fingers doubletap or slow doubletap -> also in mouse 2
        GestureDown = 0x2000,    // WM_POINTERDOWN
        Up = 0x4000,         // WM_POINTERUP
        Hover2 = 0x8000,     // WM_POINTERHOVER second one
        Menu = 0x10000,      // WM_POINTERHOLD -- i.e. Pan will not start
        Down2 = 0x20000,
        Down3 = 0x40000,
        Menu2 = 0x80000,      // triple that acquired cursor menu locked
        Mouse2 = 0x100000,
        Button = 0x200000,
        PickBox = 0x400000, // touch assist box
        Hover3 = 0x800000, // WM_POINTERBOTHHOVER
        Down4 = 0x1000000, // go into hover mode
        GestureMove = 0x2000000, // a Gesture has moved the camera
        Pie = 0x4000000, // Pie menu state
        /// <summary>
        /// Hold3 is the top bit used here, 0x8000000; any new state needs a higher unused bit.
        /// </summary>
        Hold3 = 0x8000000, // transition state
        /// <summary>
        /// A loupe's double or triple click has made its selection: the gesture is over (the next
        /// unused bit).
        /// </summary>
        Done = 0x10000000,
        SingleTouch = Down,  // one finger down
    }

    /// <summary>
    /// Explicit layout overlays every field at offset zero, so writing one field reinterprets the
    /// same bytes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct Var
    {
        /// <summary>
        /// Byte0 to Byte7 give the eight bytes of Double; the byte order follows the machine,
        /// little endian on Windows x86.
        /// </summary>
        [FieldOffset(0)]
        public byte Byte0;
        [FieldOffset(1)]
        public byte Byte1;
        [FieldOffset(2)]
        public byte Byte2;
        [FieldOffset(3)]
        public byte Byte3;
        [FieldOffset(4)]
        public byte Byte4;
        [FieldOffset(5)]
        public byte Byte5;
        [FieldOffset(6)]
        public byte Byte6;
        [FieldOffset(7)]
        public byte Byte7;
        [FieldOffset(0)]
        public short Short;
        [FieldOffset(0)]
        public ushort Ushort;
        /// <summary>
        /// Int and Uint share four bytes, so setting Int to -1 makes Uint read 4294967295.
        /// </summary>
        [FieldOffset(0)]
        public int Int;
        [FieldOffset(0)]
        public uint Uint;
        [FieldOffset(0)]
        public float Float;
        /// <summary>
        /// Double spans all eight bytes, so writing any narrower field leaves the other bytes from
        /// the earlier value.
        /// </summary>
        [FieldOffset(0)]
        public double Double;
    }

    public enum LegendDirection
    {
        Decending, Assending, Mirror,
        // The mesh quality legend's spellings: a normal legend ascends, an inverted one descends, and
        // the maximum corner angle's legend (bad at both ends) is the mirrored one.
        Normal = Assending, Inverted = Decending, MaxAngle = Mirror
    }

    public enum SizeLegendDlgHitTest
    {
        Empty,
        Bar,
        Text
    }

    public enum SnapEditFormResult
    {
        OK,
        Cancel,
        Next,
        Click,
        // Callers' spellings: Okay is OK, OKNext is Next, Escape is Cancel; a re-anchoring accept and an
        // accept by the mouse entering the field take the next values.
        Okay = OK,
        OKNext = Next,
        Escape = Cancel,
        Reanchor = 4,
        OKMouseEnter = 5,
        // The dimension editors' spellings: cancelled is Cancel, confirming the value is OK; invalid text and an
        // unknown result are their own (after OKMouseEnter = 5).
        Cancelled = Cancel,
        ConfirmValue = OK,
        InValidText = 6,
        Unknown = 7,
        // More callers' spellings: Accept and Enter are OK (the value accepted), Canceled is Cancel;
        // Dismissed (the field closed without accepting or cancelling) and Finished (editing ended
        // after the values were taken) take the next values (after Unknown = 7).
        Accept = OK,
        Enter = OK,
        Canceled = Cancel,
        Dismissed = 8,
        Finished = 9,
        // Accepted, Updated and the misspelt Accpet callers write are OK too; Preview (a value shown
        // while it is typed, not yet accepted) takes the next value.
        Accepted = OK,
        Accpet = OK,
        Updated = OK,
        Preview = 10,
        // More callers' spellings of an accepted value: Ok, Success, Default, Return, CheckMark, Post,
        // KeyPost and NormalUpdate are OK; Tab moves on as Next; Discard is Cancel; STATUS_PREVIEW is
        // Preview. Resetting the current value, an incomplete entry, an accept that creates several,
        // the two lock kinds and an accept that also extrudes take the next values (after Preview = 10).
        Ok = OK,
        Success = OK,
        Default = OK,
        Return = OK,
        CheckMark = OK,
        Post = OK,
        KeyPost = OK,
        NormalUpdate = OK,
        Tab = Next,
        Discard = Cancel,
        STATUS_PREVIEW = Preview,
        ResetCurrentValue = 11,
        STATUS_INCOMPLETE = 12,
        CreateMultiple = 13,
        EnForeverLocked = 14,
        EnOnceLocked = 15,
        AcceptAndExtrude = 16
    }

    public enum ZoomLegendDlgHitTest
    {
        Empty,
        /// <summary>The scene's spelling of Empty: nothing of the legend under the cursor.</summary>
        None = Empty,
        Bar,
        Text
    }

    public enum MinimalMoveGizmoMode
    {
        Line = 0,
        Disk = 1,
        /// <summary>Draws the gizmo's axis lines (GraphicsScene.DrawMoveGizmo).</summary>
        Axis = 2,
        /// <summary>The translate handles' gizmo: the arrow of Line.</summary>
        Translate = Line,
        Translating = Line,
        /// <summary>The rotate handles' gizmo: the disk of Disk.</summary>
        Selected = Disk,
        Pressed = Disk,
        XAxis = Disk,
    }

    public enum MarkupObjType
    {
        /// <summary>
        /// Values start at one, so a zero value is not a valid markup type.
        /// </summary>
        Pen = 1,   //PEN_OBJ
        Line = 2,   //LINE_OBJ
        Text = 3,   //TEXT_OBJ
    };

    public enum RenderingFilter
    {
        /// <summary>
        /// All is zero and applies no filter; the other two values are opposite filters on the same
        /// flag.
        /// </summary>
        All = 0x0,
        NoDetailClippedEdges = 0x1,   // Filter out any render items with this flag
        DetailClippedEdgesOnly = 0x2,  // Filter out any render items without this flag
        ModelAndPaper = 0x4,  // Model and paper space drawn together (the next bit)
    };

    public struct UndoDeleteMeshFacetInfo
    {
        /// <summary>
        /// Start and End bound the deleted run, so an undo can reinsert it in the same place.
        /// </summary>
        public int Start;
        public int End;
        public float[] Facets;
        public int[] Indices; // tags
        /// <summary>
        /// Original indices are kept alongside the tags so the first ordering can be restored.
        /// </summary>
        public int[] OriginalIndices;
    }

    internal struct PerFaceColor
    {
        internal Technique tech;
        internal Material material;
        /// <summary>
        /// The run array is indexed by tag index, so its length must cover every tag in the mesh.
        /// </summary>
        internal MeshRenderingRun[] rendering;      // per tag index
    };

    internal struct PerFacePdColor
    {
        internal Technique tech;
        internal Material material;
        internal PunchCapDisplay pd;
        internal MeshRenderingRun[] rendering;      // per tag index
    };

    internal struct PerFaceTexture
    {
        internal Material material;
        internal ColorTexture colorTexture;
        internal MeshRenderingRun[] rendering;      // per tag index
    };

    internal struct PerFacePdTexture
    {
        internal Material material;
        internal ColorTexture colorTexture;
        internal PunchCapDisplay pd;
        internal MeshRenderingRun[] rendering;      // per tag index
    };

    internal enum PlyElement
    {
        /// <summary>
        /// Undefined is minus one so it stays apart from Unknown, which is zero.
        /// </summary>
        Undefined = -1,
        Unknown = 0,
        Vertex,
        Face,
        TriStrip
    }

    // used to pass overlay info to mesher thread
    internal struct ThreadOverlay
    {
        internal IFace face;
        internal ColorValue color;
        /// <summary>
        /// uvBox holds the UV bounds as four components, and uvScale holds the scale on each axis.
        /// </summary>
        internal Vector4 uvBox;
        internal Vector2 uvScale;
    }

    public enum LoadXamlOption
    {
        ConnectedMesh,
        GraphicsOnly,
        Solid,
        Lightweight,

        // The facet importer's spellings (ImportFacetsHelper): Ignore loads no facet bodies (what
        // a lightweight import forces), Facets the plain facets, Normal facets with edges, Highline
        // the finer set; each is the member its input option names.
        Ignore = Lightweight,
        Facets = GraphicsOnly,
        Normal = ConnectedMesh,
        Highline = Solid,
    }
}
