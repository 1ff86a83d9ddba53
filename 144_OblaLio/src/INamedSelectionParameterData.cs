namespace OblaLio
{
    /// <summary>
    /// Parameter data of a named selection (a group whose dimension value the parameter drives).
    /// </summary>
    internal interface INamedSelectionParameterData : IStoredSelectionParameterData
    {
    }
}
