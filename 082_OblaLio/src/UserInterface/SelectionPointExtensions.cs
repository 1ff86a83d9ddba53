namespace OblaLio.UserInterface
{
    /// <summary>
    /// Makes selection points of objects the code holds rather than picks.
    /// </summary>
    public static class SelectionPointExtensions
    {
        /// <summary>
        /// A selection point of the object alone: no picked point, no selection info.
        /// </summary>
        public static ISelectionPoint CreateSelectionPoint(this IEvaluation eval)
        {
            return new SelectionPoint(eval);
        }
    }
}
