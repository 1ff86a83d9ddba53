namespace OblaLio.Api.V9
{
    internal static class PanelHelper
    {
        /// <summary>
        /// Maps the public Panel enum onto the host's enum; an unlisted value maps to Structure.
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
            }
        }
    }
}
