using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected datum planes as the properties panel shows them, read only:
    /// type, cover curves. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class DatumPlanePropertiesProxy : SelectionPropertiesProxy<IDatum>
    {

        protected override string Category { get { return "Plane"; } }

        public DatumPlanePropertiesProxy(IDatum[] items)
            : base(items)
        {
            Add("Type", "Type", typeof(string), x => ((IDatumPlanarBase) x).Type);
            Add("Cover Curves", "CoverCurves", typeof(string), x => ((IDatumPlanarBase) x).CoverCurves);
        }

        public override string JournalIdentifier
        {
            get { return "DatumPlane"; }
        }
    }
}
