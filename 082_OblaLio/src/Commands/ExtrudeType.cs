namespace OblaLio.Commands
{
    /// <summary>
    /// How an extrude combines with existing bodies.
    /// </summary>
    public enum ExtrudeType
    {
        /// <summary>
        /// No extrude mode is chosen.
        /// </summary>
        None = 0,
        /// <summary>
        /// add from  surface bodies, otherwise force independent unless...
        /// all selection is lying on the same plane, then create new surfaces on that plane and sketch.
        /// </summary>
        Add = 1,
        /// <summary>
        /// cut from surface bodies, otherwise force independent
        /// </summary>
        Cut = 2,
        /// <summary>
        /// The Force values apply one mode outright, without the fallbacks described for Add and
        /// Cut.
        /// </summary>
        ForceAdd = 3,
        ForceCut = 4,
        ForceIndependent = 5,
        ForceNewSurface = 6,
        /// <summary>
        /// A forced extrude whose mode is not one of the specific Force values.
        /// </summary>
        Force = 7,
        /// <summary>
        /// An extrude that makes a circular face (the edge pull's circular mode): its own kind after Force.
        /// </summary>
        CircularFace = 8,
        // The 3D sketch tools' spellings: their unforced mode (the merge toggle's off state, and the
        // sphere's change-face default) is Add; forced merging is ForceAdd. A blended sweep is a kind of
        // its own (numbered apart, at 18, from the pull tool's kinds).
        ForceIndependentMerge = Add,
        ChangeFace = Add,
        ForceMergeBodies = ForceAdd,
        Blend = 18,
        // The pull and loft tools' spellings: no mode chosen is the default; their merge, cut,
        // independent and new-surface buttons apply that mode outright.
        Default = None,
        MergeBodies = ForceAdd,
        CutMaterial = ForceCut,
        IndependentBody = ForceIndependent,
        Independent = ForceIndependent,
        NewSurface = ForceNewSurface,
        // The pull tool's other spellings. A plain pull, an auto-detected mode and a standard
        // extrude choose no mode; a new solid or surface body is the forced independent or
        // new-surface mode; Solid and Surface are the unforced picks SetExtrudeMode makes from the
        // face normal; the emboss, intersect, thicken, sided and create modes are kinds of their own.
        Standard = None,
        AutoDetect = None,
        AddNew = ForceAdd,
        NewSolidBody = ForceIndependent,
        NewSurfaceBody = ForceNewSurface,
        ForceSurface = ForceNewSurface,
        AddEmboss = 9,
        Intersect = 10,
        ThickenThin = 11,
        ThickenNoThin = 12,
        SingleSided = 13,
        DoubleSidedNoMidSurface = 14,
        Solid = 15,
        Surface = 16,
        Create = 17,
        // The default pull behaviours: always create is the forced independent body, always join the
        // forced add (merge).
        ForceCreate = ForceIndependent,
        ForceMergeResult = ForceAdd,
        // The loft scripts' spellings: a new body is the forced independent mode; adding material
        // is the forced add, as cutting material is the forced cut.
        NewBody = ForceIndependent,
        AddMaterial = ForceAdd,
        // The V16 edge pull's unwritten default (its options' zero, None).
        ForceIntersect = None,
        // The blend puller's forced solid: material added (merged) outright.
        ForceSolid = ForceAdd
    }
}
