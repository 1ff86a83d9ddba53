using System;
using System.Linq;
using OblaLio.Annotations;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected surface finish symbols as the properties panel shows them, read only:
    /// material removal, all around, font size. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class SurfaceFinishPropertiesProxy : SelectionPropertiesProxy<ISurfaceFinish>
    {
        readonly bool fromTool;

        protected override string Category { get { return "Surface Finish"; } }

        public SurfaceFinishPropertiesProxy(ISurfaceFinish[] items)
            : this(items, false)
        {
        }

        public SurfaceFinishPropertiesProxy(ISurfaceFinish[] items, bool fromTool)
            : base(items)
        {
            this.fromTool = fromTool;

            Add("Material Removal", "MaterialRemovalAllowance", typeof(string), x => x.MaterialRemovalAllowance);
            Add("All Around", "AllAroundSymbol", typeof(string), x => x.AllAroundSymbol);
            Add("Font Size", "FontSize", typeof(double), x => x.FontSize);
        }

        public override string JournalIdentifier
        {
            get { return fromTool ? "SurfaceFinishTool" : "SurfaceFinish"; }
        }
    }
}
