namespace OblaLio.Drawing
{
    /// <summary>
    /// The default note prefixes of the views placed from another view: an auxiliary or projected view is
    /// named "VIEW", a detail view "DETAIL", a section view "SECTION" (the defaults the detail settings start with).
    /// </summary>
    public static class ViewOrSectionPositionGeometry
    {
        public const string DefaultAuxiliaryPrefix = "VIEW";
        public const string DefaultProjectedPrefix = "VIEW";
        public const string DefaultDetailPrefix = "DETAIL";
        public const string DefaultSectionPrefix = "SECTION";
    }
}
