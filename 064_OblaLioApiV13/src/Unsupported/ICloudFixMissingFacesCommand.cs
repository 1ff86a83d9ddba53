namespace OblaLio.Api.V13.Unsupported
{
    /// <summary>
    /// Marks CloudFixMissingFacesCommand, the remote entry point that fixes missing faces. Its entry points are static,
    /// so the interface declares no members.
    /// </summary>
    public interface ICloudFixMissingFacesCommand
    {
    }
}
