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
        // The constraint handlers' spelling of a single click (144 DCMRemoveConstraintHandler).
        Click = SingleClick,
        // The project and mirror tools' spellings: a selection from a worksheet, by a command, by painting
        // and by a click on a loop, each a kind of its own (the next values).
        Worksheet = Unknown + 1,
        Command,
        Paint,
        ClickOnLoop,
        // A click that toggles the picked object in or out of the selection: its own, after the kinds above.
        ToggleClick
    }
}
