/*
 * Writes the hidden-line output of views to the given stream.
 */
using System.IO;

namespace OblaLio.UserInterface
{
    public interface IViewsHiddenLinesWriter
    {
        void Write(Stream stream);
    }
}
