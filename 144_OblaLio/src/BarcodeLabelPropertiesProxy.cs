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
    public class BarcodeLabelPropertiesProxy : SelectionPropertiesProxy<IBarcodeLabel>
    {

        protected override string Category { get { return "Barcode"; } }

        public BarcodeLabelPropertiesProxy(IBarcodeLabel[] items)
            : base(items)
        {
            Add("Width", "Width", typeof(double), x => ((IAnnotation) x).Width);
            Add("Height", "Height", typeof(double), x => ((IAnnotation) x).Height);
        }

        public override string JournalIdentifier
        {
            get { return "BarcodeLabel"; }
        }
    }
}
