namespace OblaLio.Api.V13.Unsupported
{
    /// <summary>
    /// Marks CloudStichCommand, the remote entry point that sews design bodies. Its entry points are static,
    /// so the interface declares no members.
    /// </summary>
    public interface ICloudStichCommand
    {
    }
}
