/*
 * Builds the options panel group for the script select tool, creating one options group per script
 * parameter group held by the handler. The handler's parameter collection is captured when the
 * builder is constructed, and AddInputControls must be called to place the controls.
 */
using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio
{
    sealed class HudScriptSelectToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private ScriptSelectToolHandler handler;
        private ICollection<IScriptParameterGroup> inputParamObjects;

        public HudScriptSelectToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, ScriptSelectToolHandler handler)
            : base(extendedOptionsPanel)
        {
            this.handler = handler;
            inputParamObjects = handler.inputParamObjects;
        }
        protected override string HeaderText
        {
            get
            {
                return string.Empty;
            }
        }
        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
        {
            // The ID counter is passed by ref to each ScriptOptionsGroup so control IDs keep
            // counting up across groups instead of restarting at zero for each one.
            int controlID = 0;
            var options = extendedOptionsPanel.CreateGroup(true);
            var container = options.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            // An empty parameter collection creates no option groups, but the group and its
            // container are still created and added.
            foreach (var item in inputParamObjects)
            {
                new ScriptSelectToolHandler.ScriptOptionsGroup(extendedOptionsPanel, handler, item.Items, item.Name, "OptionsGear", null, ref controlID);
            }
            options.SubItems.Add(container);
        }
    }
}
