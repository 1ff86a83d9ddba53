using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected welds as the properties panel shows them, read only:
    /// curves. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class WeldPropertiesProxy : DynamicPropertyList
    {
        readonly IWeldObject[] items;

        static string Category { get { return "Weld"; } }

        public WeldPropertiesProxy(IWeldObject[] items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Curves", "CurveCount", typeof(string), x => x.Parameters == null ? null : (object) x.Parameters.Curves.Count);
        }

        public override string JournalIdentifier
        {
            get { return "Weld"; }
        }

        void Add(string name, string journalName, Type type, Func<IWeldObject, object> get)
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
