namespace OblaLio.Commands
{
    /// <summary>
    /// What the fill does with a selection (the fill tool tells the user before it runs): nothing, cap
    /// an opening with a planar face, delete or merge edges and curves, patch an opening (with or without
    /// tangency, along guides, as a hole or a plane), remove faces (a fillet, with or without shrinking)
    /// and patch the gap, or simplify faces and edges.
    /// </summary>
    public enum FillAction
    {
        None,
        CreatePlanarFace,
        DeleteEdge,
        MergeCurve,
        MergeLaminarEdge,
        MergeManifoldEdge,
        Patch,
        PatchWithGuideNoTangent,
        PatchNoTangent,
        PatchHole,
        PatchOrSimplify,
        PatchPlane,
        RemoveAndPatch,
        RemoveFillet,
        ShrinkRemoveFillet,
        SimplifyEdge,
        SimplifyFace
    }
}
