using System;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected sheet metal markers as the properties panel shows them, read only:
    /// position. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SheetMetalMarkerPropertiesProxy : DynamicPropertyList
    {
        readonly ISheetMetalMarker[] items;

        static string Category { get { return "Marker"; } }

        public SheetMetalMarkerPropertiesProxy(ISession session, ISheetMetalMarker[] items)
        {
            // The session changes none of the properties written here.
            this.items = items.Where(i => i != null).ToArray();

            Add("Position", "Point", typeof(string), x => x.Point);
        }

        public override string JournalIdentifier
        {
            get { return "SheetMetalMarker"; }
        }

        void Add(string name, string journalName, Type type, Func<ISheetMetalMarker, object> get)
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
