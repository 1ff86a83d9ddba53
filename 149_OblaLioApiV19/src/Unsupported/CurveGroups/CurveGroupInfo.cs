using OblaLio.Api.V19.Extensibility;
using OblaLio.Geometry;
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;
using OblaLio.SessionCore;
using OblaLio.Api.V19;
using Modeler = OblaLio.Api.V19.Modeler;

namespace OblaLio.Api.V19.Unsupported.CurveGroups
{
    /// <summary>
    /// Class containing information about design curve groups within a document
    /// </summary>
    internal class CurveGroupInfo
    {
        /// <summary>
        /// Create curve group info.
        /// </summary>
        public CurveGroupInfo(DesignCurveGroup group)
        {
            this.Group = group;
            // Copying the curves keeps the membership at snapshot time, so a later diff can report
            // which curves the group used to hold.
            this.CurvesCache = new List<DesignCurve>(group.Curves);
            // Comparing this saved state with a fresh snapshot is the only test for change; curve
            // membership is not compared.
            this.UpdateState = group.UpdateState;
        }

        /// <summary>
        /// Gets the instance of the actual design curve group associated with this info.
        /// </summary>
        public DesignCurveGroup Group { get; private set; }

        /// <summary>
        /// Gets a cache of the curve collection at the time of this info.
        /// </summary>
        public ICollection<DesignCurve> CurvesCache { get; private set; }

        /// <summary>
        /// Gets the saved update state for the design curve group.
        /// </summary>
        public UpdateState UpdateState { get; private set; }

        /// <summary>
        /// Update the cached curve list.
        /// </summary>
        public void UpdateCurvesCache()
        {
            // Refreshes only the curves; UpdateState stays at its construction value.
            this.CurvesCache = new List<DesignCurve>(this.Group.Curves);
        }
    }
}
