/*
 * Holds a replaceable, process-wide IApplicationHelper. Until other code assigns one, it uses a
 * default whose three read-only flags return false and whose two operations throw
 * NotSupportedException.
 */
namespace OblaLio
{
    // Static helper to pass to Core for Apps to set up

    public static class ApplicationHelperBase
    {
        /// <summary>
        /// Any code may assign a new helper here, and the private default stays in place until it
        /// does.
        /// </summary>
        public static IApplicationHelper Instance { get; set; } = new ApplicationHelperDefault();

        private class ApplicationHelperDefault : IApplicationHelper
        {
            public bool IsDisco => false;

            public bool IsEmbedded => false;

            public bool SpecialResultsActive => false;

            public bool IsTrackModelerMemoryUseSet {get; set;}

            public bool TryDeleteSrEval(IEvaluation eval)
            {
                throw new System.NotSupportedException();
            }

            public bool ScdocGeometryFilePerPart { get; set; }

            public void ReportBodyErrors(object nomBody, System.Collections.Generic.IList<string> contentStrings)
            {
                throw new System.NotSupportedException();
            }
        }
    }
}
