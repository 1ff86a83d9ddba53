/*
 * Writes hidden-line data to a stream that the caller supplies.
 */
using System.IO;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public interface IHiddenLineWriter
    {
        void Write(Stream stream);
    }
}
