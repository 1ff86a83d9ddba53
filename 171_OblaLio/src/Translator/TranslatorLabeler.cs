using System.Collections.Generic;
using System.IO;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;

namespace OblaLio.Translator
{  
  /// <summary>
  /// How each type of file is imported: the session's choice of importer a type, set where the
  /// modelers start (Initialize), by journals and by the API; a type not set takes the default.
  /// </summary>
  class TranslatorOptions
  {
    /// <summary>The importers a file can go through; Disable switches the import of the type off.</summary>
    public enum ImportType
    {
      Disable,
      IopHeavyweight,
      HoopsHeavyweight,
      HoopsLightweight,
      /// <summary>The second-generation (Stride) import, which keeps the file's ids.</summary>
      SecondGen,
    }

    private readonly Dictionary<FileTypes, ImportType> importTypes = new Dictionary<FileTypes, ImportType>();
    private readonly ImportType defaultImportType;

    public TranslatorOptions ()
      : this(ImportType.IopHeavyweight)
    {
    }

    private TranslatorOptions (ImportType defaultImportType)
    {
      this.defaultImportType = defaultImportType;
    }

    private static TranslatorOptions instance = new TranslatorOptions();

    public static TranslatorOptions Instance
    {
      get { return instance; }
    }

    /// <summary>
    /// Starts the options of the session: Discovery and the ACIS modeler import through the
    /// second-generation translators; other sessions through the interop translators. The
    /// translators' folder is the program's (exeFolder), where each translator finds its own.
    /// </summary>
    public static void Initialize (bool isDisco, bool isAcis, string exeFolder)
    {
      instance = new TranslatorOptions((isDisco || isAcis) ? ImportType.SecondGen : ImportType.IopHeavyweight);
    }

    public ImportType GetImportTypeForFileType (FileTypes fileType)
    {
      ImportType importType;
      return importTypes.TryGetValue(fileType, out importType) ? importType : defaultImportType;
    }

    public void SetImportTypeForFileType (FileTypes fileType, ImportType importType)
    {
      importTypes[fileType] = importType;
    }
  }
  public interface ITranslatorLabeler
  {
    TranslatorLabelerType LabelerType { get; }

    /// <summary>
    /// Parameter is a binary writer, not a file path; whatever this writes, LoadFromStream must
    /// read back in the same order.
    /// </summary>
    void SaveToStream(BinaryWriter path);
    void LoadFromStream(BinaryReader path);

    void LabelEntities(IList<TranUtil.DataArray> datas, bool appendPartName);

    string GetBodyUniqueName(ISolidBody body);
    string GetFaceUniqueName(IFace face);
    string GetEdgeUniqueName(IEdge edge);
  }
  public enum TranslatorLabelerType
  {
    /// <summary>
    /// Zero is the enum default, so an unset labeler type reads as UnknownLabeler.
    /// </summary>
    UnknownLabeler = 0,
    WelsaZaLabeler = 1,
    SpatialIOpLabeler = 2,
  };
}
