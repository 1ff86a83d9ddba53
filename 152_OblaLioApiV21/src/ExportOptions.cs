namespace OblaLio.Api.V21
{
    /// <summary>
    /// The export settings Part.Export takes (as V16's and V23's). The V21 callers set none, so it
    /// holds none: an export runs with the user settings as they stand.
    /// </summary>
    public class ExportOptions
    {
        internal ExportOptions()
        {
        }
    }
}
