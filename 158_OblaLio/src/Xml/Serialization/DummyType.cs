namespace OblaLio.Xml.Serialization
{
    /// <summary>
    /// Never instantiated: its type is the sentinel for "not computed yet" in Type-valued caches
    /// where null is a valid computed result.
    /// </summary>
    internal sealed class DummyType
    {
        private DummyType()
        {
        }
    }
}
