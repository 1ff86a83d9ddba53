using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected datum axes as the properties panel shows them, read only:
    /// axis type. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class DatumLinePropertiesProxy : DynamicPropertyList
    {
        readonly IDatumLine[] items;

        static string Category { get { return "Axis"; } }

        public DatumLinePropertiesProxy(IDatumLine[] items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Axis Type", "AxisType", typeof(string), x => x.AxisType);
        }

        public override string JournalIdentifier
        {
            get { return "DatumLine"; }
        }

        void Add(string name, string journalName, Type type, Func<IDatumLine, object> get)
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
