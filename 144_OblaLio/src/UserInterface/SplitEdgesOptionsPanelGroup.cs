/*
 * Builds the find-options group for the split-edges tool. It holds two checkbox-plus-text inputs:
 * a maximum length at index 0 and a minimum angle at index 1, each tied to its own command key.
 * FixSplitEdgesHandler reads their Value and Checked properties and subscribes to their change
 * events. The property setters only swap the stored references and do not change SubItems.
 */
using System.Drawing;

using OblaLio;
using OblaLio.UserInterface;
using OblaLio.Properties;
namespace OblaLio.UserInterface
{
    internal class SplitEdgesOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private IInputOptionWithCheck lengthInput;
        private IInputOptionWithCheck angleInput;

        public SplitEdgesOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            // The Length and Angle value types decide how each input is parsed and displayed.
            lengthInput = CreateSelfContainedCheckBoxTextInput(SubItems, OptionValueType.Length, handler, 0, "CaeFixSplitEdgesMaxLength");
            angleInput = CreateSelfContainedCheckBoxTextInput(SubItems, OptionValueType.Angle, handler, 1, "CaeFixSplitEdgesMinAngle");
        }

        protected override string HeaderText
        {
            get { return Resources.FindFixToolFindOptionsGroup; }
        }

        protected override Image HeaderImage
        {
            get { return Properties.ImageResources.FindOptionsHeader16; }
        }

        public IInputOptionWithCheck LengthInput
        {
            get { return lengthInput; }
            set { lengthInput = value; }
        }

        public IInputOptionWithCheck AngleInput
        {
            get { return angleInput; }
            set { angleInput = value; }
        }

    }
}
