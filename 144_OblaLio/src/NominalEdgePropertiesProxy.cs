using System;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected edges as the properties panel shows them, read only:
    /// faces. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class NominalEdgePropertiesProxy : DynamicPropertyList
    {
        readonly INominalEdge[] items;

        static string Category { get { return "Misc"; } }

        public NominalEdgePropertiesProxy(ISession session, INominalEdge[] items)
        {
            // The session changes none of the properties written here.
            this.items = items.Where(i => i != null).ToArray();

            Add("Faces", "FaceCount", typeof(string), x => x.Faces.Count);
        }

        public override string JournalIdentifier
        {
            get { return "Edge"; }
        }

        void Add(string name, string journalName, Type type, Func<INominalEdge, object> get)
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
