using System.Drawing;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A color chosen in a tool's options; the value is the color.
    /// </summary>
    public interface IColorOption : IValueOption<Color>, IOverlayHelpId
    {
    }
}
