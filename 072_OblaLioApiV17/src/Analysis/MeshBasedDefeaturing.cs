namespace OblaLio.Api.V17.Analysis
{
    /// <summary>
    /// Whether mesh defeaturing is automatic, user-defined or off.
    /// </summary>
    public enum MeshBasedDefeaturing
    {
        AutomaticallyDetermined,
        UserDefined,
        Off
    }
}
