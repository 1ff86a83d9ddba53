/*
 * Builds the two option groups shown in the blip tool's options panel. The find group holds one
 * check box created from the MfgBlipIncludeExternalCorners command name, the same name the handler
 * attaches its execute and update handlers to. The fix group holds two positive-length text
 * inputs, radius and then clearance. It exposes both so the handler can read their values and set
 * their minimums.
 */
using System.Drawing;

using Resources = OblaLio.Properties.Resources;
using ImageResources = OblaLio.Properties.ImageResources;

namespace OblaLio.UserInterface
{
    internal sealed class MfgBlipFindOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        #region Constructor

        public MfgBlipFindOptionsPanelGroup(IDynamicToolOptionsPanel panel, BaseFixHandler handler)
            : base(panel)
        {
            ICheckBoxOption checkBoxOption;

            // The check box carries no state of its own here; its check mark comes from the
            // handler's update handler for this command name.
            checkBoxOption = CreateCheckBox("MfgBlipIncludeExternalCorners");
            SubItems.Add(checkBoxOption);
        }

        #endregion

        #region DynamicToolOptionsPanelGroup Overrides

        protected override string HeaderText
        {
            get { return Resources.FindFixToolFindOptionsGroup; }
        }

        protected override Image HeaderImage
        {
            get { return ImageResources.FindOptionsHeader16; }
        }

        #endregion
    }

    internal sealed class MfgBlipFixOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        #region Constructor

        readonly INumericInputOption radiusInput;
        readonly INumericInputOption clearanceInput;

        public MfgBlipFixOptionsPanelGroup(IDynamicToolOptionsPanel panel, BaseFixHandler handler)
            : base(panel)
        {
            int index = 0;
            // index is incremented after each use, which places radius at position 0 and clearance
            // at position 1 in the group.
            radiusInput = CreateTextInput(SubItems, OptionValueType.PositiveLength, () => Resources.BlipToolRadiusInputLabel, handler, index++);
            clearanceInput = CreateTextInput(SubItems, OptionValueType.PositiveLength, () => Resources.BlipToolClearanceInputLabel, handler, index++);
        }

        #endregion

        #region DynamicToolOptionsPanelGroup Overrides

        protected override string HeaderText
        {
            get { return Resources.FindFixToolFixOptionsGroup; } 
        }

        protected override Image HeaderImage
        {
            get { return ImageResources.FixOptionsHeader16; }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Fixed at construction; the handler reads Value and sets MinimumValue through these
        /// properties.
        /// </summary>
        public INumericInputOption RadiusInput
        {
            get { return radiusInput; }
        }

        public INumericInputOption ClearanceInput
        {
            get { return clearanceInput; }
        }
        #endregion
    }
}
