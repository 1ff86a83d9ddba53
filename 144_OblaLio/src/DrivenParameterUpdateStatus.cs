/*
 * Collects the outcome of a driven-parameter update: failed parameters, parameters with unexpected
 * results, warning messages and a state that starts as Unknown. The constructor creates empty
 * lists rather than null ones, so callers can add to them at once.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public class DrivenParameterUpdateStatus
    {
        public enum eDrivenParameterUpdateState
        {
            Unknown,
            Failed,
            Success
        }

        public DrivenParameterUpdateStatus()
        {
            this.Failures = new List<DrivenParameter>();
            this.UnexpectedResults = new List<DrivenParameter>();
            this.State = eDrivenParameterUpdateState.Unknown;
            this.WarningMessages = new List<string>();
        }
        public List<DrivenParameter> Failures { get; private set; }
        public List<DrivenParameter> UnexpectedResults { get; private set; }
        public eDrivenParameterUpdateState State { get; set; }
        public List<string> WarningMessages { get; set; }
    }
}
