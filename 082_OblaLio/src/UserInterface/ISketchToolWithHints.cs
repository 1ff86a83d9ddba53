/*
 * Lets a sketch tool accept snap messages appended to its hints.
 */
namespace OblaLio.UserInterface
{
    public interface ISketchToolWithHints
    {
        void AppendSnapMessage(string snapMessage);
    }
}
