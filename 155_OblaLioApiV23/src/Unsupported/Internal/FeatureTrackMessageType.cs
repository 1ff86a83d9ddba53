
namespace OblaLio.Api.V23.Unsupported.Internal
{
    /// <summary>
    /// Severity of a message shown in the feature track.
    /// </summary>
    public enum FeatureTrackMessageType
    {
        Error = 0,
        Warning = 1
    }
}
