/*
 * Saves XAML output to the named file, with lengths in the given LengthType.
 */
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    public interface IXamlWriter
    {
        void Save(string fileName, LengthType lengthType);
    }
}
