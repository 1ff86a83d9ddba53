using System;
using System.Linq;
using OblaLio.Drawing;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected body intersections of cross sections as the properties panel shows them, read only:
    /// view, section. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class BodyIntersectionPropertyProxy : SelectionPropertiesProxy<ICrossSectionBodyIntersection>
    {

        /// <summary>The label of the boundary representation's section fill (the hatch), as the options show it.</summary>
        public static string HatchString { get { return "Hatch"; } }

        protected override string Category { get { return "Hatch"; } }

        public BodyIntersectionPropertyProxy(ICrossSectionBodyIntersection[] items)
            : base(items)
        {
            Add("View", "ViewName", typeof(string), x => x.Parent.Parent.ViewName);
            Add("Section", "SectionName", typeof(string), x => x.Parent.Parent.SectionName);
        }

        public override string JournalIdentifier
        {
            get { return "BodyIntersection"; }
        }
    }
}
