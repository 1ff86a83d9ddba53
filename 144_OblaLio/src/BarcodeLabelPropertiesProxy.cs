using System;
using System.Linq;
using OblaLio.Annotations;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected barcode labels as the properties panel shows them, read only:
    /// width, height. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class BarcodeLabelPropertiesProxy : DynamicPropertyList
    {
        readonly IBarcodeLabel[] items;

        static string Category { get { return "Barcode"; } }

        public BarcodeLabelPropertiesProxy(IBarcodeLabel[] items)
        {
            this.items = items.Where(i => i != null).ToArray();

            Add("Width", "Width", typeof(double), x => ((IAnnotation) x).Width);
            Add("Height", "Height", typeof(double), x => ((IAnnotation) x).Height);
        }

        public override string JournalIdentifier
        {
            get { return "BarcodeLabel"; }
        }

        void Add(string name, string journalName, Type type, Func<IBarcodeLabel, object> get)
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
