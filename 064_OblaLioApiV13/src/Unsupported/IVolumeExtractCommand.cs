namespace OblaLio.Api.V13.Unsupported
{
    /// <summary>
    /// Marks VolumeExtractCommand, the remote entry point that extracts a volume body. Its entry points are static,
    /// so the interface declares no members.
    /// </summary>
    public interface IVolumeExtractCommand
    {
    }
}
