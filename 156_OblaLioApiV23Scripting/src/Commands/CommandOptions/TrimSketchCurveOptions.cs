using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Provides options for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.TrimSketchCurve()">TrimSketchCurve</see> command.
    /// </summary>
    public class TrimSketchCurveOptions
    {
        /// <summary>
        /// Provides a value indicating whether to remove the selected curve segment rather than everything except it.
        /// </summary>
        [LocalizedParameter("InverseTrim", "ScriptInverseTrim")]
        public bool InverseTrim { get; set; }
        /// <summary>
        /// Provides a value indicating whether to perform a non-rectangular selection of the selected curve segment.
        /// </summary>
        [LocalizedParameter("NormalBoxSelection", "ScriptNormalBoxSelection")]
        public bool NormalBoxSelection { get; set; }

        /// <summary>
        /// Provides default settings for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.TrimSketchCurve()">TrimSketchCurve</see> command.
        /// </summary>
        public TrimSketchCurveOptions()
        {
            // Both options are off by default. The selected segment is handled as the summary of
            // InverseTrim describes, and a normal selection is used.
            InverseTrim = false;
            NormalBoxSelection = false;
        }
    }
}
