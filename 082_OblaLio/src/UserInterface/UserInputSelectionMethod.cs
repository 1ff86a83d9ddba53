namespace OblaLio.UserInterface
{
    /// <summary>
    /// How the user made a selection.
    /// </summary>
    public enum UserInputSelectionMethod
    {
        SingleClick,
        DoubleClick,
        Tree,
        PickBox,
        Unknown
    }
}
