using System;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected sheet metal hinges as the properties panel shows them, read only:
    /// bend allowance. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SheetMetalHingePropertiesProxy : SelectionPropertiesProxy<ISheetMetalHinge>
    {

        protected override string Category { get { return "Hinge"; } }

        public SheetMetalHingePropertiesProxy(ISession session, ISheetMetalHinge[] items)
            : base(items)
        {
            // The session changes none of the properties written here.

            Add("Bend Allowance", "BendAllowance", typeof(double), x => x.BendAllowance);
        }

        public override string JournalIdentifier
        {
            get { return "SheetMetalHinge"; }
        }
    }
}
