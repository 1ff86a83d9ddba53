/*
 * Builds the maximum-angle and maximum-distance fields for gap repair in the extended options
 * panel and forwards each edit to the handler's options group. Both fields share one vertical
 * container, which is filled first and then added to the extended group. Enabling seeds the fields
 * from Handler.Angle and Handler.Distance, sets their bounds and subscribes. Disabling only
 * unsubscribes, so unlike the curve-gap and small-curve tools the HUD values are not written back
 * to the handler. The primary panel stays empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
	internal class FixGapsTool : BaseFixTool<FixGapsHandler>, IHasHudViewModelInfo
	{
		public string CommandName
		{
			get
			{
				return "CaeFixGaps";
			}
		}

		public string ToolState
		{
			get
			{
				return string.Empty;
			}
		}

		public IList<UICommand> GestureHints
		{
			get
			{
				return OblaLio.Collections.EmptyList<UICommand>.Default;
			}
		}

		public FixGapsTool(IInteractionWindow window) : base(window)
		{
		}

		public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
		{
			if (enable)
			{
				IDynamicToolOptionsPanelGroup extendedGroup = extended.CreateGroup(true);
				IOptionGroup commandGroup = extendedGroup.CreateItemContainer(OptionGroupOrientation.Vertical, false);
				this.hudMaxAngleTextBox = extendedGroup.CreateTextInput(commandGroup.SubItems, OptionValueType.Angle, () => Resources.FindFixMaximumAngleLabel, this.Handler, 0, 0, false, false, null, null);
				this.hudMaxAngleTextBox.OverlayHelpId = "FixGapsToolsMaximumAngle";
				this.hudMaxDistanceTextBox = extendedGroup.CreateTextInput(commandGroup.SubItems, OptionValueType.Length, () => Resources.FindFixMaximumDistanceLabel, this.Handler, 1, 0, false, false, null, null);
				this.hudMaxDistanceTextBox.OverlayHelpId = "FixGapsToolsMaximumDistance";
				// The container is added to the group only after both inputs have been created
				// inside its SubItems.
				extendedGroup.SubItems.Add(commandGroup);
				this.hudMaxAngleTextBox.SetValue(this.Handler.Angle);
				this.hudMaxAngleTextBox.MinimumValue = new double?(0.0);
				// This bounds the angle from zero up to one full turn, converted through
				// AngleHelper.ToRadians.
				this.hudMaxAngleTextBox.MaximumValue = new double?(AngleHelper.ToRadians(360.0));
				this.hudMaxDistanceTextBox.SetValue(this.Handler.Distance);
				this.hudMaxDistanceTextBox.MinimumValue = new double?(0.0);
				this.hudMaxAngleTextBox.ValueChanged += this.hudMaxAngleTextBox_ValueChanged;
				this.hudMaxDistanceTextBox.ValueChanged += this.hudMaxDistanceTextBox_ValueChanged;
				return;
			}
			// Both fields must exist from an earlier enabling call, and the handler keeps whatever
			// Angle and Distance it already holds.
			this.hudMaxAngleTextBox.ValueChanged -= this.hudMaxAngleTextBox_ValueChanged;
			this.hudMaxDistanceTextBox.ValueChanged -= this.hudMaxDistanceTextBox_ValueChanged;
		}

		public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
		{
		}

		public void hudMaxAngleTextBox_ValueChanged(object sender, EventArgs e)
		{
			// Edits made before the options group exists stay only in the HUD.
			if (this.Handler != null && this.Handler.optionsGroup != null)
			{
				this.Handler.optionsGroup.AngleInput.Value = this.hudMaxAngleTextBox.Value;
			}
		}

		public void hudMaxDistanceTextBox_ValueChanged(object sender, EventArgs e)
		{
			if (this.Handler != null && this.Handler.optionsGroup != null)
			{
				this.Handler.optionsGroup.DistanceInput.Value = this.hudMaxDistanceTextBox.Value;
			}
		}

		private INumericInputOption hudMaxAngleTextBox;

		private INumericInputOption hudMaxDistanceTextBox;
	}
}
