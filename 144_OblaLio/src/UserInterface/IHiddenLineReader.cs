/*
 * Reads hidden-line data from a stream that the caller supplies.
 */
using System.IO;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public interface IHiddenLineReader
    {
        void Read(Stream stream);
    }
}
