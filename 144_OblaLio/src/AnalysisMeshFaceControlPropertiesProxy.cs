using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected analysis mesh face controls as the properties panel shows them, read only:
    /// element size, behavior, growth rate, defeature size, faces. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class AnalysisMeshFaceControlPropertiesProxy : SelectionPropertiesProxy<IAnalysisMeshFaceControl>
    {

        protected override string Category { get { return "Face Control"; } }

        public AnalysisMeshFaceControlPropertiesProxy(IAnalysisMeshFaceControl[] items)
            : base(items)
        {
            Add("Element Size", "ElementSize", typeof(double), x => x.ElementSize);
            Add("Behavior", "Behavior", typeof(string), x => x.Behavior);
            Add("Growth Rate", "GrowthRate", typeof(double), x => x.GrowthRate);
            Add("Defeature Size", "DefeatureSize", typeof(double), x => x.DefeatureSize);
            Add("Faces", "FaceCount", typeof(string), x => x.Faces.Count);
        }

        public override string JournalIdentifier
        {
            get { return "FaceControl"; }
        }
    }
}
