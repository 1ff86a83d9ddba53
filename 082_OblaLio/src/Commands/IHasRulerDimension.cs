namespace OblaLio.Commands
{
    /// <summary>
    /// Marks a tool that shows a ruler dimension on its handles (the pull and move tools).
    /// </summary>
    public interface IHasRulerDimension
    {
        /// <summary>
        /// Shows the ruler dimension on the tool's handle (ToolManager's ruler command); with
        /// startInReanchor it starts by picking the dimension's base point.
        /// </summary>
        void CreateRulerDimension(bool startInReanchor);
    }
}
