using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected reference images as the properties panel shows them, read only:
    /// transparency, keep aspect, lock, video, source. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class RefImagePropertiesProxy : DynamicPropertyList
    {
        readonly IRefImage[] items;

        static string Category { get { return "Image"; } }

        public RefImagePropertiesProxy(ICollection<IRefImage> items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Transparency", "Transparency", typeof(double), x => x.Transparency);
            Add("Keep Aspect", "KeepAspect", typeof(string), x => x.KeepAspect);
            Add("Lock", "Lock", typeof(string), x => x.Lock);
            Add("Video", "IsVideo", typeof(string), x => x.IsVideo);
            Add("Source", "MediaSource", typeof(string), x => x.MediaSource);
        }

        public override string JournalIdentifier
        {
            get { return "RefImage"; }
        }

        void Add(string name, string journalName, Type type, Func<IRefImage, object> get)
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
