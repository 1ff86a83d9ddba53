using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected datum planes as the properties panel shows them, read only:
    /// type, cover curves. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class DatumPlanePropertiesProxy : DynamicPropertyList
    {
        readonly IDatum[] items;

        static string Category { get { return "Plane"; } }

        public DatumPlanePropertiesProxy(IDatum[] items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Type", "Type", typeof(string), x => ((IDatumPlanarBase) x).Type);
            Add("Cover Curves", "CoverCurves", typeof(string), x => ((IDatumPlanarBase) x).CoverCurves);
        }

        public override string JournalIdentifier
        {
            get { return "DatumPlane"; }
        }

        void Add(string name, string journalName, Type type, Func<IDatum, object> get)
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
