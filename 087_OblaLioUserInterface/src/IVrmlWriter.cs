/*
 * Saves VRML output to the file with the given name.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace OblaLio.UserInterface
{
    public interface IVrmlWriter
    {
        void Save(string fileName);
    }
}
