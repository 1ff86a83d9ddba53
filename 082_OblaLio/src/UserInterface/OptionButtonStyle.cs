namespace OblaLio.UserInterface
{
    /// <summary>
    /// How an option button shows its image and text.
    /// </summary>
    public enum OptionButtonStyle
    {
        Default,
        TextOnlyAlways,
        ImageAndText,
        ImageOnlyAlways
    }
}
