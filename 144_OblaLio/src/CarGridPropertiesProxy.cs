using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected car grids as the properties panel shows them, read only:
    /// interval, intervals per grid line, show baselines only, show origin, font, font size. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class CarGridPropertiesProxy : DynamicPropertyList
    {
        readonly ICarGridPresentation[] items;

        static string Category { get { return "Grid"; } }

        public CarGridPropertiesProxy(ICarGridPresentation[] items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Interval", "Interval", typeof(double), x => x.Interval);
            Add("Intervals per Grid Line", "IntervalsPerGridLine", typeof(string), x => x.IntervalsPerGridLine);
            Add("Show Baselines Only", "ShowBaselinesOnly", typeof(string), x => x.ShowBaselinesOnly);
            Add("Show Origin", "ShowOrigin", typeof(string), x => x.ShowOrigin);
            Add("Font", "FontName", typeof(string), x => x.FontName);
            Add("Font Size", "DescriptionFontSize", typeof(double), x => x.DescriptionFontSize);
        }

        public override string JournalIdentifier
        {
            get { return "CarGrid"; }
        }

        void Add(string name, string journalName, Type type, Func<ICarGridPresentation, object> get)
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
