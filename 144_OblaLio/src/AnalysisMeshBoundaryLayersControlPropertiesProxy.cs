using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected analysis mesh boundary layer controls as the properties panel shows them, read only:
    /// inflation, number of layers, growth rate, first layer height, maximum thickness. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class AnalysisMeshBoundaryLayersControlPropertiesProxy : SelectionPropertiesProxy<IAnalysisMeshBoundaryLayersControl>
    {

        protected override string Category { get { return "Boundary Layers"; } }

        public AnalysisMeshBoundaryLayersControlPropertiesProxy(IAnalysisMeshBoundaryLayersControl[] items)
            : base(items)
        {
            Add("Inflation", "InflationOptions", typeof(string), x => x.InflationOptions);
            Add("Number of Layers", "NumLayers", typeof(string), x => x.NumLayers);
            Add("Growth Rate", "GrowthRate", typeof(double), x => x.GrowthRate);
            Add("First Layer Height", "FirstLayerHeight", typeof(double), x => x.FirstLayerHeight);
            Add("Maximum Thickness", "MaxThickness", typeof(double), x => x.MaxThickness);
        }

        public override string JournalIdentifier
        {
            get { return "BoundaryLayersControl"; }
        }
    }
}
