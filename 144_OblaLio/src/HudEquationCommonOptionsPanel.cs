/*
 * Arranges equation controls that the inherited parametric options panel already owns into HUD
 * groups. AddInputControls puts the X, Y and Z equation fields, each beside its edit button, in
 * three horizontal rows, and it creates parameterHudContainer without placing it.
 * AddExpandedInputControls then regroups the inherited range, interval and scale options into
 * columns, and it fills and places parameterHudContainer. It therefore must run after
 * AddInputControls.
 */
namespace OblaLio
{
    using OblaLio.UserInterface;
    using EquationToolOptionsParametric = EquationToolHandler.EquationToolOptionsParametric;

    internal sealed class HudEquationCommonOptionsPanel : EquationToolOptionsParametric
    {
        /// <summary>
        /// Created by AddInputControls, but added to a group only by AddExpandedInputControls,
        /// which also puts the parameters label in it.
        /// </summary>
        public IOptionGroup parameterHudContainer;

        public HudEquationCommonOptionsPanel(IDynamicToolOptionsPanel commonOptionsPanel, EquationToolHandler handler)
            : base(commonOptionsPanel, handler, true)
        {
        }

        public void AddInputControls(IDynamicToolOptionsPanel extend, EquationToolHandler handler)
        {
            var group = extend.CreateGroup(true);
            var xPdContainer = CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            var yPdContainer = CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            var zPdContainer = CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            parameterHudContainer = CreateItemContainer(OptionGroupOrientation.Vertical, false);
            xPdContainer.SubItems.Add(equationXInput);
            xPdContainer.SubItems.Add(editEquationXButtonItem);
            yPdContainer.SubItems.Add(equationYInput);
            yPdContainer.SubItems.Add(editEquationYButtonItem);
            zPdContainer.SubItems.Add(equationZInput);
            zPdContainer.SubItems.Add(editEquationZButtonItem);
            group.SubItems.AddRange(new IOption[] { xPdContainer, yPdContainer, zPdContainer });
        }

        public void AddExpandedInputControls(IDynamicToolOptionsPanel expandedOptionsPanel, EquationToolHandler handler)
        {
            var expandedGroup = expandedOptionsPanel.CreateGroup(true);
            var uContainer = CreateItemContainer(OptionGroupOrientation.Vertical, false);
            var vContainer = CreateItemContainer(OptionGroupOrientation.Vertical, false);
            var lowerContainer = CreateItemContainer(OptionGroupOrientation.Vertical, false);
            var scaleBottomContainer = CreateItemContainer(OptionGroupOrientation.Vertical, false);

            int count = 0;
            // Splits the UV range options by position: the first three go to the U column and any
            // later ones to V. With six options, indices 0–2 go to U and 3–5 go to V.
            foreach (IOption option in uvRangeContainer.SubItems)
            {
                if (count < 3)
                {
                    uContainer.SubItems.Add(option);
                }
                else
                {
                    vContainer.SubItems.Add(option);
                }
                count++;
            }
            // Both the U and V columns are shown only while the tool is in Surface mode.
            uContainer.Visible = handler.EquationToolMode == EquationTool.ToolMode.Surface;
            vContainer.Visible = handler.EquationToolMode == EquationTool.ToolMode.Surface;
            foreach (IOption option in intervalContainer.SubItems)
            {
                lowerContainer.SubItems.Add(option);
            }
            lowerContainer.Visible = !uvRangeContainer.Visible;
            foreach (IOption option in scaleContainer.SubItems)
            {
                scaleBottomContainer.SubItems.Add(option);
            }
            expandedGroup.SubItems.Add(uContainer);
            expandedGroup.SubItems.Add(vContainer);
            expandedGroup.SubItems.Add(lowerContainer);
            expandedGroup.SubItems.Add(scaleBottomContainer);

            // The label reuses the resource text with any trailing colons removed, so
            // "Parameters:" becomes "Parameters".
            var parametersLabel = CreateLabel(() => Properties.Resources.EquationToolOptionsParametersLabel.TrimEnd(':'));
            parameterHudContainer.SubItems.Add(parametersLabel);
            // Runs after the label is in place and before parameterHudContainer is added to the
            // expanded group.
            UpdateParametersUI();
            expandedGroup.SubItems.Add(parameterHudContainer);
        }
    }
}
