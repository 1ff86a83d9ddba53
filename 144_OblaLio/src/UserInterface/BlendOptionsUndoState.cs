namespace OblaLio.UserInterface;

using OblaLio.Commands;

/// <summary>
/// State object for Blend Options.
/// </summary>
public partial class BlendOptionsUndoState : ILoftOptionsUndoState, IUIState
{
    /// <summary>
    /// Gets or sets a value indicating blend faces or not in direct mode.
    /// </summary>
    internal bool? BlendFaces { get; set; }

    /// <summary>
    /// Gets or sets a value indicating ruled surface blend or theta blend in direct mode.
    /// </summary>
    internal bool CreateRuledSurfaceBlend { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether periodic or not in direct mode.
    /// </summary>
    internal bool PeriodicBlend { get; set; }

    /// <summary>
    /// Gets or sets the merge type in direct mode.
    /// </summary>
    internal ExtrudeType MergeType { get; set; }

    /// <summary>
    /// Gets or sets a value indicating rotational or global end guide in direct mode.
    /// </summary>
    internal bool RotationalBlend { get; set; }

    /// <summary>
    /// Gets or sets a value indicating preserve fixed or closed end in direct mode.
    /// </summary>
    internal bool CreateGlobalGuideBlend { get; set; }

    /// <summary>
    /// Gets or sets a value indicating clockwise or counter-clockwise in direct mode.
    /// </summary>
    internal bool ClockIt { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to try to merge the profile or rail curves together.
    /// </summary>
    internal bool MergeWireCoedge { get; set; }

    /// <summary>
    /// Gets the interaction state name.
    /// </summary>
    public string Name => "PullOptionsUndoState";
}
