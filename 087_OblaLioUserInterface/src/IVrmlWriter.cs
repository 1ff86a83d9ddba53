using System.Windows.Forms;
using OblaLio.Mesh;
using System.Runtime.CompilerServices;

namespace OblaLio.UserInterface
{
    public interface IVrmlWriter
    {
        /// <summary>
        /// Writes the VRML export to the named file.
        /// </summary>
        void Save(string fileName);
    }
}
