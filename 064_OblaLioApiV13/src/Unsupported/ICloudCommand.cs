namespace OblaLio.Api.V13.Unsupported
{
    /// <summary>
    /// Marks CloudCommand, the remote entry point that dispatches encoded client commands. Its entry points are static,
    /// so the interface declares no members.
    /// </summary>
    public interface ICloudCommand
    {
    }
}
