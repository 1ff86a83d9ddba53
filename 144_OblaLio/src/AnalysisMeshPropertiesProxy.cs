using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected analysis meshes as the properties panel shows them, read only:
    /// nodes, elements. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class AnalysisMeshPropertiesProxy : SelectionPropertiesProxy<IAnalysisMeshAspect>
    {

        protected override string Category { get { return "Mesh"; } }

        public AnalysisMeshPropertiesProxy(IAnalysisMeshAspect[] items)
            : base(items)
        {
            Add("Nodes", "NodeCount", typeof(string), x => x.NodeCount);
            Add("Elements", "ElementCount", typeof(string), x => x.ElementCount);
        }

        public override string JournalIdentifier
        {
            get { return "AnalysisMesh"; }
        }
    }
}
