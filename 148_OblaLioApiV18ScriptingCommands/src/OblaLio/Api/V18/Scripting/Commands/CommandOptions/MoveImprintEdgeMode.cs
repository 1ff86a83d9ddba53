namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Defines the mode to use for imprint edges.
    /// </summary>
    public enum MoveImprintEdgeMode
    {
        FigureItOut = 0,
        Move = 1,
        ExtrudeFull = 2,
        ExtrudeWithCutout = 3,
        Imprint = 4,
        ExtrudeOnly = 5
    }
}
