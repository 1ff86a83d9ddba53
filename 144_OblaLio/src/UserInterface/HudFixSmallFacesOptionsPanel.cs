/*
 * Builds the HUD version of the small-faces options: a max-area and a width input, each with a
 * check box and a label above it. Each label reads its text live from the matching handler
 * command. The constructor only looks up those two commands. AddInputControls creates the inputs,
 * so HudMaxAreaInput and HudMaxWidthInput return null until it has run.
 */
using OblaLio;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    sealed class HudFixSmallFacesOptionsPanel : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Kept so the label lambdas below read the command text each time the label is drawn, not
        /// once at build time.
        /// </summary>
        private readonly OblaLio.UICommands.UICommand areaUiCommand;
        private readonly OblaLio.UICommands.UICommand widthUiCommand;

        public HudFixSmallFacesOptionsPanel(IDynamicToolOptionsPanel extendedOptionsPanel)
            : base(extendedOptionsPanel)
        {
            // The labels show the texts of the handler's area and sliver commands.
            areaUiCommand = OblaLio.UICommands.UICommandManager.Instance.GetUICommand("CaeFixSmallFacesFindByArea");
            widthUiCommand = OblaLio.UICommands.UICommandManager.Instance.GetUICommand("CaeFixSmallFacesFindSlivers");
        }
        /// <summary>
        /// Both stay null until AddInputControls assigns them.
        /// </summary>
        private IInputOptionWithCheck hudMaxAreaTextBox;
        private IInputOptionWithCheck hudMaxWidthTextBox;

        //Expose these controls to the handler
        public IInputOptionWithCheck HudMaxAreaInput { get { return hudMaxAreaTextBox; } }
        public IInputOptionWithCheck HudMaxWidthInput { get { return hudMaxWidthTextBox; } }

        public void AddInputControls(IDynamicToolOptionsPanel extend, FixSmallFacesHandler handler)
        {
            IDynamicToolOptionsPanelGroup innerGroup = extend.CreateGroup(true);

            IOptionGroup container =
                innerGroup.CreateItemContainer(OptionGroupOrientation.Vertical, false);

            //---MAX AREA---
            //"max area" label
            container.SubItems.Add(
                innerGroup.CreateLabel(() => areaUiCommand.Text)
            );

            //text input control
            hudMaxAreaTextBox = innerGroup.CreateSelfContainedCheckBoxTextInput(container.SubItems,
                OptionValueType.Area, handler, 0, "CaeFixSmallFacesFindByAreaHud");
            // The area box is bound to CaeFixSmallFacesFindByAreaHud, which the handler registers
            // with the same execute and update methods as the main area command. Its check
            // therefore follows the shared area flag, while its overlay help uses a separate id.
            hudMaxAreaTextBox.OverlayHelpId = "CaeFixSmallFacesFindByMaxArea";

            //---WIDTH---

            //"width" label
            container.SubItems.Add(
                innerGroup.CreateLabel(() => widthUiCommand.Text)
            );

            //text input
            hudMaxWidthTextBox = 
                innerGroup.CreateSelfContainedCheckBoxTextInput(container.SubItems, OptionValueType.Distance,
                    handler, 1, "CaeFixSmallFacesFindSliversHud");
            // The width box takes a distance value and is bound to CaeFixSmallFacesFindSliversHud,
            // which toggles the same sliver flag as the main command.
            hudMaxWidthTextBox.OverlayHelpId = "CaeFixSmallFacesMaxWidth";

            // The container joins the inner group only after both label and input pairs are in it,
            // so they show in that order.
            innerGroup.SubItems.Add(container);
        }

        protected override string HeaderText => Properties.Resources.FindFixToolFindOptionsGroup;
    }
}
