namespace OblaLio.Api.V19
{
    /// <summary>
    /// Implement this class to resolve where the files a document refers to are loaded from.
    /// Resolvers are registered by calling Application.AddFileLoadResolver.
    /// </summary>
    public abstract class FileLoadResolver : KeepAliveObject
    {
        /// <summary>
        /// Maps the path of a file that the root document refers to onto the path to load it from.
        /// Return null to leave the path unresolved.
        /// </summary>
        /// <param name="rootDocumentPath">The path of the root document.</param>
        /// <param name="path">The path of the referenced file.</param>
        public abstract string ResolvePath(string rootDocumentPath, string path);

        /// <summary>
        /// When true, the resolver is asked for every referenced file, before the file is looked
        /// for where the document says it is.
        /// </summary>
        public abstract bool Force { get; }
    }
}
