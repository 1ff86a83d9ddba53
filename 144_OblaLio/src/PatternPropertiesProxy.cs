using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected patterns as the properties panel shows them, read only:
    /// members. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class PatternPropertiesProxy : SelectionPropertiesProxy<IPattern>
    {

        protected override string Category { get { return "Pattern"; } }

        public PatternPropertiesProxy(IPattern[] items)
            : base(items)
        {
            Add("Members", "MemberCount", typeof(string), x => x.Members.Count);
        }

        public override string JournalIdentifier
        {
            get { return "Pattern"; }
        }
    }
}
