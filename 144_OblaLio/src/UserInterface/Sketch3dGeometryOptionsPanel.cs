/*
 * Gives 3D geometry tools a shared options panel. Each concrete subclass supplies ItemText and
 * ItemImage. The constructor builds one group at index 0, which passes both values to its base
 * builder and reads them back from the owner for its header.
 */
#pragma warning disable 1591
using System.Drawing;

namespace OblaLio.UserInterface
{
    internal abstract class Sketch3dGeometryOptionsPanel : BaseSketchToolOptionsPanel
    {
        public Sketch3dGeometryOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler) : base(panel, handler, false, false)
        {
            var passive = new Sketch3dGeometryOptionsPanelGroup(this, panel, 0);
        }

        protected abstract string ItemText { get; }
        protected abstract Image ItemImage { get; }

        private class Sketch3dGeometryOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly Sketch3dGeometryOptionsPanel panel;

            public Sketch3dGeometryOptionsPanelGroup(Sketch3dGeometryOptionsPanel owner, IDynamicToolOptionsPanel panel, int? index = null)
                : base(panel, index, owner.ItemText, null, owner.ItemImage)
            {
                // The owner reference stays null until the base constructor has returned, so the
                // header getters check for null and return null until then.
                this.panel = owner;
            }

            protected override string HeaderText
            {
                get { return panel == null ? null : panel.ItemText; }
            }

            protected override Image HeaderImage
            {
                get { return panel == null ? null : panel.ItemImage; }
            }
        }
    }
}
#pragma warning restore 1591
