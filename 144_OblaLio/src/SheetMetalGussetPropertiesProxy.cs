using System;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected sheet metal gussets as the properties panel shows them, read only:
    /// type, width, radius, angle, depth, round radius. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SheetMetalGussetPropertiesProxy : SelectionPropertiesProxy<ISheetMetalGusset>
    {

        protected override string Category { get { return "Gusset"; } }

        public SheetMetalGussetPropertiesProxy(ISession session, ISheetMetalGusset[] items)
            : base(items)
        {
            // The session changes none of the properties written here.

            Add("Type", "Type", typeof(string), x => x.Type);
            Add("Width", "Width", typeof(double), x => x.Width);
            Add("Radius", "Radius", typeof(double), x => x.Radius);
            Add("Angle", "Angle", typeof(double), x => x.Angle);
            Add("Depth", "Depth", typeof(double), x => x.Depth);
            Add("Round Radius", "RoundRadius", typeof(double), x => x.RoundRadius);
        }

        public override string JournalIdentifier
        {
            get { return "SheetMetalGusset"; }
        }
    }
}
