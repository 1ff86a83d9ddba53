using System;
using System.Linq;
using OblaLio.Drawing;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected cut handles of broken views as the properties panel shows them, read only:
    /// angle. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class BrokenViewCutHandlePropertiesProxy : DynamicPropertyList
    {
        readonly IBrokenViewCutHandle[] items;

        static string Category { get { return "Broken View"; } }

        public BrokenViewCutHandlePropertiesProxy(IBrokenViewCutHandle[] items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Angle", "Angle", typeof(double), x => x.Angle);
        }

        public override string JournalIdentifier
        {
            get { return "BrokenViewCut"; }
        }

        void Add(string name, string journalName, Type type, Func<IBrokenViewCutHandle, object> get)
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
