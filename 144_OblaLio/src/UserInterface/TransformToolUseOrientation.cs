namespace OblaLio.UserInterface
{
    /// <summary>
    /// Which orientation the move tool's handles take: the default one, the selected object's
    /// (side), or the orientation stored with the store-orientation command.
    /// </summary>
    public enum TransformToolUseOrientation
    {
        Default,
        Side,
        Stored
    }
}
