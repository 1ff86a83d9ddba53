namespace DraveVia
{
    /// <summary>
    /// Names one function of the solver for the frustum logging interface.
    /// </summary>
    public interface IFunctionId
    {
    }
}
