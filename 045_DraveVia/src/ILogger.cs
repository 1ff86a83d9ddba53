namespace DraveVia
{
    /// <summary>
    /// A receiver of the solver's call logging; the frustum logging interface extends it.
    /// </summary>
    public interface ILogger
    {
    }
}
