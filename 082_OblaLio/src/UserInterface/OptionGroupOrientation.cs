namespace OblaLio.UserInterface
{
    /// <summary>
    /// Direction in which an option group lays out its items.
    /// </summary>
    public enum OptionGroupOrientation
    {
        Horizontal,
        Vertical
    }
}
