using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected patterns of objects as the properties panel shows them, read only:
    /// members. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class EvalPatternPropertiesProxy : SelectionPropertiesProxy<IEvaluationPattern>
    {

        protected override string Category { get { return "Pattern"; } }

        public EvalPatternPropertiesProxy(IEvaluationPattern[] items)
            : base(items)
        {
            Add("Members", "MemberCount", typeof(string), x => x.Members.Count);
        }

        public override string JournalIdentifier
        {
            get { return "EvalPattern"; }
        }
    }
}
