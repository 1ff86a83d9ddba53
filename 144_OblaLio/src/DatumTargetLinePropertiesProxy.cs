using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected datum target lines as the properties panel shows them, read only:
    /// name, show points. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class DatumTargetLinePropertiesProxy : SelectionPropertiesProxy<IDatumTargetLine>
    {

        protected override string Category { get { return "Datum Target"; } }

        public DatumTargetLinePropertiesProxy(IDatumTargetLine[] items)
            : base(items)
        {
            Add("Name", "Name", typeof(string), x => ((IHasName) x).Name);
            Add("Show Points", "ShowPoints", typeof(string), x => x.ShowPoints);
        }

        public override string JournalIdentifier
        {
            get { return "DatumTargetLine"; }
        }
    }
}
