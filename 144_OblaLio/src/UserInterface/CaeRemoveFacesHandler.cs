/*
 * Remove-faces handler that works on face selections only. Two tool-guide commands select the
 * faces and complete the tool, and completing runs a FillCommand on the current selection with
 * default fill options.
 */
namespace OblaLio.UserInterface
{
    using OblaLio.Commands;
    using OblaLio.SessionCore;
    using UICommands;

    internal class CaeRemoveFacesHandler : BaseRemoveHandler
    {
        public CaeRemoveFacesHandler(IInteractionWindow window) : base(window)
        {
        }

        /// <summary>
        /// Only faces pass, both while the handler initializes and afterwards.
        /// </summary>
        public override bool IsValid(IEvaluation selection, bool initializing)
        {
            if (initializing)
            {
                return selection is INominalFace;
            }
            else
            {
                return selection is INominalFace;
            }
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideCaeRemoveFacesSelect"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideCaeRemoveFacesComplete"));
        }

        protected override void SetCommandHandlers(bool add)
        {
            // With add true the two tool-guide commands get their execute and update handlers;
            // with add false those handlers are removed.
            UICommandHelper.SetCommandHandlers("ToolGuideCaeRemoveFacesSelect", ToolGuideRemoveSelect_Execute, ToolGuideRemoveSelect_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideCaeRemoveFacesComplete", ToolGuideRemoveComplete_Execute, ToolGuideRemoveComplete_Update, add);
        }

        protected override void ToolGuideRemoveComplete_Execute(object sender, UICommandEventArgs e)
        {
            var selection = ((IHasSelection)CurrentContext).Selection;
            // With nothing selected, completing does nothing. Otherwise the selection goes to the
            // fill command together with an empty second collection.
            if (selection.Count > 0)
            {
                var fillOptions = FillOptions.Default;

                Session.Current.ExecuteCommand(
                    new FillCommand(Window, selection, Collections.EmptyCollection<IEvaluation>.Default, fillOptions));
            }
        }

        public override string Hint()
        {
            return Properties.HintResources.CaeRemoveFacesSelect;
        }
    }
}
