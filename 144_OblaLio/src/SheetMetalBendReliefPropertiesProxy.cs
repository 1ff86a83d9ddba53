using System;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected sheet metal bend reliefs as the properties panel shows them, read only:
    /// type, width, depth, radius. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SheetMetalBendReliefPropertiesProxy : DynamicPropertyList
    {
        readonly ISheetMetalBendRelief[] items;

        static string Category { get { return "Bend Relief"; } }

        public SheetMetalBendReliefPropertiesProxy(ISession session, ISheetMetalBendRelief[] items)
        {
            // The session changes none of the properties written here.
            this.items = items.Where(i => i != null).ToArray();

            Add("Type", "Type", typeof(string), x => x.Type);
            Add("Width", "Width", typeof(double), x => x.Width);
            Add("Depth", "ReliefDepth", typeof(double), x => x.ReliefDepth);
            Add("Radius", "Radius", typeof(double), x => x.Radius);
        }

        public override string JournalIdentifier
        {
            get { return "SheetMetalBendRelief"; }
        }

        void Add(string name, string journalName, Type type, Func<ISheetMetalBendRelief, object> get)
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
