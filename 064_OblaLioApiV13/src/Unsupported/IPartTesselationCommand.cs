namespace OblaLio.Api.V13.Unsupported
{
    /// <summary>
    /// Marks PartTesselationCommand, the remote entry point that returns review graphics of a part's design. Its entry points are static,
    /// so the interface declares no members.
    /// </summary>
    public interface IPartTesselationCommand
    {
    }
}
