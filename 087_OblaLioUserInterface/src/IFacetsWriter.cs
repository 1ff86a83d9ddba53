/*
 * One method: write the facets to a stream supplied by the caller.
 */
using System.IO;

namespace OblaLio.UserInterface
{
    public interface IFacetsWriter
    {
        void Write(Stream stream);
    }
}
