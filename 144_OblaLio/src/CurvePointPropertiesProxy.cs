using System;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected points of sketch curves as the properties panel shows them, read only:
    /// position. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class CurvePointPropertiesProxy : DynamicPropertyList
    {
        readonly ICurvePoint[] items;

        static string Category { get { return "Point"; } }

        public CurvePointPropertiesProxy(ICurvePoint[] items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Position", "Position", typeof(string), x => ((ICurveEvaluation) x).Point);
        }

        public override string JournalIdentifier
        {
            get { return "CurvePoint"; }
        }

        void Add(string name, string journalName, Type type, Func<ICurvePoint, object> get)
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
