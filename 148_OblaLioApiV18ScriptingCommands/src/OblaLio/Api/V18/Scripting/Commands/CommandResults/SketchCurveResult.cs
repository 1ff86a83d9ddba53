using System.Collections.Generic;
using IWireCurve = OblaLio.Api.V23.IWireCurve;
using WireCurveGeneral = OblaLio.Api.V23.WireCurveGeneral;

namespace OblaLio.Api.V18.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The result of a sketch command (a curve, a circle, a constraint): whether it succeeded, and
    /// the curves it created. V18's API holds no wire curve of its own, so the curves are wrapped as
    /// the V23 API's (the fullest version built here), as V17's result wraps them as its own.
    /// </summary>
    public class SketchCurveResult : CommandResult
    {
        /// <summary>
        /// The created wire curves that have not been deleted since; null when none were given.
        /// </summary>
        public ICollection<IWireCurve> CreatedCurve { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="success">Success state of the command</param>
        /// <param name="subject">The sketch curves the command created, if any</param>
        public SketchCurveResult(bool success, ICollection<OblaLio.Sketch.ISketchCurve> subject = null)
            : base(success)
        {
            if (subject != null)
            {
                CreatedCurve = WireCurveGeneral.Wrap(subject);
            }
        }
    }
}
