using System;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected sheet metal hems as the properties panel shows them, read only:
    /// type. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SheetMetalHemPropertiesProxy : SelectionPropertiesProxy<ISheetMetalHem>
    {

        protected override string Category { get { return "Hem"; } }

        public SheetMetalHemPropertiesProxy(ISession session, ISheetMetalHem[] items)
            : base(items)
        {
            // The session changes none of the properties written here.

            Add("Type", "Type", typeof(string), x => x.Type);
        }

        public override string JournalIdentifier
        {
            get { return "SheetMetalHem"; }
        }
    }
}
