using System.IO;
using OblaLio.Addins;
using OblaLio.Annotations;
using OblaLio.Api.V222;
using OblaLio.Api.V222.Drawing;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Graphics;
using OblaLio.GraphicsScene;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Reads hidden-line data from a stream that the caller owns.
    /// </summary>
    public interface IHiddenLineReader
    {
        void Read(Stream stream);
    }
}
