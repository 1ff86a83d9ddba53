/*
 * Builds the options panel for a sketch tool: the base panel is set up with two fixed flags, then
 * one options group headed by the general-options resource text is created for the same panel at
 * index 0.
 */
namespace OblaLio.UserInterface
{
	internal partial class CurveOffsetOptionsPanel : BaseSketchToolOptionsPanel
	{
		public CurveOffsetOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
			: base(panel, handler, true, false)
		{
			new CurveOffsetOptionsPanelGroup(panel, 0);
		}

		private partial class CurveOffsetOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
		{
			public CurveOffsetOptionsPanelGroup(IDynamicToolOptionsPanel panel, int? index = null)
				: base(panel, index)
			{
			}

			protected override string HeaderText
			{
				get { return Properties.Resources.GeneralOptionsGroup; }
			}
		}
	}
}
