/*
 * Keeps the file path next to the caller's serialization options when a design is opened; the part
 * manager comes from the base class.
 */
using OblaLio.SessionCore;


namespace OblaLio.Commands
{
  internal class OpenDesignSaveLoadOptions : SaveLoadOptions
  {
    public OpenDesignSaveLoadOptions(GeometrySerializationOptions options, string fileName)
      : base(options)
    {
      this.FilePath = fileName;
    }
  }
}
