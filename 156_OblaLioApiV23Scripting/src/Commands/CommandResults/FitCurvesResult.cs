/*
 * Result of the fit-curves command; the created design curves are copied into a list once, when
 * the result is constructed.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    public class FitCurvesResult : CommandResult
    {
        public ICollection<IDesignCurve> CreatedCurves { get; private set; }

        internal FitCurvesResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            CreatedCurves = GetCreated<IDesignCurve>().ToList();
        }
    }
}
