using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected custom objects as the properties panel shows them, read only:
    /// type. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class CustomObjectPropertiesProxy : DynamicPropertyList
    {
        readonly ICustomObject[] items;

        static string Category { get { return "Custom Object"; } }

        public CustomObjectPropertiesProxy(ICustomObject[] items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Type", "Type", typeof(string), x => x.Type);
        }

        public override string JournalIdentifier
        {
            get { return "CustomObject"; }
        }

        void Add(string name, string journalName, Type type, Func<ICustomObject, object> get)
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
