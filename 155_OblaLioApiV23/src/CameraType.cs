namespace OblaLio.Api.V23
{
    /// <summary>
    /// The projection a camera's view uses; members in V13's order.
    /// </summary>
    public enum CameraType
    {
        Orthographic,
        Perspective
    }
}
