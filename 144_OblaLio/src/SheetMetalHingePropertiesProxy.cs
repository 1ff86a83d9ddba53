using System;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected sheet metal hinges as the properties panel shows them, read only:
    /// bend allowance. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SheetMetalHingePropertiesProxy : DynamicPropertyList
    {
        readonly ISheetMetalHinge[] items;

        static string Category { get { return "Hinge"; } }

        public SheetMetalHingePropertiesProxy(ISession session, ISheetMetalHinge[] items)
        {
            // The session changes none of the properties written here.
            this.items = items.Where(i => i != null).ToArray();

            Add("Bend Allowance", "BendAllowance", typeof(double), x => x.BendAllowance);
        }

        public override string JournalIdentifier
        {
            get { return "SheetMetalHinge"; }
        }

        void Add(string name, string journalName, Type type, Func<ISheetMetalHinge, object> get)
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
