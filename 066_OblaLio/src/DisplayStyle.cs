namespace OblaLio
{
    /// <summary>
    /// How a line is drawn against the depth of the scene: a Hidden line is hidden by what lies in front
    /// of it (depth tested), an AlwaysOnTop line is drawn over everything (LineAppearance's default).
    /// </summary>
    public enum DisplayStyle
    {
        Normal = 0,
        Hidden = 1,
        AlwaysOnTop = 2
    }
}
