namespace OblaLio.Commands
{
    /// <summary>
    /// The names the drawing sheet commands show in the undo history.
    /// </summary>
    internal static class NewDrawingSheetCommandResources
    {
        public static string NewDrawingSheetCommandName
        {
            get { return "New Drawing Sheet"; }
        }

        public static string NewEmptyDrawingSheetCommandName
        {
            get { return "New Empty Drawing Sheet"; }
        }

        public static string NewEngineeringNotebookCommandName
        {
            get { return "New Engineering Notebook"; }
        }

        public static string NewDesignAndDrawingSheetCommandName
        {
            get { return "New Design and Drawing Sheet"; }
        }
    }
}
