/*
 * Within Commands this name hides the session base class. It supplies a SaveLoadManager built from
 * its serialization options, the document and FilePath.
 */
using OblaLio.SessionCore;


namespace OblaLio.Commands
{
  internal class SaveLoadOptions : OblaLio.SessionCore.SaveLoadOptions
  {
    public SaveLoadOptions(GeometrySerializationOptions options)
      : base(options)
    {
    }

    public override PackagePartArchiverManager CreatePartManager(Document doc)
    {
      return (PackagePartArchiverManager) new SaveLoadManager(this.serializationOptions, doc, this.FilePath);
    }
  }
}
