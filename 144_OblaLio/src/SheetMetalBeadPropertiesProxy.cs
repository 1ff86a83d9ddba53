using System;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected sheet metal beads as the properties panel shows them, read only:
    /// type, bend allowance. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SheetMetalBeadPropertiesProxy : SelectionPropertiesProxy<ISheetMetalBead>
    {

        protected override string Category { get { return "Bead"; } }

        public SheetMetalBeadPropertiesProxy(ISession session, ISheetMetalBead[] items)
            : base(items)
        {
            // The session changes none of the properties written here.

            Add("Type", "Type", typeof(string), x => x.Type);
            Add("Bend Allowance", "OverrideBendAllowance", typeof(double), x => x.OverrideBendAllowance);
        }

        public override string JournalIdentifier
        {
            get { return "SheetMetalBead"; }
        }
    }
}
