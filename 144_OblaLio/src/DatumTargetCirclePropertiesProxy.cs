using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected datum target circles as the properties panel shows them, read only:
    /// type, show points. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class DatumTargetCirclePropertiesProxy : DynamicPropertyList
    {
        readonly IDatumTargetCircle[] items;

        static string Category { get { return "Datum Target"; } }

        public DatumTargetCirclePropertiesProxy(IDatumTargetCircle[] items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Type", "DatumTargetCircleType", typeof(string), x => x.DatumTargetCircleType);
            Add("Show Points", "ShowPoints", typeof(string), x => x.ShowPoints);
        }

        public override string JournalIdentifier
        {
            get { return "DatumTargetCircle"; }
        }

        void Add(string name, string journalName, Type type, Func<IDatumTargetCircle, object> get)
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
