using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected analysis mesh edge controls as the properties panel shows them, read only:
    /// size mode, element size, edge divisions, bias type, bias factor, edges. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class AnalysisMeshEdgeControlPropertiesProxy : DynamicPropertyList
    {
        readonly IAnalysisMeshEdgeControl[] items;

        static string Category { get { return "Edge Control"; } }

        public AnalysisMeshEdgeControlPropertiesProxy(IAnalysisMeshEdgeControl[] items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Size Mode", "SizeMode", typeof(string), x => x.SizeMode);
            Add("Element Size", "ElementSize", typeof(double), x => x.ElementSize);
            Add("Edge Divisions", "EdgeDivision", typeof(string), x => x.EdgeDivision);
            Add("Bias Type", "BiasType", typeof(string), x => x.BiasType);
            Add("Bias Factor", "BiasFactor", typeof(double), x => x.BiasFactor);
            Add("Edges", "EdgeCount", typeof(string), x => x.Edges.Count);
        }

        public override string JournalIdentifier
        {
            get { return "EdgeControl"; }
        }

        void Add(string name, string journalName, Type type, Func<IAnalysisMeshEdgeControl, object> get)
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
