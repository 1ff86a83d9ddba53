namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// Makes the plain objects that script objects wrap (the open, insert and save script writers
    /// wrap the user's file settings here).
    /// </summary>
    public class ObjectFactory
    {
        public static ObjectFactory Instance { get; } = new ObjectFactory();

        /// <summary>
        /// File settings for a script, holding the given settings.
        /// </summary>
        public IFileSettings CreateFileSettings(FileSettings settings)
        {
            return new ScriptFileSettings(settings);
        }

        class ScriptFileSettings : IFileSettings
        {
            public ScriptFileSettings(FileSettings settings)
            {
                Settings = settings;
            }

            public FileSettings Settings { get; }
        }
    }
}
