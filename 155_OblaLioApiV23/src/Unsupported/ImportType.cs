namespace OblaLio.Api.V23.Unsupported
{
    /// <summary>
    /// The importer a file type goes through (Application.SetTranslatorOptions), as
    /// ImportTypeHelper maps them to the translator's import types.
    /// </summary>
    public enum ImportType
    {
        IopHeavyweight,
        HoopsHeavyweight,
        HoopsLightweight
    }
}
