using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected mesh bodies as the properties panel shows them, read only:
    /// rendering style, finish style. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class MeshBodyPropertiesProxy : DynamicPropertyList
    {
        readonly IMesh[] items;

        static string Category { get { return "Mesh"; } }

        public MeshBodyPropertiesProxy(IMesh[] items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Rendering Style", "RenderingStyle", typeof(string), x => x.RenderingStyle);
            Add("Finish Style", "FinishStyle", typeof(string), x => x.FinishStyle);
        }

        public override string JournalIdentifier
        {
            get { return "MeshBody"; }
        }

        void Add(string name, string journalName, Type type, Func<IMesh, object> get)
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
