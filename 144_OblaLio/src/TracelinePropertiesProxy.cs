using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected tracelines as the properties panel shows them, read only:
    /// overridden, first segment length, last segment length. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class TracelinePropertiesProxy : SelectionPropertiesProxy<ITraceline>
    {

        protected override string Category { get { return "Traceline"; } }

        public TracelinePropertiesProxy(ITraceline[] items)
            : base(items)
        {
            Add("Overridden", "IsOverridden", typeof(string), x => x.IsOverridden);
            Add("First Segment Length", "FirstSegmentLength", typeof(double), x => x.FirstSegmentLength);
            Add("Last Segment Length", "LastSegmentLength", typeof(double), x => x.LastSegmentLength);
        }

        public override string JournalIdentifier
        {
            get { return "Traceline"; }
        }
    }
}
