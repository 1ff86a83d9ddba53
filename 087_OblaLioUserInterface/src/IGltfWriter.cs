/*
 * Saves to the named file in the given length unit.
 */
using OblaLio.Numeric;
using System.Security.Principal;

namespace OblaLio.UserInterface
{
    public interface IGltfWriter
    {
        void Save(string fileName,LengthType lengthType);
    }
}
