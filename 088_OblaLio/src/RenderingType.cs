namespace OblaLio
{
    /// <summary>
    /// How a highlighted line (<see cref="IGraphics.HighLightLine"/>) is drawn: the display mode of the
    /// scene it lies in (wireframe, shaded, x-ray, which the scene draws each in its own halo), or the
    /// role of the line (selection, sketch, overlay...), which is drawn with the plain halo.
    /// </summary>
    public enum RenderingType
    {
        Neutral,
        Wireframe,
        Shaded,
        Xray,
        Wire,
        Outline,
        Planar,
        Point,
        Overlay,
        XOR,
        Picked,
        Selected,
        Selection,
        Selection1,
        SelectionDashed0,
        Sketch,
        SketchConstruction,
        SilhouetteSketch,
    }
}
