/*
 * Builds the primary options row: a positive-integer input for the number of points and a length
 * input for the increment. Both are created and filled from the workflow manager, but
 * UseNumberOfPoints makes only one of them visible. RemovePrimaryOptionsFromPanel clears the row's
 * items and refreshes the panel.
 */
#region Using directives

using OblaLio;

#endregion

namespace OblaLio.UserInterface
{
	internal sealed class HudSpotWeldPrimaryOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
	{
		public INumericInputOption NumberOfPoints;
		public INumericInputOption Increment;
		public void AddInputControls(CaeSpotWeldTool.SpotWeldWorkflowManager handler)
		{
			NumberOfPoints = CreateTextInput(SubItems, OptionValueType.PositiveIntegerCount, () => { return SpotWeldPropertiesProxy.NumberOfPointsResourceString; }, handler);
			// Exactly one of the two inputs is visible; the other still gets its value below.
			NumberOfPoints.Visible = handler.UseNumberOfPoints;
			Increment = CreateTextInput(SubItems, OptionValueType.Length, () => { return SpotWeldPropertiesProxy.IncrementResourceString; }, handler);
			Increment.Visible = !handler.UseNumberOfPoints;
			NumberOfPoints.SetValue(handler.NumberOfPoints);
			Increment.SetValue(handler.Increment);
		}
		public void RemovePrimaryOptionsFromPanel()
		{
			SubItems.Clear();
			Panel.Refresh();
		}
		protected override string HeaderText
		{
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// The base builder receives the panel and two null arguments.
		/// </summary>
		public HudSpotWeldPrimaryOptionsPanelGroup(IDynamicToolOptionsPanel primaryOptionsPanel)
			: base(primaryOptionsPanel, null, null)
		{
		}
	}
}
