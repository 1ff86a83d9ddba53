using System;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected sheet metal markers as the properties panel shows them, read only:
    /// position. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SheetMetalMarkerPropertiesProxy : SelectionPropertiesProxy<ISheetMetalMarker>
    {

        protected override string Category { get { return "Marker"; } }

        public SheetMetalMarkerPropertiesProxy(ISession session, ISheetMetalMarker[] items)
            : base(items)
        {
            // The session changes none of the properties written here.

            Add("Position", "Point", typeof(string), x => x.Point);
        }

        public override string JournalIdentifier
        {
            get { return "SheetMetalMarker"; }
        }
    }
}
