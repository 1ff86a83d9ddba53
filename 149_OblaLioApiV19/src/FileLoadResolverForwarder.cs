namespace OblaLio.Api.V19
{
    /// <summary>
    /// Adapts an add-in FileLoadResolver to the internal file load resolver interface.
    /// </summary>
    internal class FileLoadResolverForwarder : IFileLoadResolver
    {
        readonly FileLoadResolver resolver;

        public FileLoadResolverForwarder(FileLoadResolver resolver)
        {
            // The resolver is kept alive before it is stored, because every later document load
            // calls it.
            Api.KeepAlive(resolver, true);
            this.resolver = resolver;
        }

        public string ResolvePath(string rootDocumentPath, string path)
        {
            return resolver.ResolvePath(rootDocumentPath, path);
        }

        public bool Force
        {
            get { return resolver.Force; }
        }
    }
}
