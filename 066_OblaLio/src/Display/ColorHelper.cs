/*
 * Reports a color opaque only when it is set with alpha 255.
 */
using System.Drawing;

namespace OblaLio.Display
{
    static class ColorHelper
    {
        public static bool IsOpaque(this Color color)
        {
            return !color.IsEmpty && color.A == 255;
        }
    }
}
