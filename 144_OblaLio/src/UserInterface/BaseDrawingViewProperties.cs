namespace OblaLio.UserInterface
{
    /// <summary>
    /// The strings of the drawing view tools' options (the broken-out section's depth group reads
    /// its header here). They stand in OblaLio.Properties.Resources (src/Properties/Resources.resx),
    /// so this class reads that manifest.
    /// </summary>
    internal static class BaseDrawingViewProperties
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("OblaLio.Properties.Resources", typeof(BaseDrawingViewProperties).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string Depth
        {
            get { return ResourceManager.GetString("Depth", Culture); }
        }
    }
}
