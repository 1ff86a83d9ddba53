using System;
using System.Linq;
using OblaLio.Sketch;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected sketch curves as the properties panel shows them, read only:
    /// length, construction. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SketchCurvePropertiesProxy : DynamicPropertyList
    {
        readonly ISketchCurve[] items;

        static string Category { get { return "Curve"; } }

        public SketchCurvePropertiesProxy(ISketchCurve[] items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Length", "Length", typeof(double), x => x.TrimmedCurve.Length);
            Add("Construction", "IsConstruction", typeof(string), x => x.IsConstruction);
        }

        public override string JournalIdentifier
        {
            get { return "SketchCurve"; }
        }

        void Add(string name, string journalName, Type type, Func<ISketchCurve, object> get)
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
