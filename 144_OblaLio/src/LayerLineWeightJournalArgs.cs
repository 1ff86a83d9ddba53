/*
 * Holds the layer names and line weight of a layer line weight change for XML, writing the weight
 * as its invariant string under a LineWeight element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace OblaLio
{
    [Serializable]
    public class LayerLineWeightJournalArgs
    {
        private List<string> layers;
        private LineWeight lineWeight;

        private LayerLineWeightJournalArgs()
        {
        }

        public LayerLineWeightJournalArgs(IEnumerable<string> layers, LineWeight lineWeight)
        {
            this.layers = layers.ToList();
            this.lineWeight = lineWeight;
        }

        public List<string> Layers
        {
            get { return layers; }
            set { layers = value; }
        }

        [XmlIgnore]
        public LineWeight LineWeight
        {
            get { return lineWeight; }
            set { lineWeight = value; }
        }

        [XmlElement("LineWeight")]
        public string LineWeightString
        {
            get { return OblaLio.LineWeight.GetLineWeightInvariantString(lineWeight); }
            // Reading gives the result of GetDefaultLineWeight for the stored string rather than
            // the value first passed in.
            set { lineWeight = OblaLio.LineWeight.GetDefaultLineWeight(value); }
        }
    }
}
