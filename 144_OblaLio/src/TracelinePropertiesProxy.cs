using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected tracelines as the properties panel shows them, read only:
    /// overridden, first segment length, last segment length. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class TracelinePropertiesProxy : DynamicPropertyList
    {
        readonly ITraceline[] items;

        static string Category { get { return "Traceline"; } }

        public TracelinePropertiesProxy(ITraceline[] items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Overridden", "IsOverridden", typeof(string), x => x.IsOverridden);
            Add("First Segment Length", "FirstSegmentLength", typeof(double), x => x.FirstSegmentLength);
            Add("Last Segment Length", "LastSegmentLength", typeof(double), x => x.LastSegmentLength);
        }

        public override string JournalIdentifier
        {
            get { return "Traceline"; }
        }

        void Add(string name, string journalName, Type type, Func<ITraceline, object> get)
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
