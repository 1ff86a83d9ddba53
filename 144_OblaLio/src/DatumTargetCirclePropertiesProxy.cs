using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected datum target circles as the properties panel shows them, read only:
    /// type, show points. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class DatumTargetCirclePropertiesProxy : SelectionPropertiesProxy<IDatumTargetCircle>
    {

        protected override string Category { get { return "Datum Target"; } }

        public DatumTargetCirclePropertiesProxy(IDatumTargetCircle[] items)
            : base(items)
        {
            Add("Type", "DatumTargetCircleType", typeof(string), x => x.DatumTargetCircleType);
            Add("Show Points", "ShowPoints", typeof(string), x => x.ShowPoints);
        }

        public override string JournalIdentifier
        {
            get { return "DatumTargetCircle"; }
        }
    }
}
