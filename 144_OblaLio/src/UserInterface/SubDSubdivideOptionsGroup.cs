/*
 * Builds the subdivide tool's options panel group, with a header text from resources and no header
 * image. It adds no items of its own.
 */
using System.Drawing;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal sealed class SubDSubdivideOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        public SubDSubdivideOptionsGroup(IDynamicToolOptionsPanel panel, SubDSubdivideHandler handler)
            : base(panel)
        {
        }

        protected override string HeaderText => Resources.SubDSubdivideOptionsGroupHeaderText;
        protected override Image HeaderImage => null;
    }
}
