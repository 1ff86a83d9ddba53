namespace DraveVia
{
    /// <summary>
    /// Marks the node kinds that are dimensions, radii or equations, so they can be tested together.
    /// </summary>
    internal interface IDimensionRadiusEquationFunctions
    {
    }
}
