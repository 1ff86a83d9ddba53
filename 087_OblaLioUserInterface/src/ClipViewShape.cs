namespace OblaLio.UserInterface
{
    /// <summary>
    /// The shape of a window's clip view: what stays visible is inside a box, a sphere or a
    /// cylinder placed at the clip frame, its size given by the clip radius.
    /// </summary>
    public enum ClipViewShape
    {
        /// <summary>No clip view shape (what the API's unknown shapes map to).</summary>
        None,
        Box,
        Sphere,
        Cylinder,
    }
}
