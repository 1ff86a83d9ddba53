using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected custom objects as the properties panel shows them, read only:
    /// type. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class CustomObjectPropertiesProxy : SelectionPropertiesProxy<ICustomObject>
    {

        protected override string Category { get { return "Custom Object"; } }

        public CustomObjectPropertiesProxy(ICustomObject[] items)
            : base(items)
        {
            Add("Type", "Type", typeof(string), x => x.Type);
        }

        public override string JournalIdentifier
        {
            get { return "CustomObject"; }
        }
    }
}
