namespace OblaLio.Commands
{
    /// <summary>
    /// The environment a fill works in: a 2D sketch, a 2D section, a layout, or 3D. The API versions'
    /// FillMode (V16, V17, V18, V23) map to these members by name, in the same order.
    /// </summary>
    public enum FillMode
    {
        Sketch,
        Section,
        Layout,
        ThreeD
    }
}
