using System.Linq;
using OblaLio.Api.V19.Extensibility;
using OblaLio.Geometry;
using OblaLio.Api.V19.Modeler;
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19.Unsupported.CurveGroups
{
    /// <summary>
    /// Class containing information about design curve groups modified (but not deleted) within a document
    /// </summary>
    public class ModifiedCurveGroupInfo
    {
        /// <summary>
        /// The group being modified.
        /// </summary>
        public DesignCurveGroup Group { get; private set; }

        /// <summary>
        /// A collection of curves that used to be in the given group.
        /// </summary>
        public ICollection<DesignCurve> OldCurves { get; private set; }

        /// <summary>
        /// A collection of curves that are now in the target group.
        /// </summary>
        public ICollection<DesignCurve> NewCurves { get; private set; }

        /// <summary>
        /// Create curve group info.
        /// </summary>
        public ModifiedCurveGroupInfo(DesignCurveGroup curveGroup, ICollection<DesignCurve> oldCurves, ICollection<DesignCurve> newCurves)
        {
            // Both lists are copied at construction, so the record keeps the membership as it was
            // when the change was found.
            Group = curveGroup;
            // Old and new may hold the same curves when only the group's state changed and not its
            // members.
            OldCurves = oldCurves.ToList();
            NewCurves = newCurves.ToList();
        }
    }
}
