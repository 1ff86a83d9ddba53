using System;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected sheet metal tabs as the properties panel shows them, read only:
    /// type, overlap. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SheetMetalTabPropertiesProxy : SelectionPropertiesProxy<ISheetMetalTab>
    {

        protected override string Category { get { return "Tab"; } }

        public SheetMetalTabPropertiesProxy(ISession session, ISheetMetalTab[] items)
            : base(items)
        {
            // The session changes none of the properties written here.

            Add("Type", "Type", typeof(string), x => x.Type);
            Add("Overlap", "Overlap", typeof(string), x => x.Overlap);
        }

        public override string JournalIdentifier
        {
            get { return "SheetMetalTab"; }
        }
    }
}
