/*
 * Options for inserting a file: they keep the path and hand out an InsertSaveLoadManager built
 * from default geometry serialization options, the document and that path.
 */
using OblaLio.SessionCore;


namespace OblaLio.Commands
{
  public class InsertSaveLoadOptions : OblaLio.SessionCore.SaveLoadOptions
  {
    public InsertSaveLoadOptions(string fileName)
      : base(new GeometrySerializationOptions())
    {
      this.FilePath = fileName;
    }

    public override PackagePartArchiverManager CreatePartManager(Document doc)
    {
      return (PackagePartArchiverManager) new InsertSaveLoadManager(
        this.serializationOptions,
        doc,
        this.FilePath);
    }
  }
}
