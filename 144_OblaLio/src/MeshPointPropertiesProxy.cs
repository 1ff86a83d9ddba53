using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected points of mesh bodies as the properties panel shows them, read only:
    /// position, facet. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class MeshPointPropertiesProxy : DynamicPropertyList
    {
        readonly IMeshPoint[] items;

        static string Category { get { return "Point"; } }

        public MeshPointPropertiesProxy(IMeshPoint[] items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Position", "HitPoint", typeof(string), x => x.HitPoint);
            Add("Facet", "FacetIndex", typeof(string), x => x.FacetIndex);
        }

        public override string JournalIdentifier
        {
            get { return "MeshPoint"; }
        }

        void Add(string name, string journalName, Type type, Func<IMeshPoint, object> get)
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
