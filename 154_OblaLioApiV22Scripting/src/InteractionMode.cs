namespace OblaLio.Api.V22
{
    /// <summary>
    /// The interaction mode of a window, as V23's; Pan is the 3D (solid) mode with the program's
    /// pan tool (its "Pan" command) active.
    /// </summary>
    public enum InteractionMode
    {
        Sketch = 0,
        Section = 1,
        Solid = 2,
        Pan = 3
    }
}
