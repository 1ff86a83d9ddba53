namespace OblaLio.Api.V17.Analysis
{
    /// <summary>
    /// Side on which proximity sizing looks for nearby geometry.
    /// </summary>
    public enum ProximityDirection
    {
        Automatic,
        Outwards,
        Inwards,
        Both
    }
}
