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
        Unknown,
        // A selection made by the program rather than picked (170 StructureViewPanel).
        Other = Unknown,
        // A click that toggles the picked object in or out of the selection: its own, after Unknown.
        ToggleClick = 5
    }
}
