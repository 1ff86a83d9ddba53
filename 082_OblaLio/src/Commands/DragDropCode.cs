namespace OblaLio.Commands
{
    /// <summary>
    /// Where a dragged object is dropped relative to the object it is dropped on, in the order of the structure
    /// tree; None moves nothing.
    /// </summary>
    public enum DragDropCode
    {
        None = 0,
        Before = 1,
        After = 2,
        Nothing = None,
        Cancel = None,
        Unknown = None,
        BeforeEvaluation = Before,
        DropBefore = Before,
        AfterEvaluation = After,
        DropAfter = After,
    }
}
