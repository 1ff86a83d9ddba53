namespace OblaLio.UserInterface
{
    internal partial class Fillet2DOptionsPanel : BaseSketchToolOptionsPanel
    {
        /// <summary>
        /// Creates a new instance of the <see cref="Fillet2DOptionsPanel" /> class.
        /// </summary>
        /// <param name="panel">The parent tool options panel.</param>
        /// <param name="handler">The object handling the managed active state.</param>
        public Fillet2DOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel, handler, true, false)
        {
            // The group is constructed at index 0 and not kept; its constructor is in the other
            // part of this partial class.
            var group = new Fillet2DOptionsPanelGroup(panel, 0);
        }

        private partial class Fillet2DOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public Fillet2DOptionsPanelGroup(IDynamicToolOptionsPanel panel, int? index = null)
                : base(panel, index)
            {
            }

            /// <summary>
            /// The header uses the general options text with the fillet icon, not a fillet-specific
            /// title.
            /// </summary>
            protected override string HeaderText
            {
                get { return Properties.Resources.GeneralOptionsGroup; }
            }

            protected override System.Drawing.Image HeaderImage
            {
                get { return Properties.ImageResources.Fillet; }
            }
        }
    }
}
