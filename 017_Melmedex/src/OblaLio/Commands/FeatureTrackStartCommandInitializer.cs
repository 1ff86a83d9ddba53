namespace OblaLio.Commands
{
    /// <summary>
    /// The initializer a feature track starts with: the file the track begins by opening and the map of the ids
    /// imported with it. The start block's script is generated from it (the API's FeatureTrackStartGenerator writes
    /// ReplayInputHelper.LoadInitialFile with the file and, when there is one, the map).
    /// </summary>
    public abstract class FeatureTrackStartCommandInitializer : CommandInitializer
    {
        public abstract string FileName { get; protected set; }

        public ImportFilePersistenceData MelmedexIdToObjectId { get; protected set; }
    }
}
