/*
 * Declares an image value option with a settable image key.
 */
using System.Drawing;

namespace OblaLio.UserInterface
{
    public interface IImageOption : IValueOption<Image>, IOption
    {
        string ImageKey { get; set; }
    }
}
