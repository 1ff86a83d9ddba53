using System.Drawing;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The maximum distance of the find tools that take only a distance (curve gaps, beam connections, near faces), one row.
    /// </summary>
    internal sealed class FindMaxDistanceOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly INumericInputOption distanceInput;

        public FindMaxDistanceOptionsPanelGroup(IDynamicToolOptionsPanel optionsPanel, IHasIsActive handler)
            : base(optionsPanel)
        {
            IOptionGroup itemContainer = CreateItemContainer();
            this.distanceInput = CreateTextInput(itemContainer.SubItems, OptionValueType.Length, () => Resources.FindFixMaximumDistanceLabel, handler, 0);
            SubItems.Add(itemContainer);
        }

        protected override string HeaderText
        { get { return Resources.FindFixToolFindOptionsGroup; } }

        protected override Image HeaderImage
        { get { return ImageResources.FindOptionsHeader16; } }

        public INumericInputOption DistanceInput
        { get { return distanceInput; } }
    }
}
