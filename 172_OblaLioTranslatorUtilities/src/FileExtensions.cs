namespace OblaLio.TranslatorUtilities
{
    /// <summary>
    /// The suffixes of the program's own documents, as the file filters, the type table and the
    /// export code write them.
    /// </summary>
    public static class FileExtensions
    {
        /// <summary>A document of this program.</summary>
        public const string OblaLio = ".scdoc";

        /// <summary>A document saved for Discovery.</summary>
        public const string Discovery = ".dsco";
    }
}
