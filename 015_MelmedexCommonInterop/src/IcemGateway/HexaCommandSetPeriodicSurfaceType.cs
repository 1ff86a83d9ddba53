namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// The side argument of SetPeriodicSurface: the low and the high surface of a periodic pair.
    /// </summary>
    public enum HexaCommandSetPeriodicSurfaceType
    {
        TYPE_LOW = 0,
        TYPE_HIGH = 1
    }
}
