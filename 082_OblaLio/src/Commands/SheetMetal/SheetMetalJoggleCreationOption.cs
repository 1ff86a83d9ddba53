namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// How a joggle is made when a sheet metal edge is pulled: a bend over the flange, or the edge
    /// projected with straight (linear) or curved walls.
    /// </summary>
    public enum SheetMetalJoggleCreationOption
    {
        BendOverFlange,
        ProjectLinear,
        ProjectCurved,
    }
}
