using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The program's save/load manager: the session core's geometry archivers (SaveLoadManagerBase, which also
    /// completes the package when the document is saved) and the package parts of the program itself. The managers
    /// of special saves (inserts, special results of external components) build on it. The file name, when given,
    /// is the file saved or opened (the windows part is read back only for it).
    /// </summary>
    public class SaveLoadManager : SessionCore.SessionCore.SaveLoadManagerBase
    {
        public SaveLoadManager(GeometrySerializationOptions options, Document doc)
            : this(options, doc, null)
        {
        }

        public SaveLoadManager(GeometrySerializationOptions options, Document doc, string fileName)
            : base(options, doc)
        {
            RegisterArchiver(new DocThumbnailArchiver(this));
            RegisterArchiver(new BodyFacetsArchiver(this));
            RegisterArchiver(new RenderListArchiver(this, GraphicsSceneContext.RenderListSerializer));
        }
    }
}
