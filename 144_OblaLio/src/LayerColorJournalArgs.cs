/*
 * Holds the layer names, color and exact flag of a layer color change so they can be written to
 * XML and read back. The color goes through a string property because Color itself is excluded
 * from serialization.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;

namespace OblaLio
{
    [Serializable]
    public class LayerColorJournalArgs
    {
        private List<string> layers;
        private Color color;
        private bool exact;

        private LayerColorJournalArgs()
        {
        }

        public LayerColorJournalArgs(IEnumerable<string> layers, Color color, bool exact)
        {
            // ToList takes a new list, so later changes to the caller's sequence do not reach it;
            // a null sequence throws.
            this.layers = layers.ToList();
            this.color = color;
            this.exact = exact;
        }

        public List<string> Layers
        {
            get { return layers; }
            set { layers = value; }
        }

        [XmlIgnore]
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        [XmlElement("Color")]
        public string ColorString
        {
            get { return StringHelper.ConvertToInvariantString(color); }
            set { color = StringHelper.ConvertFromInvariantStringTo<Color>(value); }
        }

        public bool Exact
        {
            get { return exact; }
            set { exact = value; }
        }
    }
}
