namespace OblaLio
{
    /// <summary>
    /// This is an interface for an object instance that can be added to the CommandReplayer executable command collection.
    /// </summary>
    public interface ICommandReplayable
    {
        /// <summary>
        /// this method will be called once when this command is being replayed to get the IHasExecutableCommand that will be played in
        /// CommandReplayer
        /// </summary>
        /// <returns></returns>
        IHasExecutableCommand StartExecutableCommand();

        /// <summary>
        /// this method will be called when an edit operation is being reconstructed for the replay tree.
        /// </summary>
        /// <returns></returns>
        IHasExecutableCommand GetExecutableCommand();
    }
}
