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
        ExtraLarge = XLarge
    }
}
