/*
 * Provides a single maximum-distance length field in the primary options panel for curve-gap
 * repair and keeps it in step with the handler. Enabling the panel builds the field, seeds it from
 * Handler.Distance, gives it a floor of zero and subscribes to its changes. Each change is
 * mirrored into the handler's options group when that group exists. Disabling copies the final
 * value back into Handler.Distance and unsubscribes, so it needs an earlier enabling call.
 */
using System;
using System.Collections.Generic;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
	internal class FixCurveGapsTool : BaseFixTool<FixCurveGapsHandler>, IHasHudViewModelInfo
	{
		public override SectionMode SupportedModes
		{
			get
			{
				return SectionMode.Generic;
			}
		}

		string IHasHudViewModelInfo.CommandName
		{
			get
			{
				return "CaeCurveGaps";
			}
		}

		string IHasHudViewModelInfo.ToolState { get; }

		public IList<UICommand> GestureHints
		{
			get
			{
				// A new empty list is built on every read.
				return new List<UICommand>();
			}
			private set
			{
			}
		}

		public FixCurveGapsTool(IInteractionWindow window) : base(window)
		{
		}

		public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
		{
			if (enable)
			{
				IDynamicToolOptionsPanelGroup primaryGroup = primaryOptionsPanel.CreateGroup(true);
				this.distanceInputHud = primaryGroup.CreateTextInput(primaryGroup.SubItems, OptionValueType.Length, () => Resources.FindFixMaximumDistanceLabel, this.Handler, 0, 0, false, false, null, null);
				this.distanceInputHud.SetValue(this.Handler.Distance);
				this.distanceInputHud.MinimumValue = new double?(0.0);
				this.distanceInputHud.ValueChanged += this.distanceInputHud_ValueChanged;
				return;
			}
			// This relies on distanceInputHud having been set by an earlier enabling call, and the
			// value is saved before the handler is detached.
			this.Handler.Distance = this.distanceInputHud.Value;
			this.distanceInputHud.ValueChanged -= this.distanceInputHud_ValueChanged;
		}

		public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
		{
			if (enable)
			{
				IDynamicToolOptionsPanelGroup extendedGroup = extended.CreateGroup(true);
			}
		}

		public void distanceInputHud_ValueChanged(object sender, EventArgs e)
		{
			// These checks mean that edits made before the handler's options group exists stay
			// only in the HUD.
			if (this.Handler != null && this.Handler.optionsGroup != null)
			{
				this.Handler.optionsGroup.DistanceInput.Value = this.distanceInputHud.Value;
			}
		}

		private INumericInputOption distanceInputHud;
	}
}
