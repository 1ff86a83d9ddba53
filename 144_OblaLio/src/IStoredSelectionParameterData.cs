namespace OblaLio
{
    /// <summary>
    /// Parameter data of a stored selection (a named selection or a named script parameter).
    /// </summary>
    internal interface IStoredSelectionParameterData : IParameterData
    {
    }
}
