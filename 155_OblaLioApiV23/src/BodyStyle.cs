namespace OblaLio.Api.V23
{
    /// <summary>
    /// How a design body is drawn; DesignBody.Style maps it to the body's fill style (Opaque, Transparent,
    /// SurfaceColor, Inherit). Members in V13's order.
    /// </summary>
    public enum BodyStyle
    {
        Opaque,
        Transparent,
        Metal,
        Default
    }
}
