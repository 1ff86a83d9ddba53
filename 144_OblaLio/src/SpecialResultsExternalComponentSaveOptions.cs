/*
 * A save-options type that overrides one factory method: CreatePartManager returns a
 * SpecialResultsExternalComponentSaveLoadManager, built from the base class's serializationOptions
 * and the given document, in place of whatever part manager the base would create.
 */
using OblaLio.UserInterface;
using System.Windows.Forms;

namespace OblaLio
{
    public class SpecialResultsExternalComponentSaveOptions : Session.SaveOptions
    {
        public SpecialResultsExternalComponentSaveOptions(GeometrySerializationOptions options, IDocument doc) 
            : base(options, doc)
        { }

        public override PackagePartArchiverManager CreatePartManager(Document doc)
        {                    
            return new SpecialResultsExternalComponentSaveLoadManager(serializationOptions, doc);
        }

    }

}
