using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected datum reference frames as the properties panel shows them, read only:
    /// name. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class DatumReferenceFramePropertiesProxy : DynamicPropertyList
    {
        readonly IDatumReferenceFrameEval[] items;

        static string Category { get { return "Datum Reference Frame"; } }

        public DatumReferenceFramePropertiesProxy(IDatumReferenceFrameEval[] items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Name", "Name", typeof(string), x => ((IHasName) x).Name);
        }

        public override string JournalIdentifier
        {
            get { return "DatumReferenceFrame"; }
        }

        void Add(string name, string journalName, Type type, Func<IDatumReferenceFrameEval, object> get)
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
