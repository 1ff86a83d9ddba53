using System;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected sheet metal panel bends as the properties panel shows them, read only:
    /// edges, reversed. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SheetMetalPanelBendPropertiesProxy : DynamicPropertyList
    {
        readonly ISheetMetalPanelBend[] items;

        static string Category { get { return "Panel Bend"; } }

        public SheetMetalPanelBendPropertiesProxy(ISession session, ISheetMetalPanelBend[] items)
        {
            // The session changes none of the properties written here.
            this.items = items.Where(i => i != null).ToArray();

            Add("Edges", "EdgeCount", typeof(string), x => x.Edges.Count);
            Add("Reversed", "Reversed", typeof(string), x => x.Reversed);
        }

        public override string JournalIdentifier
        {
            get { return "SheetMetalPanelBend"; }
        }

        void Add(string name, string journalName, Type type, Func<ISheetMetalPanelBend, object> get)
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
