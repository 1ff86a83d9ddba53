/*
 * A DefaultScaleFormat subclass adding only a protected parameterless constructor.
 */
namespace OblaLio.Annotations
{
    [System.Serializable]
    internal class StubScaleFormat : DefaultScaleFormat
    {
        protected StubScaleFormat() { }
    }
}
