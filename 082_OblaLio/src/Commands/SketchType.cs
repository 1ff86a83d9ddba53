namespace OblaLio.Commands
{
    /// <summary>
    /// Maps to OblaLio.Sketch.Direction
    /// </summary>
    public enum SketchType
    {
        /// <summary>
        /// Standard sketch, XY plane
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Drawing sheet, XY plane
        /// </summary>
        DrawingSheet = 1,


        /// <summary>
        /// Layout, XZ plane
        /// </summary>
        Layout = 2

    }
}
