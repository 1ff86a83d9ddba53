using System;
using System.Linq;
using OblaLio.Drawing;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected cross section arrows as the properties panel shows them, read only:
    /// left arrow length, right arrow length, depth. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class CrossSectionArrowPropertiesProxy : DynamicPropertyList
    {
        readonly ICrossSectionArrow[] items;

        static string Category { get { return "Arrow"; } }

        public CrossSectionArrowPropertiesProxy(ICrossSectionArrow[] items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Left Arrow Length", "LeftArrowLength", typeof(double), x => x.LeftArrowLength);
            Add("Right Arrow Length", "RightArrowLength", typeof(double), x => x.RightArrowLength);
            Add("Depth", "Depth", typeof(double), x => x.Depth);
        }

        public override string JournalIdentifier
        {
            get { return "CrossSectionArrow"; }
        }

        void Add(string name, string journalName, Type type, Func<ICrossSectionArrow, object> get)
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
