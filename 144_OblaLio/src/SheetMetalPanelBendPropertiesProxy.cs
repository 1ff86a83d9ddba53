using System;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected sheet metal panel bends as the properties panel shows them, read only:
    /// edges, reversed. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SheetMetalPanelBendPropertiesProxy : SelectionPropertiesProxy<ISheetMetalPanelBend>
    {

        protected override string Category { get { return "Panel Bend"; } }

        public SheetMetalPanelBendPropertiesProxy(ISession session, ISheetMetalPanelBend[] items)
            : base(items)
        {
            // The session changes none of the properties written here.

            Add("Edges", "EdgeCount", typeof(string), x => x.Edges.Count);
            Add("Reversed", "Reversed", typeof(string), x => x.Reversed);
        }

        public override string JournalIdentifier
        {
            get { return "SheetMetalPanelBend"; }
        }
    }
}
