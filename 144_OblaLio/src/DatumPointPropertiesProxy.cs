using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected datum points as the properties panel shows them, read only:
    /// position. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class DatumPointPropertiesProxy : SelectionPropertiesProxy<IDatumPoint>
    {

        protected override string Category { get { return "Point"; } }

        public DatumPointPropertiesProxy(IDatumPoint[] items)
            : base(items)
        {
            Add("Position", "Position", typeof(string), x => x.Point);
        }

        public override string JournalIdentifier
        {
            get { return "DatumPoint"; }
        }
    }
}
