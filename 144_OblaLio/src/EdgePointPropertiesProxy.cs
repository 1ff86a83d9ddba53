using System;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected points of edges as the properties panel shows them, read only:
    /// position, edges, faces. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class EdgePointPropertiesProxy : DynamicPropertyList
    {
        readonly IEdgePoint[] items;

        static string Category { get { return "Point"; } }

        public EdgePointPropertiesProxy(IEdgePoint[] items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Position", "Position", typeof(string), x => ((ICurveEvaluation) x).Point);
            Add("Edges", "EdgeCount", typeof(string), x => x.AdjacentEdges.Count);
            Add("Faces", "FaceCount", typeof(string), x => x.AdjacentFaces.Count);
        }

        public override string JournalIdentifier
        {
            get { return "EdgePoint"; }
        }

        void Add(string name, string journalName, Type type, Func<IEdgePoint, object> get)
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
