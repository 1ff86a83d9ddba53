namespace OblaLio
{
    /// <summary>
    /// A tool that picks the value of a replay block's parameter (the replay selection tool): it
    /// runs while the block waits for its input.
    /// </summary>
    internal interface IReplayTool
    {
    }
}
