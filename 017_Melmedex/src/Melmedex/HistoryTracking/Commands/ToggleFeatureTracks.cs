using OblaLio.Commands;
using OblaLio.UserInterface;
using System;

namespace Melmedex.HistoryTracking.Commands
{
    //Command to be triggered by toggle button in ribbon
    public class ToggleFeatureTracks : ICommand, OblaLio.IReplayCommand, OblaLio.ISkipDCMSolveCommand
    {
        /// <summary>
        /// Ribbon command whose state is handed to the scripting context when tracking is toggled.
        /// </summary>
        private readonly OblaLio.UICommands.UICommand _command;

        public ToggleFeatureTracks(OblaLio.UICommands.UICommand command)
        {
            _command = command;
        }

        /// <summary>
        /// The label depends on the application mode.
        /// </summary>
        public string Name => OblaLio.ApplicationHelper.Instance.IsDisco ? Properties.Resources.ToggleHistoryTracking : Properties.Resources.ToggleBlockRecroding; //that'll show in progress label

        public void Prepare()
        {
        }
        public void Apply()
        {
            // For 232: SPA-4864, we automatically show the 2D sketch view when
            // feature tracking is turned on.
            try
            {
                // The section view is shown only when tracking is about to turn on, because the
                // state is read before the toggle.
                if (!Session.Current.ScriptingContext.IsFeatureTrackingActive)
                {
                    OblaLio.Commands.ShowSectionCommand.Execute(InteractionWindow.ActiveWindow, SectionMode.Show, null);
                }
                
                Session.Current.ScriptingContext.ToggleFeatureTracking(_command);
            }
            catch (NullReferenceException) //when trying to toggle on with no doc open
            {
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted { get; }
    }
}
