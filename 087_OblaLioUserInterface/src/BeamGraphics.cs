namespace OblaLio.UserInterface
{
    /// <summary>
    /// How a window draws beams: as wires, as their profiles, as bodies, faceted, or as shaded extrusions of
    /// their cross sections. Wire and Shaded are the names the window's beam display commands use for the
    /// wire frame and the shaded extrusion.
    /// </summary>
    public enum BeamGraphics
    {
        WireFrame,
        Profile,
        Body,
        Faceted,
        BeamExtruded,

        Wire = WireFrame,
        Shaded = BeamExtruded,
    }
}
