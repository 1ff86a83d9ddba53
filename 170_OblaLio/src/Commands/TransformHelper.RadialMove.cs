using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Helpers of the move tool's radial move.
    /// </summary>
    public static partial class TransformHelper
    {
        /// <summary>
        /// The axis a radial move runs from: the axis of the object (a cylinder, cone or circle, a
        /// datum axis or a line); null when it has none.
        /// </summary>
        public static ILine GetRadialMoveAxis(IEvaluation axisObject)
        {
            if (axisObject == null)
                return null;
            return LineFactory.GetAxisFromObject(axisObject);
        }

        /// <summary>
        /// Finds the objects of the selection that can move along their radii from the radial
        /// axis: those off the axis. With none the information is dropped (null).
        /// </summary>
        public static void UpdateRadialMoveInformation(ICollection<IEvaluation> selection, IRootContext rootContext,
            ref RadialMoveHelper.RadialMoveInformation radialMoveInformation)
        {
            if (radialMoveInformation == null)
                return;
            RadialMoveHelper.RadialMoveInformation information = radialMoveInformation;
            var matched = new List<IEvaluation>();
            foreach (IEvaluation eval in selection ?? new List<IEvaluation>())
            {
                var bounded = eval as IBounded;
                if (eval == null || eval.IsDeleted || bounded == null)
                    continue;
                Box box = bounded.GetBoundingBox(Matrix.Identity);
                if (!box.IsEmpty && information.GetRadialDirection(box.Center).HasValue)
                    matched.Add(eval);
            }
            if (matched.Count == 0)
            {
                radialMoveInformation = null;
                return;
            }
            information.MatchedMovingObjects = matched;
        }
    }
}
