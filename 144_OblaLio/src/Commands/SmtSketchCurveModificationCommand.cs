namespace OblaLio.Commands
{
    /// <summary>
    /// The sheet metal side of sketching: how the curves a sketch tool draws become sheet metal.
    /// </summary>
    public sealed class SmtSketchCurveModificationCommand
    {
        /// <summary>
        /// How sketched curves become sheet metal: not at all (plain curves), as the outline of a
        /// flat sheet, or as a profile the sheet is extruded from (its walls rise from the profile).
        /// </summary>
        public enum SmtFlatOrProfileMode
        {
            None,
            Flat,
            FlatFromProfile
        }
    }
}
