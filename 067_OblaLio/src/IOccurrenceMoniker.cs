namespace OblaLio
{
    /// <summary>
    /// A moniker of an occurrence, whatever its evaluation type: it names the instance the
    /// occurrence goes through.
    /// </summary>
    public interface IOccurrenceMoniker : IHasInstanceMoniker, IMoniker
    {
    }
}
