using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using OblaLio.Commands;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Option group for missing faces fix
    /// </summary>
    internal sealed partial class HudFixMissingFacesFixOptions : DynamicToolOptionsPanelGroupBuilder 
    {
        private readonly UICommand HudCaeFixingMethodNormal;

        private readonly UICommand HudCaeFixingMethodPatchBlend;


        public HudFixMissingFacesFixOptions(IDynamicToolOptionsPanel extendPanel)
            : base(extendPanel)
        {
            // The fixing-methods group handles these commands by these names.
            HudCaeFixingMethodNormal = UICommandManager.Instance.GetUICommand("CaeFixingMethodNormal");
            HudCaeFixingMethodPatchBlend = UICommandManager.Instance.GetUICommand("CaeFixingMethodPatchBlend");
        }

        public void AddInputControls(IDynamicToolOptionsPanel extend, FixMissingFacesHandler handler)
        {
            IDynamicToolOptionsPanelGroup group = extend.CreateGroup();
            IOptionGroup itemContainer = CreateItemContainer(OptionGroupOrientation.Horizontal);
            // Only Normal and Patch are listed, so the combo has no Multipatch entry.
            IList<UICommand> commands = new Collection<UICommand>
            {
                HudCaeFixingMethodNormal, 
                HudCaeFixingMethodPatchBlend
            };

            // The combo gets an empty label.
            IComboExtendedOption<UICommand> hudFixingMethodComboBox = group.CreateCommandListInput(itemContainer.SubItems,
                delegate { return ""; },
                commands, handler, 0, 0);
            hudFixingMethodComboBox.UpdateItems(commands);
            // Patch is tested second, so when both conditions hold, Patch ends up selected. When
            // the method is Multipatch and neither command is checked, no index is set.
            if (HudCaeFixingMethodNormal.Checked || handler.FixMethodsGroup.FixMethod == FixMissingFacesCommand.FixMethods.Normal)
                hudFixingMethodComboBox.UpdateIndex(commands.IndexOf(HudCaeFixingMethodNormal));
            if (HudCaeFixingMethodPatchBlend.Checked || handler.FixMethodsGroup.FixMethod == FixMissingFacesCommand.FixMethods.Patch)
                hudFixingMethodComboBox.UpdateIndex(commands.IndexOf(HudCaeFixingMethodPatchBlend));
            // Created by command name, so toggling it runs FixingMethodsPanelGroup's multi-patch
            // handler while that group is registered.
            var checkBoxOption = group.CreateCheckBox("CaeFixingMethodMultiPatch");
            itemContainer.SubItems.Add(checkBoxOption);
            group.SubItems.Add(itemContainer);
        }

        protected override string HeaderText
        {
            get { return Properties.Resources.CaeToolPanelGroupFix; }
        }
    }
}
