namespace OblaLio.Commands
{
    /// <summary>
    /// Marks a tool that shows a ruler dimension on its handles (the pull and move tools).
    /// </summary>
    public interface IHasRulerDimension
    {
    }
}
