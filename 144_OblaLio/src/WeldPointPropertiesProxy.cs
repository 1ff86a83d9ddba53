using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected weld points as the properties panel shows them, read only:
    /// position. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class WeldPointPropertiesProxy : DynamicPropertyList
    {
        readonly IWeldPoint[] items;
        readonly bool fromTool;

        static string Category { get { return "Weld Point"; } }

        public WeldPointPropertiesProxy(IWeldPoint[] items)
            : this(items, false)
        {
        }

        public WeldPointPropertiesProxy(IWeldPoint[] items, bool fromTool)
        {
            this.fromTool = fromTool;
            this.items = items.Where(i => i != null).ToArray();

            Add("Position", "Position", typeof(string), x => x.Position);
        }

        public override string JournalIdentifier
        {
            get { return fromTool ? "WeldPointTool" : "WeldPoint"; }
        }

        void Add(string name, string journalName, Type type, Func<IWeldPoint, object> get)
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
