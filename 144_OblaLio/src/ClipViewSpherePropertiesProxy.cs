using System;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected clip view spheres as the properties panel shows them, read only:
    /// center. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class ClipViewSpherePropertiesProxy : DynamicPropertyList
    {
        readonly IClipView[] items;
        readonly bool fromTool;

        static string Category { get { return "Clip Sphere"; } }

        public ClipViewSpherePropertiesProxy(IClipView[] items)
            : this(items, false)
        {
        }

        public ClipViewSpherePropertiesProxy(IClipView[] items, bool fromTool)
        {
            this.fromTool = fromTool;
            this.items = items.Where(i => i != null).ToArray();

            Add("Center", "Center", typeof(string), x => x.Center);
        }

        public override string JournalIdentifier
        {
            get { return fromTool ? "ClipViewTool" : "ClipView"; }
        }

        void Add(string name, string journalName, Type type, Func<IClipView, object> get)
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
