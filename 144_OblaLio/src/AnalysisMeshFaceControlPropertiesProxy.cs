using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected analysis mesh face controls as the properties panel shows them, read only:
    /// element size, behavior, growth rate, defeature size, faces. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class AnalysisMeshFaceControlPropertiesProxy : DynamicPropertyList
    {
        readonly IAnalysisMeshFaceControl[] items;

        static string Category { get { return "Face Control"; } }

        public AnalysisMeshFaceControlPropertiesProxy(IAnalysisMeshFaceControl[] items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Element Size", "ElementSize", typeof(double), x => x.ElementSize);
            Add("Behavior", "Behavior", typeof(string), x => x.Behavior);
            Add("Growth Rate", "GrowthRate", typeof(double), x => x.GrowthRate);
            Add("Defeature Size", "DefeatureSize", typeof(double), x => x.DefeatureSize);
            Add("Faces", "FaceCount", typeof(string), x => x.Faces.Count);
        }

        public override string JournalIdentifier
        {
            get { return "FaceControl"; }
        }

        void Add(string name, string journalName, Type type, Func<IAnalysisMeshFaceControl, object> get)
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
