namespace OblaLio.Api.V16.Geometry
{
    /// <summary>
    /// Descriptions of the add-in buttons of the geometry-creating commands.
    /// </summary>
    public static class DescriptionText
    {
        public const string SketchCircleDescripiton = "Creates a circle on the specified plane.";
    }
}
