/*
 * Builds two option panel groups for a feature control frame tool: an attachment technique group
 * of two radio buttons, and a characteristic symbol group of labelled rows of buttons. The symbol
 * group looks up each button's command by name in UICommandManager and adds a button only for a
 * command already registered there, so the registered commands decide which buttons appear. Both
 * groups take their header text from resource strings, and the symbol group also shows a header
 * image.
 */
using System;
using System.Drawing;
using DevComponents.DotNetBar;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.UICommands;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{ 
    class FeatureControlFrameToolAttachmentTechniqueOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        readonly ICheckBoxOption sizeCallout;
        readonly ICheckBoxOption directedLeader;

        /// <summary>
        /// One radio button for each attachment technique command the tool binds. The flag the tool
        /// passes (true) is read as whether the choice can be changed: it sets the group's Enabled.
        /// </summary>
        public FeatureControlFrameToolAttachmentTechniqueOptionsPanelGroup(IDynamicToolOptionsPanel panel, bool enabled)
            : base(panel)
        {
            sizeCallout = CreateRadioButton("AttachmentTechniqueSizeCallout", "AttachmentTechnique");
            directedLeader = CreateRadioButton("AttachmentTechniqueDirectedLeader", "AttachmentTechnique");
            // The options are added in this order, with size callout before directed leader.
            SubItems.Add(sizeCallout);
            SubItems.Add(directedLeader);
            Enabled = enabled;
        }

        protected override string HeaderText => Properties.Resources.AttachmentTechniqueHeaderText;

	   void SetUICommand(String commandName,
                         String text,
						 UICommandEventHandler execute,
						 EventHandler update,
						 BaseItem item)
	   {

		   object tag = 0;
		   UICommand command;
		   if (!UICommandManager.Instance.UICommands.UICommandNameToCommands.TryGetValue(commandName, out command))
		   {
			   command = new UICommand()
			     {
                     CommandName = commandName,
				     Image= null,
				     Text= text,
				     Hint= text,
					 Tag= tag,
				 };
			   command.Execute += execute; 
			   command.Update += update;
			   UICommandManager.Instance.UICommands.Add(command);
		   }
		   UICommandManager.Instance.SetUICommand(item, command);
           command.Visible= true;
           item.Visible = true;
        }
	}

    class FeatureControlFrameToolGeometricCharacteristicSymbolOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// One row per tolerance category with its symbol buttons, in the order and with the
        /// commands of the tool's HUD copy (form, profile, orientation, location, runout).
        /// </summary>
        public FeatureControlFrameToolGeometricCharacteristicSymbolOptionsPanelGroup(IDynamicToolOptionsPanel panel)
            : base(panel)
        {
            // Each row lists command names without the prefix that
            // AddGeometricCharacteristicSymbolButton adds before the lookup.
            SubItems.Add(CreateRow(Properties.Resources.FormTolerancesLabel, new[] { "GtolStraightness", "GtolFlatness", "GtolCircularity", "GtolCylindricity" }));
            SubItems.Add(CreateRow(Properties.Resources.ProfileTolerancesLabel, new[] { "GtolProfileLine", "GtolProfileSurface" }));
            SubItems.Add(CreateRow(Properties.Resources.OrientationTolerancesLabel, new[] { "GtolAngularity", "GtolPerpendicularity", "GtolParallelism" }));
            SubItems.Add(CreateRow(Properties.Resources.LocationTolerancesLabel, new[] { "GtolPosition", "GtolConcentricity", "GtolSymmetry" }));
            SubItems.Add(CreateRow(Properties.Resources.RunoutTolerancesLabel, new[] { "GtolCircularRunout", "GtolTotalRunout" }));
        }

        /// <summary>
        /// Builds one row container whose first item is a label from a lambda that returns the
        /// captured text, followed by a button for each command name that resolves; names with no
        /// registered command are skipped, so a row can hold only its label.
        /// </summary>
        IOptionGroup CreateRow(string label, string[] commands)
        {
            IOptionGroup optionRow = CreateRowContainer();
            optionRow.SubItems.Add(CreateLabel(() => label));

            foreach (string commandName in commands)
            {
                AddGeometricCharacteristicSymbolButton(optionRow, commandName);
            }

            return optionRow;
        }

        protected override string HeaderText => Properties.Resources.CharacteristicSymbolHeaderText;

        protected override Image HeaderImage => Properties.ImageResources.ToleranceGTOL;
        
        void AddGeometricCharacteristicSymbolButton(IOptionGroup parent, string commandName)
        {
            // The prefix is added before the lookup, so "GtolFlatness" is looked up as
            // "SemanticGtolFlatness".
            commandName = "Semantic" + commandName;

            // An unregistered command returns without adding anything, so the row gets no button
            // for it.
            if (!UICommandManager.Instance.UICommands.UICommandNameToCommands.TryGetValue(commandName, out UICommand command))
            {
                return;
            }

            IButtonOption optionButton = CreateButton(command.CommandName, OptionButtonStyle.ButtonAndText, null);
            // Both the command and the button are made visible before the button is added to the
            // row.
            command.Visible = true;
            optionButton.Visible = true;
            parent.SubItems.Add(optionButton);
        }
    }
}
