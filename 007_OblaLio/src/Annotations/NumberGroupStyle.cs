/*
 * Digit group separator choices: none, comma, period or apostrophe.
 */
namespace OblaLio.Annotations
{
    public enum NumberGroupStyle
    {
        None,
        Comma,
        Period,
        Apostrophe
    }
}
