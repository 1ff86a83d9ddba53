using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Provides options for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchCorner()">SketchCorner</see> command.
    /// </summary>
    public class SketchCornerOptions
    {
        /// <summary>
        /// Provides a value indicating whether to delete geometry.
        /// </summary>
        [LocalizedParameter("TrimOneSide", "ScriptTrimOneSide")]
        public bool TrimOneSide { get; set; }

        /// <summary>
        /// Provides default settings for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchCorner()">SketchCorner</see> command.
        /// </summary>
        public SketchCornerOptions()
        {
            // One-sided trimming is off unless the caller sets it.
            TrimOneSide = false;
        }
    }
}
