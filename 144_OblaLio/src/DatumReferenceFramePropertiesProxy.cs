using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected datum reference frames as the properties panel shows them, read only:
    /// name. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class DatumReferenceFramePropertiesProxy : SelectionPropertiesProxy<IDatumReferenceFrameEval>
    {

        protected override string Category { get { return "Datum Reference Frame"; } }

        public DatumReferenceFramePropertiesProxy(IDatumReferenceFrameEval[] items)
            : base(items)
        {
            Add("Name", "Name", typeof(string), x => ((IHasName) x).Name);
        }

        public override string JournalIdentifier
        {
            get { return "DatumReferenceFrame"; }
        }
    }
}
