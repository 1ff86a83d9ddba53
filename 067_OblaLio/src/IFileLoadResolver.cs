/*
 * Produces a path string from a root document path and another path, and exposes a Force flag.
 */
namespace OblaLio
{
    public interface IFileLoadResolver
    {
        string ResolvePath(string rootDocumentPath, string path);
        bool Force { get; }
    }
}
