using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected analysis mesh edge controls as the properties panel shows them, read only:
    /// size mode, element size, edge divisions, bias type, bias factor, edges. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class AnalysisMeshEdgeControlPropertiesProxy : SelectionPropertiesProxy<IAnalysisMeshEdgeControl>
    {

        protected override string Category { get { return "Edge Control"; } }

        public AnalysisMeshEdgeControlPropertiesProxy(IAnalysisMeshEdgeControl[] items)
            : base(items)
        {
            Add("Size Mode", "SizeMode", typeof(string), x => x.SizeMode);
            Add("Element Size", "ElementSize", typeof(double), x => x.ElementSize);
            Add("Edge Divisions", "EdgeDivision", typeof(string), x => x.EdgeDivision);
            Add("Bias Type", "BiasType", typeof(string), x => x.BiasType);
            Add("Bias Factor", "BiasFactor", typeof(double), x => x.BiasFactor);
            Add("Edges", "EdgeCount", typeof(string), x => x.Edges.Count);
        }

        public override string JournalIdentifier
        {
            get { return "EdgeControl"; }
        }
    }
}
