namespace OblaLio.UserInterface
{
	using OblaLio.Properties;
	using DevComponents.DotNetBar;
	using System;

	/// <summary>
	/// This class builds the tool options panel for the mesh fit curves tool.
	/// </summary>
	internal partial class MeshFitCurvesToolOptionsPanel : IDisposable
	{
		#region Nested class

		private sealed partial class SettingsOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
		{
			private readonly INumericInputOption tolerance;

			public SettingsOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
				: base(panel)
			{
				this.tolerance = this.CreateTextInput(this.SubItems, OptionValueType.PositiveInteger, () => Resources.MeshFitCurvesToleranceLabel, handler, 0, 0, true);
				this.tolerance.Hint = Resources.MeshFitCurvesToleranceHint;
			}

			public INumericInputOption Tolerance
			{
				get { return this.tolerance; }
			}

			protected override string HeaderText
			{
				get { return Resources.MeshFitCurvesSettingsOptionsPanelGroupLabel; }
			}
		}
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="MeshFitCurvesToolOptionsPanel"/> class.
		/// </summary>
		/// <param name="panel">The panel.</param>
		/// <param name="handler">The tool handler for the tool options.</param>
		public MeshFitCurvesToolOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
		{
			// The group is created here and disposed in Dispose, so this panel owns it and must be
			// disposed when the tool options are torn down.
			this.group = new SettingsOptionsPanelGroup(panel, handler);
		}

		#region IDisposable Members

		public void Dispose()
		{
			// The group is the only resource held, so disposing it is all this panel has to do.
			group.Dispose();
		}
		#endregion

		/// <summary>
		/// Gets the tolerance input option.
		/// </summary>
		/// <value>The tolerance input option.</value>
		public INumericInputOption Tolerance
		{
			// Forwarded from the group so callers never need the private nested type.
			get { return group.Tolerance; }
		}

		#region Private fields

		private readonly SettingsOptionsPanelGroup group;
		#endregion
	}
}
