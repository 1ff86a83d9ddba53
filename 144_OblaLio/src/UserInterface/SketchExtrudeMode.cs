/*
 * Bit flags, so Auto and SheetMetal can be combined; None is zero.
 */
namespace OblaLio.UserInterface
{
    [System.Flags]
    public enum SketchExtrudeMode
    {
        None = 0x00,
        Auto = 0x01,
        SheetMetal = 0x02
    }
}
