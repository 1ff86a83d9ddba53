namespace OblaLio.Api.V23.Unsupported
{
    /// <summary>
    /// The file types whose import can be set through Application.SetTranslatorOptions, in the
    /// order FileTypeHelper maps them to the program's file types.
    /// </summary>
    public enum FileType
    {
        CatiaV5,
        Step,
        Iges,
        Creo,
        SolidWorks,
        Inventor,
        JT,
        Rhino
    }
}
