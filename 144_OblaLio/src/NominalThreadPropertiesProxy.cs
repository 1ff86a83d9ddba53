using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected threads as the properties panel shows them, read only:
    /// type, inner, blind, depth type, depth, offset. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class NominalThreadPropertiesProxy : SelectionPropertiesProxy<INominalThread>
    {

        protected override string Category { get { return "Thread"; } }

        public NominalThreadPropertiesProxy(INominalThread[] items)
            : base(items)
        {
            Add("Type", "ThreadType", typeof(string), x => x.ThreadType);
            Add("Inner", "IsInner", typeof(string), x => x.IsInner);
            Add("Blind", "IsBlind", typeof(string), x => x.IsBlind);
            Add("Depth Type", "DepthType", typeof(string), x => x.DepthType);
            Add("Depth", "Depth", typeof(double), x => x.Depth);
            Add("Offset", "EffectiveOffset", typeof(double), x => x.EffectiveOffset);
        }

        public override string JournalIdentifier
        {
            get { return "Thread"; }
        }
    }
}
