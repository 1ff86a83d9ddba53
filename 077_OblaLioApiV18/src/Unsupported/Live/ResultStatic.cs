using OblaLio.Api.V18.Unsupported.Live.Extensions;
using OblaLio.UserInterface;

namespace OblaLio.Api.V18.Unsupported.Live
{
    /// <summary>
    /// Server-side half of Result (as V19's): the result display state of the application, and the
    /// result type, display mode and component set by the program's commands.
    /// </summary>
    internal class ResultStatic : RemoteStatic
    {
        public bool ShowResult
        {
            get { return ApplicationHelper.Instance.SrResultsShown; }
            set { ApplicationHelper.Instance.SrResultsShown = value; }
        }

        public bool ShowMinMax
        {
            get { return ApplicationHelper.Instance.SrResultsShowMaxMin; }
            set { ApplicationHelper.Instance.SrResultsShowMaxMin = value; }
        }

        public void SetCurrentResult(ResultType resultType)
        {
            OblaLio.Commands.ICommand command = OblaLio.SpecialResultsFoundation.Commands.ShowResultType.Create(ResultTypeHelper.ToInternal(resultType));
            Session.Current.ExecuteCommand(command);
        }

        public void SetDisplayMode(DisplayMode displayMode)
        {
            OblaLio.Commands.ICommand command = OblaLio.SpecialResultsFoundation.Commands.SetDisplayModeCommand.Create(DisplayModeHelper.ToInternal(displayMode));
            Session.Current.ExecuteCommand(command);
        }

        /// <summary>
        /// The internal component value is passed to the command as an int.
        /// </summary>
        public void SetComponent(ComponentType resultComponent)
        {
            OblaLio.SpecialResultsFoundation.Commands.ShowComponent command =
                new OblaLio.SpecialResultsFoundation.Commands.ShowComponent((int)ResultComponentHelper.ToInternal(resultComponent));
            Session.Current.ExecuteCommand(command);
        }
    }
}
