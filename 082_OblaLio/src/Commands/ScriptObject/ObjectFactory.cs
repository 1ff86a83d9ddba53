namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// Makes the plain objects that script objects wrap (the open, insert and save script writers
    /// wrap the user's file settings here, the validate-selection writer its validation info).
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

        /// <summary>
        /// Validation info for a script, holding the given info (the validate-selection script writer).
        /// </summary>
        public IValidationInfo CreateValidationInfo(ValidationInfo info)
        {
            return new ScriptValidationInfo(info);
        }

        class ScriptFileSettings : IFileSettings
        {
            public ScriptFileSettings(FileSettings settings)
            {
                Settings = settings;
            }

            public FileSettings Settings { get; }
        }

        class ScriptValidationInfo : IValidationInfo
        {
            public ScriptValidationInfo(ValidationInfo info)
            {
                Info = info;
            }

            public ValidationInfo Info { get; }
        }
    }
}
