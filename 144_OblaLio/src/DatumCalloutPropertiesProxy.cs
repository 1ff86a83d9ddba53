using System;
using System.Linq;
using OblaLio.Annotations;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected datum callouts as the properties panel shows them, read only:
    /// text height, layout, text position, number of callouts. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class DatumCalloutPropertiesProxy : SelectionPropertiesProxy<IDatumCallout>
    {

        protected override string Category { get { return "Datum Callout"; } }

        public DatumCalloutPropertiesProxy(IDatumCallout[] items)
            : base(items)
        {
            Add("Text Height", "TextHeight", typeof(double), x => x.TextHeight);
            Add("Layout", "Layout", typeof(string), x => x.Layout);
            Add("Text Position", "TextPosition", typeof(string), x => x.TextPosition);
            Add("Number of Callouts", "NumberOfCallouts", typeof(string), x => x.NumberOfCallouts);
        }

        public override string JournalIdentifier
        {
            get { return "DatumCallout"; }
        }
    }
}
