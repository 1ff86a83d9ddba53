using System;
using System.Linq;
using OblaLio.Sketch;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected pen strokes as the properties panel shows them, read only:
    /// points, construction. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class PenStrokePropertiesProxy : SelectionPropertiesProxy<IPenStroke>
    {

        protected override string Category { get { return "Pen Stroke"; } }

        public PenStrokePropertiesProxy(IPenStroke[] items)
            : base(items)
        {
            Add("Points", "PointCount", typeof(string), x => x.Points.Count);
            Add("Construction", "IsConstruction", typeof(string), x => x.IsConstruction);
        }

        public override string JournalIdentifier
        {
            get { return "PenStroke"; }
        }
    }
}
