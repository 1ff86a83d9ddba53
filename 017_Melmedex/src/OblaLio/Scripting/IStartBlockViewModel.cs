namespace OblaLio.Scripting
{
    /// <summary>
    /// The first block of a feature track (the start block, or the parameter start block): it holds the document
    /// state the track starts from, switches to the legacy behaviour and is told when its track has loaded.
    /// </summary>
    public interface IStartBlockViewModel
    {
        IReplayState StartState { get; set; }

        void SetLegacy();

        void OnLoad();
    }
}
