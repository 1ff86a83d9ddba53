using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected datum target points as the properties panel shows them, read only:
    /// name, type, radius, width, height. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class DatumTargetPointPropertiesProxy : SelectionPropertiesProxy<IDatumTargetPoint>
    {

        protected override string Category { get { return "Datum Target"; } }

        public DatumTargetPointPropertiesProxy(IDatumTargetPoint[] items)
            : base(items)
        {
            Add("Name", "Name", typeof(string), x => ((IHasName) x).Name);
            Add("Type", "DatumTargetPointType", typeof(string), x => x.DatumTargetPointType);
            Add("Radius", "Radius", typeof(double), x => x.Radius);
            Add("Width", "Width", typeof(double), x => x.Width);
            Add("Height", "Height", typeof(double), x => x.Height);
        }

        public override string JournalIdentifier
        {
            get { return "DatumTargetPoint"; }
        }
    }
}
