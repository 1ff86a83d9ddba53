namespace OblaLio.UserInterface
{
    /// <summary>
    /// Image size used for option buttons, from smallest to largest.
    /// </summary>
    public enum OptionImageSize
    {
        Small,
        Medium,
        Large,
        XLarge,
        Normal = Medium,
        ExtraLarge = XLarge,
        // The sizes in pixels, smallest to largest.
        Size16x16 = Small,
        Size24x24 = Medium,
        Size28x28 = Large,
        Size32x32 = XLarge,
        // The mesh shell tool's spellings: small images, with standard or double spacing (no option lays out
        // spacing, so both are the small size).
        SmallWithStandardSpacing = Small,
        SmallWithDoubleSpacing = Small
    }
}
