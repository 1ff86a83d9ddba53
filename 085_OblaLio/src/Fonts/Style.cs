/*
 * Font style choices, valued 0, 1 and 2 in declaration order.
 */
using OblaLio.Win32;

namespace OblaLio.Fonts
{
    public enum Style : int
    {
        Regular,
        Bold,
        Italic,
    }
}
