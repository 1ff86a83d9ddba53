using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected mating conditions as the properties panel shows them, read only:
    /// type, offset, reversed, enabled, satisfied. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class MatingConditionPropertiesProxy : SelectionPropertiesProxy<IMatingCondition>
    {

        protected override string Category { get { return "Mating Condition"; } }

        public MatingConditionPropertiesProxy(ISession session, IList<IMatingCondition> items)
            : base(items)
        {
            // The session changes none of the properties written here.

            Add("Type", "Type", typeof(string), x => x.Type);
            Add("Offset", "Offset", typeof(double), x => x.Offset);
            Add("Reversed", "IsReversed", typeof(string), x => x.IsReversed);
            Add("Enabled", "IsEnabled", typeof(string), x => x.IsEnabled);
            Add("Satisfied", "IsSatisfied", typeof(string), x => x.IsSatisfied);
        }

        public override string JournalIdentifier
        {
            get { return "MatingCondition"; }
        }
    }
}
