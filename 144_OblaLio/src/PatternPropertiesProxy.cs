using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected patterns as the properties panel shows them, read only:
    /// members. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class PatternPropertiesProxy : DynamicPropertyList
    {
        readonly IPattern[] items;

        static string Category { get { return "Pattern"; } }

        public PatternPropertiesProxy(IPattern[] items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Members", "MemberCount", typeof(string), x => x.Members.Count);
        }

        public override string JournalIdentifier
        {
            get { return "Pattern"; }
        }

        void Add(string name, string journalName, Type type, Func<IPattern, object> get)
        {
            Properties.Add(new PropertyData
            {
                Name = name,
                CategoryAttribute = Category,
                TypeName = type.AssemblyQualifiedName,
                JournalName = journalName,
                GetterDelegate = () =>
                {
                    var values = items.Select(get).Distinct().ToArray();
                    object value = values.Length == 1 ? values[0] : null;
                    return value != null && type == typeof(string) ? value.ToString() : value;
                }
            });
        }
    }
}
