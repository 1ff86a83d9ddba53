using System;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected sheet metal gussets as the properties panel shows them, read only:
    /// type, width, radius, angle, depth, round radius. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SheetMetalGussetPropertiesProxy : DynamicPropertyList
    {
        readonly ISheetMetalGusset[] items;

        static string Category { get { return "Gusset"; } }

        public SheetMetalGussetPropertiesProxy(ISession session, ISheetMetalGusset[] items)
        {
            // The session changes none of the properties written here.
            this.items = items.Where(i => i != null).ToArray();

            Add("Type", "Type", typeof(string), x => x.Type);
            Add("Width", "Width", typeof(double), x => x.Width);
            Add("Radius", "Radius", typeof(double), x => x.Radius);
            Add("Angle", "Angle", typeof(double), x => x.Angle);
            Add("Depth", "Depth", typeof(double), x => x.Depth);
            Add("Round Radius", "RoundRadius", typeof(double), x => x.RoundRadius);
        }

        public override string JournalIdentifier
        {
            get { return "SheetMetalGusset"; }
        }

        void Add(string name, string journalName, Type type, Func<ISheetMetalGusset, object> get)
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
