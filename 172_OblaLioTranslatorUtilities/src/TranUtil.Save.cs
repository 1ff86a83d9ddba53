using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.TranslatorUtilities
{
    public static partial class TranUtil
    {
        /// <summary>
        /// Saves the part's document to fileName with the given serialization options, as a save
        /// command of the session (as SaveBeamProfileCommand saves a separated part). The file type is
        /// left open, as SaveDesignOptions.CreateSaveOptions leaves it when it is given default options.
        /// </summary>
        public static void SavePart(GeometrySerializationOptions options, IPart part, string fileName)
        {
            var saveOptions = new PartSaveOptions(options, part.Context.Document, fileName);
            Session.Current.ExecuteCommand(new SaveDocumentCommand(part.Context, saveOptions));
        }

        /// <summary>Save options of a part's document with the serialization options the caller gives.</summary>
        private sealed class PartSaveOptions : SaveDesignOptions
        {
            public PartSaveOptions(GeometrySerializationOptions options, IDocument doc, string fileName)
                : base(options, doc, fileName, null)
            {
            }
        }
    }
}
