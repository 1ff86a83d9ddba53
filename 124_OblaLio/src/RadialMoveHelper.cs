using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// What a radial move needs: the axis the objects move away from or towards, each along its
    /// own radius, and the objects found to move with the selection.
    /// </summary>
    public static class RadialMoveHelper
    {
        /// <summary>
        /// The radial axis of a move in a context, and the objects that move along it.
        /// </summary>
        public class RadialMoveInformation
        {
            public RadialMoveInformation(IRootContext rootContext, ILine axis)
            {
                Argument.IsNotNull("axis", axis);
                RootContext = rootContext;
                RadialMoveAxis = axis;
                MatchedMovingObjects = new List<IEvaluation>();
            }

            /// <summary>The context the move is made in.</summary>
            public IRootContext RootContext { get; private set; }

            /// <summary>The axis the objects move radially from.</summary>
            public ILine RadialMoveAxis { get; private set; }

            /// <summary>The objects that move radially with the selection.</summary>
            public ICollection<IEvaluation> MatchedMovingObjects { get; set; }

            /// <summary>
            /// The direction from the axis out to the point, at right angles to the axis; null for
            /// a point on the axis.
            /// </summary>
            public Direction? GetRadialDirection(Point3D point)
            {
                Point3D onAxis = RadialMoveAxis.ProjectPoint(point).Point;
                Vector radius = point - onAxis;
                if (Accuracy.LengthIsZero(radius.Magnitude))
                    return null;
                return radius.Direction;
            }

            /// <summary>
            /// True when a handle at the location pointing in the direction can drive the radial
            /// move: the direction runs along the radius there.
            /// </summary>
            public bool IsHandleFitForRadial(Point3D location, Direction direction)
            {
                Direction? radius = GetRadialDirection(location);
                return radius.HasValue && radius.Value.IsParallelTo(direction);
            }

            /// <summary>
            /// How many groups the moving objects make: objects whose bounding-box centres lie on
            /// the same radius (the same direction out from the axis) make one group; an object
            /// on the axis or without bounds joins none.
            /// </summary>
            public int NumberOfInputGroups
            {
                get
                {
                    var radii = new List<Direction>();
                    foreach (IEvaluation eval in MatchedMovingObjects ?? new List<IEvaluation>())
                    {
                        var bounded = eval as IBounded;
                        if (bounded == null)
                            continue;
                        Box box = bounded.GetBoundingBox(Matrix.Identity);
                        if (box.IsEmpty)
                            continue;
                        Direction? radius = GetRadialDirection(box.Center);
                        if (radius.HasValue && !radii.Exists(r => r.IsSameAs(radius.Value)))
                            radii.Add(radius.Value);
                    }
                    return radii.Count;
                }
            }

            /// <summary>
            /// True when the moving objects lie on more than one radius: then no single handle
            /// direction moves them all, and each moves along its own radius.
            /// </summary>
            public bool NeedRadialDirection
            {
                get { return NumberOfInputGroups > 1; }
            }
        }
    }
}
