namespace OblaLio
{
    /// <summary>
    /// A surface that a boundary condition's locations use. NominalBoundaryConditionDef's
    /// UpdateSolutionItemLocations keeps a list of these while it rebuilds the locations; no caller
    /// reads a member of it.
    /// </summary>
    public class UsedSurface
    {
    }
}
