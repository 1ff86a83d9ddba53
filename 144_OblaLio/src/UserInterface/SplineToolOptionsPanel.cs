namespace OblaLio.UserInterface
{
    internal class SplineToolOptionsPanel : BaseSketchToolOptionsPanel
    {
        /// <summary>
        /// Creates a new instance of the <see cref="SplineToolOptionsPanel" /> class.
        /// </summary>
        /// <param name="panel">The parent tool options panel.</param>
        /// <param name="handler">The object handling the managed active state.</param>
        public SplineToolOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel, handler, true, false)
        {
            // The group is built at index 0 and not stored; construction alone attaches it to the
            // parent panel.
            var group = new SplineToolOptionsGroup(panel, 0);
        }
        
        /// <summary>
        /// Adds one check box, keyed "DrawSpline" and initially unchecked, under a header with the
        /// spline text and icon.
        /// </summary>
        private class SplineToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public SplineToolOptionsGroup(IDynamicToolOptionsPanel panel, int? index = null)
                : base(panel, index, null, null, null)
            {
                // The key string is how this option is looked up elsewhere, so renaming it breaks
                // that lookup.
                var splineOption = this.CreateCheckBox("DrawSpline", false);
                this.SubItems.Add(splineOption);
            }

            protected override string HeaderText
            {
                get { return Properties.Resources.Spline; }
            }

            protected override System.Drawing.Image HeaderImage
            {
                get { return Properties.ImageResources.SplineTool; }
            }
        }
    }
}
