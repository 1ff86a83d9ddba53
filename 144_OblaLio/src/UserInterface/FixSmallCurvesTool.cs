/*
 * Provides a maximum-length field for small-curve repair, shown in repair mode, and keeps it in
 * step with the handler. Enabling the primary panel builds the field from Handler.MaxLength with a
 * floor of zero and subscribes to its changes. Each change is copied into the DistanceInput of the
 * handler's options group when that group exists. Disabling unsubscribes first and then saves the
 * field value to Handler.MaxLength.
 */
using System;
using System.Collections.Generic;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
	internal class FixSmallCurvesTool : BaseFixTool<FixSmallCurvesHandler>, IHasHudViewModelInfo
	{
		public override SectionMode SupportedModes
		{
			get
			{
				return SectionMode.Repair;
			}
		}

		string IHasHudViewModelInfo.CommandName
		{
			get
			{
				return "CaeSmallCurves";
			}
		}

		string IHasHudViewModelInfo.ToolState { get; }

		public IList<UICommand> GestureHints
		{
			get
			{
				return new List<UICommand>();
			}
			private set
			{
			}
		}

		public FixSmallCurvesTool(IInteractionWindow window) : base(window)
		{
		}

		public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
		{
			if (enable)
			{
				IDynamicToolOptionsPanelGroup primaryGroup = primaryOptionsPanel.CreateGroup(true);
				this.maxLengthInput = primaryGroup.CreateTextInput(primaryGroup.SubItems, OptionValueType.Length, () => Resources.FindFixMaximumLengthLabel, this.Handler, 0, 0, false, false, null, null);
				this.maxLengthInput.SetValue(this.Handler.MaxLength);
				this.maxLengthInput.MinimumValue = new double?(0.0);
				this.maxLengthInput.ValueChanged += this.maxLengthInput_ValueChanged;
				return;
			}
			// maxLengthInput must come from an earlier enabling call, otherwise this line throws a
			// NullReferenceException.
			this.maxLengthInput.ValueChanged -= this.maxLengthInput_ValueChanged;
			this.Handler.MaxLength = this.maxLengthInput.Value;
		}

		public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
		{
			if (enable)
			{
				IDynamicToolOptionsPanelGroup extendedGroup = extended.CreateGroup(true);
			}
		}

		public void maxLengthInput_ValueChanged(object sender, EventArgs e)
		{
			if (this.Handler != null && this.Handler.optionsGroup != null)
			{
				// The length entered here goes into the options group's DistanceInput, and nothing
				// happens until the handler and its group both exist.
				this.Handler.optionsGroup.DistanceInput.Value = this.maxLengthInput.Value;
			}
		}

		private INumericInputOption maxLengthInput;
	}
}
