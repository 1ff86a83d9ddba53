namespace OblaLio
{
    /// <summary>
    /// A command that does nothing but put its name in the command manager's log (the EmptyCommands of the feature
    /// track and of the replay commands).
    /// </summary>
    public interface IEmptyCommand
    {
    }
}
