namespace OblaLio.Api.V13
{
    internal static class PanelHelper
    {
        /// <summary>
        /// Maps the public Panel enum onto the host's enum. Structure and any unlisted value both
        /// map to Structure, so a new Panel member silently falls back there until a case is added.
        /// </summary>
        public static OblaLio.Panel ToInternal(this Panel panel)
        {
            switch (panel)
            {
                default: return OblaLio.Panel.Structure;
                case Panel.Structure: return OblaLio.Panel.Structure;
                case Panel.Selection: return OblaLio.Panel.Selection;
                case Panel.Layers: return OblaLio.Panel.Layers;
                case Panel.Groups: return OblaLio.Panel.Groups;
                case Panel.Views: return OblaLio.Panel.Views;
                case Panel.Options: return OblaLio.Panel.Options;
                case Panel.Properties: return OblaLio.Panel.Properties;
                case Panel.Appearance: return OblaLio.Panel.Appearance;
            }
        }
    }
}
