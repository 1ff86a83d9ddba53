using System.IO;
using System.IO.Packaging;
using OblaLio.UserInterface;

namespace OblaLio
{
  class HiddenLinesArchiver : PackagePartArchiver
  {
    private IHiddenLineWriter writer;

    /// <summary>
    /// Initializes a new instance of the <see cref="HiddenLinesArchiver"/> class.
    /// </summary>
    public HiddenLinesArchiver(PackagePartArchiverManager manager)
      :base(manager, DocPackagePartId.HiddenLines)
    {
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
        // The writer is created lazily and cached. Save relies on HasContentsToSave having run
        // first, or writer is null.
        if (this.writer == null)
          this.writer = HiddenLineSerializer.CreateWriter(this.Manager.Document);
        return this.writer != null;
      }
    }

    /// <summary>
    /// When overridden in a derived class, saves the managed part to a storage in the document package.
    /// </summary>
    /// <param name="part">The package part.</param>
    public override void Save(IDocPackagePart part)
    {
      using(Stream stream = PackagePartArchiver.OpenForWrite(part))
        if(stream != null)
          this.writer.Write(stream);
    }

    /// <summary>
    /// When overridden in a derived class, loads data from a storage in the document package to the 
    /// managed part.
    /// </summary>
    /// <param name="part">The package part.</param>
    public override void Load(IDocPackagePart part)
    {
      IHiddenLineReader reader = HiddenLineSerializer.CreateReader(this.Manager.Document);
      if (reader == null)
        return;

      using (Stream stream = PackagePartArchiver.OpenForRead(part))
        if (stream != null)
          reader.Read(stream);
    }
  }
  #endregion
}
