using System;
using System.Linq;
using OblaLio.Drawing;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected cross section arrows as the properties panel shows them, read only:
    /// left arrow length, right arrow length, depth. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class CrossSectionArrowPropertiesProxy : SelectionPropertiesProxy<ICrossSectionArrow>
    {

        protected override string Category { get { return "Arrow"; } }

        public CrossSectionArrowPropertiesProxy(ICrossSectionArrow[] items)
            : base(items)
        {
            Add("Left Arrow Length", "LeftArrowLength", typeof(double), x => x.LeftArrowLength);
            Add("Right Arrow Length", "RightArrowLength", typeof(double), x => x.RightArrowLength);
            Add("Depth", "Depth", typeof(double), x => x.Depth);
        }

        public override string JournalIdentifier
        {
            get { return "CrossSectionArrow"; }
        }
    }
}
