/*
 * Holds the layer names and line style of a layer line style change for XML, storing the style as
 * its canonic name and rebuilding it from that name when read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace OblaLio
{
    [Serializable]
    public class LayerLineStyleJournalArgs
    {
        private List<string> layers;
        private ILineStyle lineStyle;

        private LayerLineStyleJournalArgs()
        {
        }

        public LayerLineStyleJournalArgs(IEnumerable<string> layers, ILineStyle lineStyle)
        {
            this.layers = layers.ToList();
            this.lineStyle = lineStyle;
        }

        public List<string> Layers
        {
            get { return layers; }
            set { layers = value; }
        }

        [XmlIgnore]
        public ILineStyle LineStyle
        {
            get { return lineStyle; }
            set { lineStyle = value; }
        }

        [XmlElement("LineStyle")]
        public string LineStyleString
        {
            // This needs a line style to be set, because it reads the style's Name.
            get { return OblaLio.LineStyle.GetCanonicLineStyleName(lineStyle.Name); }
            set
            {
                // The stored name is translated back before the lookup, so the result is the style
                // that GetDefaultStyle returns for that name, not the instance first passed in.
                var translatedName = OblaLio.LineStyle.GetTranslatedLineStyleName(value);
                lineStyle = OblaLio.LineStyle.GetDefaultStyle(translatedName);
            }
        }
    }
}
