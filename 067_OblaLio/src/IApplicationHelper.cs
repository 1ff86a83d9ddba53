using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Interface for app helper methods
    /// </summary>
    public interface IApplicationHelper
    {
        /// <summary>
        /// ScdocGeometryFilePerPart specifies whether to save one body geometry file per part in assembly
        /// </summary>
        bool ScdocGeometryFilePerPart { get; }

        /// <summary>
        /// IsTrackModelerMemoryUseSet specifies whether the TrackModellerMemoryUse flag is set via the environment variable
        /// Note: only checks enabled status for feature, not the condition status on which the feature is enabled
        /// </summary>
        bool IsTrackModelerMemoryUseSet { get; }

        /// <summary>
        /// Try to delete the body geometry for a single client
        /// </summary>
        /// <returns>true if successful or if there was geometry to delete, false otherwise</returns>
        /// <remarks>Only to be used with wb_automation client currently, as this method (on BodyGeometry object) allows delete of
        /// bodyGeometry while app functionality is still up - other apps depend on bodygeometry and need to be updated to not do this.
        /// also will never delete the def currently, only the body geometry object, unloads the body geometry
        /// </remarks>
        bool TryDeleteSrEval(IEvaluation eval);

        /// <summary>
        /// Is this installation of OblaLio from an embedded system?
        /// </summary>
        bool IsEmbedded { get; }

        /// <summary>
        /// returs whether the SpecialResults feature is licensed
        /// </summary>
        bool SpecialResultsActive { get; }

        /// <summary>
        /// Returns whether we are on a DISCO installation.
        /// </summary>
        bool IsDisco { get; }

        /// <summary>
        /// Reports the errors found on a body.
        /// </summary>
        void ReportBodyErrors(object nomBody, IList<string> contentStrings);
    }
}
