namespace OblaLio.Commands
{
    /// <summary>
    /// Collects the bodies, faces and curves a split produced.
    /// </summary>
    public class SplitCommandResults : CommandResults
    {
    }
}
