using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected weld points as the properties panel shows them, read only:
    /// position. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class WeldPointPropertiesProxy : SelectionPropertiesProxy<IWeldPoint>
    {
        readonly bool fromTool;

        protected override string Category { get { return "Weld Point"; } }

        public WeldPointPropertiesProxy(IWeldPoint[] items)
            : this(items, false)
        {
        }

        public WeldPointPropertiesProxy(IWeldPoint[] items, bool fromTool)
            : base(items)
        {
            this.fromTool = fromTool;

            Add("Position", "Position", typeof(string), x => x.Position);
        }

        public override string JournalIdentifier
        {
            get { return fromTool ? "WeldPointTool" : "WeldPoint"; }
        }
    }
}
