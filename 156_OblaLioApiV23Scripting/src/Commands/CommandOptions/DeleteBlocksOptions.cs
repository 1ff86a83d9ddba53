using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Delete blocks options.
    /// </summary>
    public class DeleteBlocksOptions
    {
        /// <summary>
        /// Get or set indication of whether to clean local settings.
        /// </summary>
        [LocalizedParameter("CleanLocalSettings", "ScriptCleanLocalSettings")]
        public bool CleanLocalSettings { get; set; }

        /// <summary>
        /// Get or set indication of whether to clean body settings.
        /// </summary>
        [LocalizedParameter("CleanBodySettings", "ScriptCleanBodySettings")]
        public bool CleanBodySettings { get; set; } = true;
    }
}
