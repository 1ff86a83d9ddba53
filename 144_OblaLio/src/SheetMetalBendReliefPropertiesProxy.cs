using System;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected sheet metal bend reliefs as the properties panel shows them, read only:
    /// type, width, depth, radius. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SheetMetalBendReliefPropertiesProxy : SelectionPropertiesProxy<ISheetMetalBendRelief>
    {

        protected override string Category { get { return "Bend Relief"; } }

        public SheetMetalBendReliefPropertiesProxy(ISession session, ISheetMetalBendRelief[] items)
            : base(items)
        {
            // The session changes none of the properties written here.

            Add("Type", "Type", typeof(string), x => x.Type);
            Add("Width", "Width", typeof(double), x => x.Width);
            Add("Depth", "ReliefDepth", typeof(double), x => x.ReliefDepth);
            Add("Radius", "Radius", typeof(double), x => x.Radius);
        }

        public override string JournalIdentifier
        {
            get { return "SheetMetalBendRelief"; }
        }
    }
}
