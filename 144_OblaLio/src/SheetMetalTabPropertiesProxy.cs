using System;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected sheet metal tabs as the properties panel shows them, read only:
    /// type, overlap. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SheetMetalTabPropertiesProxy : DynamicPropertyList
    {
        readonly ISheetMetalTab[] items;

        static string Category { get { return "Tab"; } }

        public SheetMetalTabPropertiesProxy(ISession session, ISheetMetalTab[] items)
        {
            // The session changes none of the properties written here.
            this.items = items.Where(i => i != null).ToArray();

            Add("Type", "Type", typeof(string), x => x.Type);
            Add("Overlap", "Overlap", typeof(string), x => x.Overlap);
        }

        public override string JournalIdentifier
        {
            get { return "SheetMetalTab"; }
        }

        void Add(string name, string journalName, Type type, Func<ISheetMetalTab, object> get)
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
