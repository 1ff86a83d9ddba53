namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Specifies surface and curve behaviour across the sections of a fill or loft: as a sketch
    /// sweep, perpendicular to the section, parallel to the layout plane, or free to twist. The
    /// members of the later versions' FillMode.
    /// </summary>
    public enum FillMode
    {
        Sketch,
        Section,
        Layout,
        ThreeD
    }
}
