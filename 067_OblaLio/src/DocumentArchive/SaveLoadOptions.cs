/*
 * Carries the file path for saving or loading, derived from a serialization id, and offers
 * overridable factories for part archiver managers and option objects.
 */
namespace OblaLio.DocumentArchive
{
    using System.Runtime.CompilerServices;

    public class SaveLoadOptions
    {
        public SaveLoadOptions(SerializationId id)
        {
            this.FilePath = GetPath(id);
        }

        public SaveLoadOptions()
        {
        }

        public string FilePath { get; set; }

        public virtual PackagePartArchiverManager CreatePartManager(Document doc) => 
            new PackagePartArchiverManager(doc);

        /// <summary>
        /// Empty ids give null; a document source is resolved through DocManager, a string source
        /// is itself the path, and any other source yields null from the failed cast.
        /// </summary>
        private static string GetPath(SerializationId id)
        {
            if (id.IsEmpty)
            {
                return null;
            }
            if (!(id.source is string))
            {
                IDocument source = id.source as IDocument;
                if (source != null)
                {
                    return DocManager.Instance.GetDocumentPath(source);
                }
            }
            return (id.source as string);
        }

        public virtual SaveLoadOptions GetOptions(SerializationId id) => 
            new SaveLoadOptions(id);
    }
}
