using Image = System.Drawing.Image;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Find options of the extendable-surfaces fix tool: the largest gap an extension may close and
    /// the check boxes of the commands FixExtendableSurfacesHandler binds. The flags start off, as
    /// the scripting FixExtendableSurfacesOptions leaves them.
    /// </summary>
    internal sealed class FindExtendableSurfacesOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly INumericInputOption distanceInput;

        public FindExtendableSurfacesOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            distanceInput = CreateTextInput(SubItems, OptionValueType.Length, () => Properties.Resources.FindFixMaximumDistanceLabel, handler, 0);
            SubItems.Add(CreateCheckBox("CaeFixExtendAllowTrimSurface"));
            SubItems.Add(CreateCheckBox("CaeFixExtendAllowPartialIntersection"));
            SubItems.Add(CreateCheckBox("CaeFixExtendAllowSameBody"));
            SubItems.Add(CreateCheckBox("CaeFixExtendAllowExtendToCurves"));
        }

        protected override string HeaderText
        {
            get { return Properties.Resources.FindFixToolFindOptionsGroup; }
        }

        protected override Image HeaderImage
        {
            get { return Properties.ImageResources.FindOptionsHeader16; }
        }

        public INumericInputOption DistanceInput
        {
            get { return distanceInput; }
        }

        public bool AllowTrimSurface { get; set; }

        public bool AllowPartialIntersection { get; set; }

        public bool AllowSameBody { get; set; }

        public bool AllowExtendToCurves { get; set; }
    }
}
