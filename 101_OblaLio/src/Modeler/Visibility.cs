using System;

namespace OblaLio.Modeler
{
    [Flags]
    public enum Visibility
    {
        /// <summary>
        /// Zero, so HasFlag(Unknown) is true for every value; compare with equality instead.
        /// </summary>
        Unknown = 0,
        OutlineRegions_Hidden = HiddenRegular,
        VisibleRegular = 1 << 0,
        VisibleLaminar = 1 << 1,
        VisibleSilhouette = 1 << 2,
        VisibleTangent = 1 << 3,
        VisibleFlatBend = 1 << 4,
        /// <summary>
        /// Bits 0 to 4, value 31 (0x1F).
        /// </summary>
        Visible = VisibleRegular | VisibleLaminar | VisibleSilhouette | VisibleTangent | VisibleFlatBend,
        /// <summary>
        /// Thin and DetailViewClippedEdges are outside both Visible and Hidden.
        /// </summary>
        Thin = 1 << 5,
        DetailViewClippedEdges = 1 << 6,
        HiddenRegular = 1 << 7,
        HiddenLaminar = 1 << 8,
        Bit5 = Thin,
        DetailViewClippedEdge = DetailViewClippedEdges,
        Regular = VisibleRegular,
        HiddenSilhouette = 1 << 9,
        Tangent_Hidden = HiddenTangent,
        HiddenTangent = 1 << 10,
        HiddenFlatBend = 1 << 11,
        /// <summary>
        /// Bits 7 to 11, value 0xF80; bit 12 is left unnamed.
        /// </summary>
        Hidden = HiddenRegular | HiddenLaminar | HiddenSilhouette | HiddenTangent | HiddenFlatBend,
        Silhouette_Visible = VisibleSilhouette,
        Tangent_Visible = VisibleTangent,
        Interior = 1 << 13,
        Silhouette_Hidden = HiddenSilhouette,
        Exterior = 1 << 14,
        /// <summary>
        /// Omits Thin, DetailViewClippedEdges, Interior and Exterior.
        /// </summary>
        AllVisibilities = Visible | Hidden,
        AllStates = Interior | Exterior,
        AllVisibilitiesAndThicknesses = AllVisibilities | Thin | DetailViewClippedEdges,
        AnySilhouette = VisibleSilhouette | HiddenSilhouette,
        FlatBend = VisibleFlatBend,
        /// <summary>
        /// Sets every bit, including the unnamed bit 12 and everything above bit 14.
        /// </summary>
        All = -1,
        Fold_Hidden = HiddenFlatBend,
        TangentHidden = HiddenTangent,
        Fold_Visible = VisibleFlatBend,
        AnyVisible = Visible,
        Laminar_Visible = VisibleLaminar,
        OutlineRegions_Visible = VisibleRegular,
        Tangent = VisibleTangent,
        Selected = 1 << 18,
        VisibleThinRegular = VisibleRegular | Thin,
        Laminar = VisibleLaminar,
        VisibleThinSilhouette = VisibleSilhouette | Thin,
        VisibleThinTangent = VisibleTangent | Thin,
        VisibleThinLaminar = VisibleLaminar | Thin,
        None = Unknown,
        VisibleThin = Visible | Thin,
        VisibleMask = Visible,
        AllHidden = Hidden,
        AnyHidden = Hidden,
        VisibleAndHidden = AllVisibilities,
        Laminar_Hidden = HiddenLaminar,
        /// <summary>
        /// Scene-specific edges: the edges of a clipping cut.
        /// </summary>
        Scene = 1 << 15,
        /// <summary>
        /// Markings of a clipping surface.
        /// </summary>
        Surface = 1 << 16,
        /// <summary>
        /// Every bit, so any visibility bit set in a value shows through a mask with it.
        /// </summary>
        Any = All,
        AnyVisibleOrThin = VisibleThin,
        GraphicallyVisible = Visible,
        Hoverselect = 1 << 20,
        VisibleThinFlatBend = VisibleFlatBend | Thin,
        /// <summary>
        /// The clipped edges (of a detail view's clipping).
        /// </summary>
        Clipped = DetailViewClippedEdges,
        ModelClipped = DetailViewClippedEdges,
        RuntimeCutMask = 1 << 23,
        Highlight = 1 << 19,
        AllVisible = Visible,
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
    };
}
