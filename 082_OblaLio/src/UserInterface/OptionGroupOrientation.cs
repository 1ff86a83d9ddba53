namespace OblaLio.UserInterface
{
    /// <summary>
    /// Direction in which an option group lays out its items. Row and Col are other spellings of
    /// Horizontal and Vertical; HorizontalWrap and ForcedHorizontal lay out as Horizontal (the
    /// option panels know only the two directions).
    /// </summary>
    public enum OptionGroupOrientation
    {
        Horizontal,
        Vertical,
        Row = Horizontal,
        Col = Vertical,
        HorizontalWrap = Horizontal,
        ForcedHorizontal = Horizontal
    }
}
