namespace OblaLio.Api.V19
{
    /// <summary>
    /// Position of Tool Guide widget
    /// </summary>
    public enum ToolGuidePosition { Right, Left, Top, Bottom, NotShown }
}
