using System;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected sheet metal corner reliefs as the properties panel shows them, read only:
    /// type, reference, offset, width, diameter. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SheetMetalCornerReliefPropertiesProxy : SelectionPropertiesProxy<ISheetMetalCornerRelief>
    {

        protected override string Category { get { return "Corner Relief"; } }

        public SheetMetalCornerReliefPropertiesProxy(ISession session, ISheetMetalCornerRelief[] items)
            : base(items)
        {
            // The session changes none of the properties written here.

            Add("Type", "Type", typeof(string), x => x.Type);
            Add("Reference", "Reference", typeof(string), x => x.Reference);
            Add("Offset", "Offset", typeof(double), x => x.Offset);
            Add("Width", "Width", typeof(double), x => x.Width);
            Add("Diameter", "Diameter", typeof(double), x => x.Diameter);
        }

        public override string JournalIdentifier
        {
            get { return "SheetMetalCornerRelief"; }
        }
    }
}
