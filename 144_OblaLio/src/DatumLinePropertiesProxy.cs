using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected datum axes as the properties panel shows them, read only:
    /// axis type. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class DatumLinePropertiesProxy : SelectionPropertiesProxy<IDatumLine>
    {

        protected override string Category { get { return "Axis"; } }

        public DatumLinePropertiesProxy(IDatumLine[] items)
            : base(items)
        {
            Add("Axis Type", "AxisType", typeof(string), x => x.AxisType);
        }

        public override string JournalIdentifier
        {
            get { return "DatumLine"; }
        }
    }
}
