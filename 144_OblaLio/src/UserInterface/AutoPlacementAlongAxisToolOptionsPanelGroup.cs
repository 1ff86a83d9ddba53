/*
 * Builds the options panel group for the along-axis auto placement tool: a spacing combo, a
 * spacing slider and a numeric depth input in one horizontal container. It also holds static
 * lookup tables that convert between spacing type names, spacing type values, slider positions and
 * spacing values. The static constructor fills these parallel lists once. The static lookup
 * methods read them and return a fixed default when nothing matches.
 */
using OblaLio.Properties;

using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Options for AutoPlacementAlongAxisTool.
    /// </summary>
    class AutoPlacementAlongAxisToolOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        static AutoPlacementAlongAxisToolOptionsPanelGroup()
        {
            // spacingTypes and spacingNames are parallel lists: the entry at each index of one
            // belongs with the same index of the other, so both lists must be edited together and
            // kept in the same order.
            spacingTypes = new List<ExplodeSpacingType>() { ExplodeSpacingType.Custom, ExplodeSpacingType.Close, ExplodeSpacingType.Normal, ExplodeSpacingType.Wide };
            spacingNames = new List<string>() { Properties.Resources.ExplodeSpacingTypeCustom, Properties.Resources.ExplodeSpacingTypeClose, Properties.Resources.ExplodeSpacingTypeNormal, Properties.Resources.ExplodeSpacingTypeWide };
            // Each index is a slider position and each element is the spacing value for that
            // position; the elements are ascending and distinct, so IndexOf maps a value back to
            // exactly one position.
            spacingToSlider = new List<int>() { -2, -1, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 14, 15, 17, 18, 20, 22,
                23, 25, 27, 29, 31, 33, 35, 37, 39, 42, 44, 47, 50, 52, 55, 58, 62, 65, 69, 72, 76, 80, 84, 88, 93, 97, 
                102, 107, 112, 118, 123, 129, 135, 142, 148, 155, 163, 170, 178, 186, 195, 203, 213, 222, 232, 243, 253, 
                265, 276, 289, 301, 315, 328, 343, 358, 373, 389, 406, 424, 442, 461, 481, 502, 524, 546, 569, 594, 619, 
                645, 673, 702, 731, 762, 795, 828, 864, 900, 938, 978 };
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="panel"> Panel where option container will be placed. </param>
        /// <param name="tool"> Tool, which side-panel belongs to. </param>
        internal AutoPlacementAlongAxisToolOptionsPanelGroup(IDynamicToolOptionsPanel panel, WindowTool tool)
            : base(panel)
        {
            IOptionGroup horizontalContainer = CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            // panelIndex gives each created option its position: 0 for the combo, 1 for the slider
            // and 2 for the depth input.
            int panelIndex = 0;

            SubItems.AddRange(new IOptionGroup[] { horizontalContainer });

            spacingCombo = base.CreateComboInput(horizontalContainer.SubItems,
                                                 new OptionTextDelegate(() => { return Properties.Resources.AutoPlacementAlongAxisToolOptionsSpacing; }),
                                                 spacingNames,
                                                 tool,
                                                 panelIndex++);
            spacingCombo.Hint = Properties.Resources.AutoPlacementAlongAxisToolOptionsSpacingComboHint;

            spacingSlider = base.CreateSlider(tool, panelIndex++);
            // With this range the slider covers table indices 2 to 99, so position 2 gives spacing
            // value 0 and position 99 gives 978.
            spacingSlider.Minimum = 2;
            spacingSlider.Maximum = 99;
            spacingSlider.Value = 0;
            spacingSlider.Hint = Properties.Resources.AutoPlacementAlongAxisToolOptionsSpacingSliderHint;
            // The slider is added to the container here, whereas the combo and the text input are
            // handed the container's item list when they are created.
            horizontalContainer.SubItems.Add(spacingSlider);

            depth = (INumericInputOption)base.CreateTextInput(horizontalContainer.SubItems,
                OptionValueType.Double,
                new OptionTextDelegate(() => { return Properties.Resources.AutoPlacementAlongAxisToolOptionsDepth; }),
                tool,
                panelIndex++);
            depth.Hint = Properties.Resources.AutoPlacementAlongAxisToolOptionsDepthHint;
        }
        /// <summary>
        /// Combo box with spacing types.
        /// </summary>
        internal IComboOption<string> SpacingCombo
        {
            get { return spacingCombo; }
        }

        /// <summary>
        /// Slider with spacing types.
        /// </summary>
        internal ISliderOption<int> SpacingSlider
        {
            get { return spacingSlider; }
        }

        /// <summary>
        /// Text input with depth of pattern.
        /// </summary>
        internal INumericInputOption Depth
        {
            get { return depth; }
        }

        protected override string HeaderText
        {
            get { return string.Empty; }
        }

        static readonly List<ExplodeSpacingType> spacingTypes;
        static readonly List<string> spacingNames;
        static readonly List<int> spacingToSlider;

        internal static ExplodeSpacingType GetExplodeSpacingTypeByName(string str)
        {
            // Linear search over the names; a name not in the list yields Normal.
            for (int a = 0; a < spacingNames.Count; a++)
            {
                if (spacingNames[a] == str)
                {
                    return spacingTypes[a];
                }
            }
            return ExplodeSpacingType.Normal;
        }

        internal static string GetExplodeSpacingTypeName(int value)
        {
            // Compares value with the integer value of each spacing type; an unmatched value
            // yields the Custom name.
            for (int a = 0; a < spacingTypes.Count; a++)
            {
                if ((int)spacingTypes[a] == value)
                {
                    return spacingNames[a];
                }
            }
            return Properties.Resources.ExplodeSpacingTypeCustom;
        }

        internal static int GetExplodeSpacingValueBySpacingSliderValue(int sliderValue)
        {
            // Positions outside 0 to 99 return 39, which is the element stored at index 29.
            if ((sliderValue < 0) || (sliderValue >= spacingToSlider.Count))
            {
                return 39;
            }
            return spacingToSlider[sliderValue];
        }

        internal static int GetSpacingSliderValueByExplodeSpacingValue(int explodeSpacingValue)
        {
            // A value absent from the table, such as 12, returns position 0.
            int val = spacingToSlider.IndexOf(explodeSpacingValue);
            if (val != -1)
            {
                return val;
            }
            return 0;
        }

        private readonly IComboOption<string> spacingCombo;
        private readonly ISliderOption<int> spacingSlider;
        private readonly INumericInputOption depth;
    }
}
