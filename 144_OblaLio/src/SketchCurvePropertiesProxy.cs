using System;
using System.Linq;
using OblaLio.Sketch;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected sketch curves as the properties panel shows them, read only:
    /// length, construction. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SketchCurvePropertiesProxy : SelectionPropertiesProxy<ISketchCurve>
    {

        protected override string Category { get { return "Curve"; } }

        public SketchCurvePropertiesProxy(ISketchCurve[] items)
            : base(items)
        {
            Add("Length", "Length", typeof(double), x => x.TrimmedCurve.Length);
            Add("Construction", "IsConstruction", typeof(string), x => x.IsConstruction);
        }

        public override string JournalIdentifier
        {
            get { return "SketchCurve"; }
        }
    }
}
