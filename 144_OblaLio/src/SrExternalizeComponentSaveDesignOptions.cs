/*
 * Save options for externalizing a component, obtainable only through the static factory because
 * the constructor is private. CreatePartManager gives archiving to a
 * SpecialResultsExternalComponentSaveLoadManager built from the stored serialization options and
 * the document.
 */
using OblaLio.Api.V23;
using OblaLio.Api.V23.Extensibility;
using OblaLio.UserInterface;

namespace OblaLio
{
  public class SrExternalizeComponentSaveDesignOptions : SaveDesignOptions
  {
    public static SrExternalizeComponentSaveDesignOptions CreateExternalizeComponentSaveOptions(GeometrySerializationOptions serializationOptions, IDocument doc, string fileName, FileTypes? fileType)
    {
      var instance = new SrExternalizeComponentSaveDesignOptions(serializationOptions, doc, fileName, fileType);
      return instance;
    }


    /// <summary>
    /// All arguments are passed unchanged to the base options.
    /// </summary>
    private SrExternalizeComponentSaveDesignOptions(GeometrySerializationOptions serializationOptions, IDocument doc, string fileName, FileTypes? fileType)
      : base(serializationOptions, doc, fileName, fileType)
    {
    }
    

    // Set up archivers.
    public override PackagePartArchiverManager CreatePartManager(Document doc)
    {
      // Save-time archiving for this option type goes through SpecialResultsExternalComponentSaveLoadManager.
      return new SpecialResultsExternalComponentSaveLoadManager(this.serializationOptions, doc);
    }
  }
}
