using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected planar cross sections as the properties panel shows them, read only:
    /// type, cover curves. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class PlanarCrossSectionPropertiesProxy : SelectionPropertiesProxy<IPlanarCrossSection>
    {
        readonly bool fromTool;

        protected override string Category { get { return "Cross Section"; } }

        public PlanarCrossSectionPropertiesProxy(IPlanarCrossSection[] items)
            : this(items, false)
        {
        }

        public PlanarCrossSectionPropertiesProxy(IPlanarCrossSection[] items, bool fromTool)
            : base(items)
        {
            this.fromTool = fromTool;

            Add("Type", "Type", typeof(string), x => ((IDatumPlanarBase) x).Type);
            Add("Cover Curves", "CoverCurves", typeof(string), x => ((IDatumPlanarBase) x).CoverCurves);
        }

        public override string JournalIdentifier
        {
            get { return fromTool ? "CrossSectionTool" : "CrossSection"; }
        }
    }
}
