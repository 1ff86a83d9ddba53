using System.Linq;
using OblaLio.Api.V19.Extensibility;
using OblaLio.Geometry;
using OblaLio.Api.V19.Modeler;
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19.Unsupported.CurveGroups
{
    /// <summary>
    /// Class containing information about design curve groups deleted within a document
    /// </summary>
    public class DeletedCurveGroupInfo
    {
        /// <summary>
        /// The group that has been deleted.
        /// </summary>
        public DesignCurveGroup Group { get; private set; }

        /// <summary>
        /// A collection of curves that used to be in the group.
        /// </summary>
        public ICollection<DesignCurve> OldCurves { get; private set; }

        /// <summary>
        /// Create curve group info.
        /// </summary>
        public DeletedCurveGroupInfo(DesignCurveGroup curveGroup, ICollection<DesignCurve> oldCurves)
        {
            // The list of old curves is copied, so later changes to the caller's collection do not
            // alter this record.
            Group = curveGroup;
            OldCurves = oldCurves.ToList();
        }
    }
}
