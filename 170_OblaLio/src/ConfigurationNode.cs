/*
 * Shows one configuration as a childless tree node with no check box, whose menu offers opening
 * it. Each update copies the configuration's name into the label and makes the font bold when the
 * configuration's moniker resolves to the active window's source configuration, and regular
 * otherwise.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Configurations;
using OblaLio.UserInterface;

namespace OblaLio
{
	class ConfigurationNode : EvaluationNode<IConfiguration>
	{
		public ConfigurationNode(StructureTreeView treeView, IConfiguration obj)
			: base(treeView, obj)
		{
		}

		public override bool CanHaveChildren
		{
			get
			{
				return false;
			}
		}
		public override void MenuOpening(MenuEventArgs e, int index)
		{
			e.InsertMenuItem(index++, "OpenArrangement");
		}

		protected override bool UpdateCore(UpdateChildren updateChildren, IConfiguration configuration, IInteractionContext nativeContext)
		{
			base.UpdateCore(updateChildren, configuration, nativeContext);
			Text = configuration.Name;

			CheckBoxes = false;
			
			IConfiguration sourceconfiguration = InteractionWindow.ActiveWindow.Object.Context.SourceConfiguration;
			// With no source configuration, the font is left as the previous update set it.
			if (sourceconfiguration != null)
			{
				NodeFont = configuration.Moniker.ResolvesTo(sourceconfiguration) ? StructureViewPanel.BoldFont : StructureViewPanel.RegularFont;
			}
			return true;
		}

		public override int GetImage(out int overlayIndex)
		{
			overlayIndex = -1;
			return StructureViewImages.DrawingSheet;
		}
		
		/// <summary>
		/// Returns an empty collection, matching CanHaveChildren being false.
		/// </summary>
		public override ICollection<IEvaluation> GetChildren()
		{
			return EmptyCollection<IEvaluation>.Default;
		}
	}
}
