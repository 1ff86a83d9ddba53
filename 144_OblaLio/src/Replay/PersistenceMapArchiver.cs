using OblaLio.UserInterface;
using ScriptingContext.Api;
using System.IO;
using System.IO.Packaging;

namespace OblaLio.Replay
{
  /// <summary>
  /// Represents a archiver for persistence map data.
  /// </summary>
  public class PersistenceMapArchiver : PackagePartArchiver
  {
    private readonly IDocument doc;

    /// <summary>
    /// Initializes a new instance of the <see cref="PersistenceMapArchiver"/> class.
    /// </summary>
    public PersistenceMapArchiver(PackagePartArchiverManager manager)
        : base(manager, DocPackagePartId.CommandPersistenceMap)
    {
      doc = manager.Document;
    }

    #region PackagePartArchiver implementations

    /// <summary>
    /// When overridden in a derived class, indicates whether this <see cref="PackagePartArchiver"/> has
    /// contents that should be saved in an archive.
    /// </summary>
    /// <returns>True, if this <see cref="PackagePartArchiver"/> has contents to archive.</returns>
    public override bool HasContentsToSave
    {
      get
      {
        return CommandBinaryDataManager.Instance.HasData(doc);
      }
    }

    /// <summary>
    /// When overridden in a derived class, saves the managed part to a storage in the document package.
    /// </summary>
    /// <param name="part">The package part.</param>
    public override void Save(IDocPackagePart part)
    {
      // Persistence maps are saved only while SpecialResultsActive is set, although
      // HasContentsToSave can report data at other times.
      if (!ApplicationHelper.Instance.SpecialResultsActive)
        return;
      
      var storage = part.GetStorage("persistenceMap.bin", true);
      if (storage == null)
        return;
      using (Stream stream = storage.Open(FileMode.Create, FileAccess.Write))
        CommandBinaryDataManager.Instance.Serialize(doc, stream);
    }

    /// <summary>
    /// When overridden in a derived class, loads data from a storage in the document package to the 
    /// managed part.
    /// </summary>
    /// <param name="part">The package part.</param>
    public override void Load(IDocPackagePart part)
    {
      var storage = part.GetStorage("persistenceMap.bin", false);
      if (storage == null)
        return;

      using (Stream stream = storage.Open(FileMode.Open, FileAccess.Read))
        CommandBinaryDataManager.Instance.Deserialize(doc, stream);
    }

    #endregion
  }
}
