using System;
using System.Linq;
using OblaLio.Sketch;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected pen strokes as the properties panel shows them, read only:
    /// points, construction. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class PenStrokePropertiesProxy : DynamicPropertyList
    {
        readonly IPenStroke[] items;

        static string Category { get { return "Pen Stroke"; } }

        public PenStrokePropertiesProxy(IPenStroke[] items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Points", "PointCount", typeof(string), x => x.Points.Count);
            Add("Construction", "IsConstruction", typeof(string), x => x.IsConstruction);
        }

        public override string JournalIdentifier
        {
            get { return "PenStroke"; }
        }

        void Add(string name, string journalName, Type type, Func<IPenStroke, object> get)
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
