namespace DraveVia
{
    /// <summary>
    /// Marks the node kinds that are parameters or variables, so the two can be tested together.
    /// </summary>
    internal interface IVariableParameterFunctions
    {
    }
}
