using System;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected sheet metal bends as the properties panel shows them, read only:
    /// type, gap, bend allowance, vee die width, overlap. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SheetMetalBendPropertiesProxy : SelectionPropertiesProxy<ISheetMetalJunction>
    {

        protected override string Category { get { return "Bend"; } }

        public SheetMetalBendPropertiesProxy(ISession session, ISheetMetalJunction[] items)
            : base(items)
        {
            // The session changes none of the properties written here.

            Add("Type", "Type", typeof(string), x => x.Type);
            Add("Gap", "JunctionGap", typeof(double), x => x.JunctionGap);
            Add("Bend Allowance", "OverrideBendAllowance", typeof(double), x => x.OverrideBendAllowance);
            Add("Vee Die Width", "VeeDieWidth", typeof(double), x => x.VeeDieWidth);
            Add("Overlap", "OverlapProportion", typeof(double), x => x.OverlapProportion);
        }

        public override string JournalIdentifier
        {
            get { return "SheetMetalBend"; }
        }
    }
}
