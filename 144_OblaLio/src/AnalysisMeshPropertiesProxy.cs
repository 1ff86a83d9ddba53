using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected analysis meshes as the properties panel shows them, read only:
    /// nodes, elements. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class AnalysisMeshPropertiesProxy : DynamicPropertyList
    {
        readonly IAnalysisMeshAspect[] items;

        static string Category { get { return "Mesh"; } }

        public AnalysisMeshPropertiesProxy(IAnalysisMeshAspect[] items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Nodes", "NodeCount", typeof(string), x => x.NodeCount);
            Add("Elements", "ElementCount", typeof(string), x => x.ElementCount);
        }

        public override string JournalIdentifier
        {
            get { return "AnalysisMesh"; }
        }

        void Add(string name, string journalName, Type type, Func<IAnalysisMeshAspect, object> get)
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
