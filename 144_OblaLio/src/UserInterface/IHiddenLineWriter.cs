using System.IO;
using OblaLio.Addins;
using OblaLio.Annotations;
using OblaLio.Api.V222.Drawing;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Api.V222.Geometry;
using OblaLio.Api.V222;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Writes hidden-line data to a stream that the caller owns.
    /// </summary>
    public interface IHiddenLineWriter
    {
        void Write(Stream stream);
    }
}
