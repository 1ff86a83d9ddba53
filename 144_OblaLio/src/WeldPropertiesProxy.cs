using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected welds as the properties panel shows them, read only:
    /// curves. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class WeldPropertiesProxy : SelectionPropertiesProxy<IWeldObject>
    {

        protected override string Category { get { return "Weld"; } }

        public WeldPropertiesProxy(IWeldObject[] items)
            : base(items)
        {
            Add("Curves", "CurveCount", typeof(string), x => x.Parameters == null ? null : (object) x.Parameters.Curves.Count);
        }

        public override string JournalIdentifier
        {
            get { return "Weld"; }
        }
    }
}
