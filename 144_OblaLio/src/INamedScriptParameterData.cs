namespace OblaLio
{
    /// <summary>
    /// Parameter data of a named script parameter (its value carries no unit).
    /// </summary>
    internal interface INamedScriptParameterData : IStoredSelectionParameterData
    {
    }
}
