using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Bit flags that may be combined, for example Primary | Highlight = 5; None (0) means no flag
    /// is set.
    /// </summary>
    [Flags]
    public enum SelectionType
    {
        None = 0,
        /// <summary>087 GraphicsScene's spelling of None: a note not selected.</summary>
        Unselected = None,
        Selected = Primary,
        Primary = 1,
        Secondary = 2,
        /// <summary>087 GraphicsScene's spelling of Secondary: the active (secondary) face.</summary>
        SecondaryFace = Secondary,
        Highlight = 4,
        CustomHighlight = 8,
        Custom = 16,
        /// <summary>The first custom bucket: drawn in the style's own color, as Custom.</summary>
        CustomSelect1 = Custom,
        ByParent = 32,
        SkipDraw = 64,
        SketchMirror = 128,
        Sketch2D = SketchMirror,
        NeighboringEdge = 256,
        PinnedSource = 512,
        Subject = 1024,
        Cap = 2048,
        /// <summary>
        /// A visibility pass (087 ControlPointDrawMethods skips the spline outline in it): a bit of
        /// its own, after Face's. It stands here so that Mono's Enum.ToString names the other values
        /// as before.
        /// </summary>
        Visibility = 134217728,
        EditSection = 4096,
        PreSelected = 8192,
        /// <summary>088 WindowContext's spelling of PreSelected: the preselection bucket.</summary>
        Preselection = PreSelected,
        PreSelectedBody = 16384,
        ToolPreSelected = 32768,
        SkipAppearance = 65536,
        BoundaryRepresentation = 131072,
        View = 262144,
        QuickView = 524288,
        Near = 1048576,
        Normal = Primary,
        // Picked by the user (170 StructureViewPanel lights up tree nodes of such selections): the primary selection.
        Mouse = Primary,
        PreviewSelectionHighlight = Highlight,
        NominalFace = 2097152,
        NominalEdge = 4194304,
        /// <summary>The host preselects nominal faces and edges (GraphicsScene highlights block edges then).</summary>
        NominalLevelEntity = NominalFace | NominalEdge,
        OverlayFill = 8388608,
        Preview = 16777216,
        /// <summary>A hint overlay (drawing views hinted under the cursor); its own bit, above the low three.</summary>
        Hint = 33554432,
        HintUnselected = Hint,
        HintSelected = Hint | Primary,
        /// <summary>A face drawn in a caller's own color (its own bit, after Hint).</summary>
        Face = 67108864,
        /// <summary>Drawn as a selected item's parent: the same bit as ByParent.</summary>
        Parent = ByParent,
        // The tools' styles: a mirror is the sketch mirror style; a draft base face, wire drawn over shading and a
        // suppressed pre-highlight each take the next free bit; All is every style.
        Mirror = SketchMirror,
        DraftBaseFace = 268435456,
        WireOnShaded = 536870912,
        PreHighlightSup = 1073741824,
        All = -1,
        // The tools' spellings: a selected object is the primary selection, a preselected one the preselection
        // style, and a pre-highlight the preview selection highlight.
        Select = Primary,
        Preselect = PreSelected,
        Prehighlight = Highlight,
        // More tools' styles: Preselected is PreSelected, FlashHighlight a highlight and BrighterRegions a
        // highlight in the style's color; an edge style is the nominal edge's, a face rubber band the face's;
        // the deleting, curves, entire-object and transparent-with-silhouette styles are drawn in the style's
        // own color (Custom).
        Preselected = PreSelected,
        FlashHighlight = Highlight,
        BrighterRegions = CustomHighlight,
        Edge = NominalEdge,
        FaceRubberBand = Face,
        Deleting = Custom,
        Curves = Custom,
        Entire = Custom,
        TransparentWithOpaqueSilhouette = Custom,
        // The problem areas' styles: a face's edges in the nominal edge style, the dashed outline in the style's own color.
        FaceEdge = NominalEdge,
        Dash = Custom,
        // The slice preview's limited-transparency styles: highlighted and selected, highlighted only, selected only.
        LimitedTransparentHighlightSelection = Highlight | Primary,
        TransparentHighlightHidden = Highlight,
        LimitedTransparentStatic = Primary
    }
}
