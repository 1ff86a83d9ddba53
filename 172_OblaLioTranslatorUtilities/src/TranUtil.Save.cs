using OblaLio.UserInterface;

namespace OblaLio.TranslatorUtilities
{
    public static partial class TranUtil
    {
        /// <summary>
        /// Saves the part's document to fileName with the given serialization options, as the import
        /// command saves an imported part into its own file (Session.Save with the program's save options).
        /// </summary>
        public static void SavePart(GeometrySerializationOptions options, IPart part, string fileName)
        {
            var saveOptions = new Session.SaveOptions(options, part.Context.Document) { FilePath = fileName };
            Session.Current.Save(part.Context, saveOptions);
        }
    }
}
