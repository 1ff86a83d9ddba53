/*
 * Save settings for one document: the archive target, versioning flags and copy mode. GetOptions
 * builds a fresh options object for each related document from its serialization id. That derived
 * object carries over only SaveAsCopy, so every other flag starts at its default and has to be
 * read from the root options.
 */
using OblaLio.Serialization;

namespace OblaLio.DocumentArchive
{
  public class SaveOptions : SaveLoadOptions
  {
    public static readonly SaveOptions Default = new SaveOptions();

    private bool archiving;

    private string archivePath;

    public bool Archiving
    {
      get => archiving;
      set => archiving = value;
    }

    public string ArchivePath
    {
      get => archivePath;
      set => archivePath = value;
    }

    public bool SaveAsNewVersion { get; set; }

    public string SaveAsNewVersionPath { get; set; }

    private SaveOptions() { }

    public SaveOptions(IDocument doc) : base(SerializationId.Create(doc)) { }

    protected SaveOptions(IDocument doc, SaveOptions other) : this(doc) =>
      this.SaveAsCopy = other.SaveAsCopy;

    public bool SaveAsCopy { get; protected set; }

    public bool SaveAsNewVersionForUnfoldPart { get; set; }

    public bool SaveModifedAsNewVersion { get; set; }

    public bool SavingAs { get; set; }

    public bool SaveComponentsAsNewVersion { get; set; }

    public virtual SaveOptions GetOptions(IDocument doc) => new SaveOptions(doc, this);

    /// <summary>
    /// Sealed, so subclasses change per-document options only through the IDocument overload.
    /// </summary>
    public sealed override SaveLoadOptions GetOptions(SerializationId id) =>
      this.GetOptions(id.Document);
  }
}
