namespace OblaLio.UICommands
{
    /// <summary>
    /// One command's share of a timed update pass (<see cref="UICommandManager.CheckIdle"/>): the command and the
    /// time its update took, in seconds.
    /// </summary>
    public class UICommandPerformanceResultItem
    {
        public UICommandPerformanceResultItem(UICommand command, double updateTime)
        {
            Command = command;
            UpdateTime = updateTime;
        }

        public UICommand Command { get; private set; }

        /// <summary>
        /// Seconds.
        /// </summary>
        public double UpdateTime { get; private set; }
    }
}
