/*
 * Minimal contract for objects attached to an IDocPackage through AddExtension; it only exposes
 * Clear.
 */
namespace OblaLio
{
    public interface IDocPackageExtension
    {
        void Clear();
    }
}
