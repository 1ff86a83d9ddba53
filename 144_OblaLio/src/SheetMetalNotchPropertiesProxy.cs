using System;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected sheet metal notches as the properties panel shows them, read only:
    /// type. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SheetMetalNotchPropertiesProxy : SelectionPropertiesProxy<ISheetMetalNotch>
    {

        protected override string Category { get { return "Notch"; } }

        public SheetMetalNotchPropertiesProxy(ISession session, ISheetMetalNotch[] items)
            : base(items)
        {
            // The session changes none of the properties written here.

            Add("Type", "Type", typeof(string), x => x.Type);
        }

        public override string JournalIdentifier
        {
            get { return "SheetMetalNotch"; }
        }
    }
}
