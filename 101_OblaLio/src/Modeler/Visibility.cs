using System;

namespace OblaLio.Modeler
{
    [Flags]
    public enum Visibility
    {
        Regular = VisibleRegular,
        /// <summary>
        /// Zero, so HasFlag(Unknown) is true for every value; compare with equality instead.
        /// </summary>
        Unknown = 0,
        Tangent = VisibleTangent,
        Fold_Visible = VisibleFlatBend,
        VisibleRegular = 1 << 0,
        VisibleThinSilhouette = VisibleSilhouette | Thin,
        VisibleLaminar = 1 << 1,
        VisibleAndHidden = AllVisibilities,
        Laminar_Hidden = HiddenLaminar,
        Tangent_Visible = VisibleTangent,
        VisibleSilhouette = 1 << 2,
        OutlineRegions_Hidden = HiddenRegular,
        VisibleTangent = 1 << 3,
        VisibleFlatBend = 1 << 4,
        /// <summary>
        /// Bits 0 to 4, value 31 (0x1F).
        /// </summary>
        Visible = VisibleRegular | VisibleLaminar | VisibleSilhouette | VisibleTangent | VisibleFlatBend,
        Bit5 = Thin,
        AllHidden = Hidden,
        /// <summary>
        /// Thin and DetailViewClippedEdges are outside both Visible and Hidden.
        /// </summary>
        Thin = 1 << 5,
        DetailViewClippedEdges = 1 << 6,
        HiddenRegular = 1 << 7,
        HiddenLaminar = 1 << 8,
        HiddenSilhouette = 1 << 9,
        HiddenTangent = 1 << 10,
        Tangent_Hidden = HiddenTangent,
        HiddenFlatBend = 1 << 11,
        AnyVisibleOrThin = VisibleThin,
        Silhouette_Hidden = HiddenSilhouette,
        AnyHidden = Hidden,
        /// <summary>
        /// Bits 7 to 11, value 0xF80; bit 12 is left unnamed.
        /// </summary>
        Hidden = HiddenRegular | HiddenLaminar | HiddenSilhouette | HiddenTangent | HiddenFlatBend,
        Silhouette_Visible = VisibleSilhouette,
        Laminar = VisibleLaminar,
        /// <summary>
        /// Scene-specific edges: the edges of a clipping cut.
        /// </summary>
        Scene = 1 << 15,
        Interior = 1 << 13,
        Exterior = 1 << 14,
        /// <summary>
        /// Omits Thin, DetailViewClippedEdges, Interior and Exterior.
        /// </summary>
        AllVisibilities = Visible | Hidden,
        AllStates = Interior | Exterior,
        AllVisibilitiesAndThicknesses = AllVisibilities | Thin | DetailViewClippedEdges,
        RuntimeCutMask = 1 << 23,
        FlatBend = VisibleFlatBend,
        AnySilhouette = VisibleSilhouette | HiddenSilhouette,
        GraphicallyVisible = Visible,
        /// <summary>
        /// Sets every bit, including the unnamed bit 12 and everything above bit 14.
        /// </summary>
        All = -1,
        Fold_Hidden = HiddenFlatBend,
        TangentHidden = HiddenTangent,
        AllVisible = Visible,
        OutlineRegions_Visible = VisibleRegular,
        VisibleThinRegular = VisibleRegular | Thin,
        AnyVisible = Visible,
        Laminar_Visible = VisibleLaminar,
        /// <summary>
        /// The clipped edges (of a detail view's clipping).
        /// </summary>
        Clipped = DetailViewClippedEdges,
        ModelClipped = DetailViewClippedEdges,
        Selected = 1 << 18,
        VisibleThinTangent = VisibleTangent | Thin,
        VisibleThinLaminar = VisibleLaminar | Thin,
        VisibleThin = Visible | Thin,
        VisibleMask = Visible,
        Highlight = 1 << 19,
        DetailViewClippedEdge = DetailViewClippedEdges,
        Hoverselect = 1 << 20,
        VisibleThinFlatBend = VisibleFlatBend | Thin,
        /// <summary>
        /// Markings of a clipping surface.
        /// </summary>
        Surface = 1 << 16,
        /// <summary>
        /// Every bit, so any visibility bit set in a value shows through a mask with it.
        /// </summary>
        Any = All,
        /// <summary>
        /// Interaction states an edge rendering can carry.
        /// </summary>
        Selectable = 1 << 17,
        /// <summary>
        /// Above every flag: a value ordered below it can be shown (087 AreaCrossSectionCurve.IsVisible).
        /// </summary>
        NeverVisible = 1 << 21,
        /// <summary>
        /// Runtime bits of an edge's wire rendering (087 ThreadedBodyWireRenderingWrapper): RuntimeCutMask marks
        /// an edge that a thread display may cut at runtime, RuntimeMask makes it visible at runtime. Above
        /// NeverVisible; they are set on wire renderings only, never on area cross-section curves.
        /// </summary>
        RuntimeMask = 1 << 22,
        /// <summary>A rendering of a surface the hidden-line pass (046 DesignHiddenLineContext) could not handle; it is left out.</summary>
        BadSurface = 1 << 24,
    };
}
