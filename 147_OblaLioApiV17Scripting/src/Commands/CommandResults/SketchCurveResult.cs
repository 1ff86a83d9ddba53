using System.Collections.Generic;
using OblaLio.Api.V17.Scripting;

namespace OblaLio.Api.V17.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of the SketchCurve command script Run
    /// </summary>
    public class SketchCurveResult : CommandResult
    {
        /// <summary>
        /// List of the output wire bodies
        /// Entities created that have not been subsequently deleted
        /// </summary>
        public ICollection<IWireCurve> CreatedCurve { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SketchCurveResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="subject">The created body, if the command succeeded.</param>
        public SketchCurveResult(bool success, ICollection<OblaLio.Sketch.ISketchCurve>? subject = null)
            : base(success)
        {
            // CreatedCurve stays null when no curves are given, and it holds a collection despite
            // its singular name.
            if (subject != null)
            {
                // Sketch curves are wrapped into script-facing IWireCurve objects.
                CreatedCurve = WireCurveGeneral.Wrap(subject);
            }
        } // end Constructor
    } // end SketchCurveResult
} // end OblaLio.Api.V17.Scripting.Commands.CommandResults namespace
