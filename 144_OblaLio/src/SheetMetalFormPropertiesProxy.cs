using System;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected sheet metal forms as the properties panel shows them, read only:
    /// type, shape. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SheetMetalFormPropertiesProxy : SelectionPropertiesProxy<ISheetMetalForm>
    {

        protected override string Category { get { return "Form"; } }

        public SheetMetalFormPropertiesProxy(ISession session, ISheetMetalForm[] items)
            : base(items)
        {
            // The session changes none of the properties written here.

            Add("Type", "Type", typeof(string), x => x.Type);
            Add("Shape", "Shape", typeof(string), x => x.Shape);
        }

        public override string JournalIdentifier
        {
            get { return "SheetMetalForm"; }
        }
    }
}
