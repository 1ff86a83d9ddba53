namespace OblaLio.UserInterface
{
    /// <summary>
    /// A handle an add-in tool creates and owns (IAddInTool.Handles); the API wraps it as a Handle.
    /// </summary>
    public interface IAddInHandle
    {
    }
}
