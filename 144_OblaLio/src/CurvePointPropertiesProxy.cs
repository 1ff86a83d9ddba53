using System;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected points of sketch curves as the properties panel shows them, read only:
    /// position. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class CurvePointPropertiesProxy : SelectionPropertiesProxy<ICurvePoint>
    {

        protected override string Category { get { return "Point"; } }

        public CurvePointPropertiesProxy(ICurvePoint[] items)
            : base(items)
        {
            Add("Position", "Position", typeof(string), x => ((ICurveEvaluation) x).Point);
        }

        public override string JournalIdentifier
        {
            get { return "CurvePoint"; }
        }
    }
}
