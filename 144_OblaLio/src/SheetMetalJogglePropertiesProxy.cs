using System;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected sheet metal joggles as the properties panel shows them, read only:
    /// bend allowance. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SheetMetalJogglePropertiesProxy : DynamicPropertyList
    {
        readonly ISheetMetalJoggle[] items;

        static string Category { get { return "Joggle"; } }

        public SheetMetalJogglePropertiesProxy(ISession session, ISheetMetalJoggle[] items)
        {
            // The session changes none of the properties written here.
            this.items = items.Where(i => i != null).ToArray();

            Add("Bend Allowance", "BendAllowance", typeof(double), x => x.BendAllowance);
        }

        public override string JournalIdentifier
        {
            get { return "SheetMetalJoggle"; }
        }

        void Add(string name, string journalName, Type type, Func<ISheetMetalJoggle, object> get)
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
