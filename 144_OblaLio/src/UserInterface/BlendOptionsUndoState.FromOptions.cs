namespace OblaLio.UserInterface;

/// <summary>
/// The snapshot the pull tool's options take for undo.
/// </summary>
public partial class BlendOptionsUndoState
{
    /// <summary>
    /// Takes a snapshot of the blend options of the pull tool's options.
    /// </summary>
    public BlendOptionsUndoState(PullToolOptions options)
    {
        BlendFaces = options.BlendFaces;
        CreateRuledSurfaceBlend = options.CreateRuledSurfaceBlend;
        PeriodicBlend = options.PeriodicBlend;
        MergeType = options.ExtrudeType;
        RotationalBlend = options.RotationalBlend;
        CreateGlobalGuideBlend = options.CreateGlobalGuideBlend;
        ClockIt = options.ClockIt;
        MergeWireCoedge = options.MergeWireCoedge;
    }
}
