using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// One picked target, with the point where it was picked (if any) and the pick's selection
    /// info. The default value is the empty selection point (no target).
    /// </summary>
    public struct SelectionPoint : ISelectionPoint, IEquatable<SelectionPoint>
    {
        /// <summary>
        /// Decides whether a point aimed at the evaluation is kept.
        /// </summary>
        public delegate bool SelectionFilter(IEvaluation eval, bool isPreselection);

        readonly IEvaluation target;
        readonly Point3D? savedPoint;
        readonly IUpdateState savedState;
        ISelectionInfo selectionInfo;
        object type;

        /// <summary>
        /// The selection point with no target.
        /// </summary>
        public static readonly SelectionPoint Empty = new SelectionPoint();

        public SelectionPoint(IEvaluation target)
            : this(target, (Point3D?)null, null)
        {
        }

        public SelectionPoint(IEvaluation target, ISelectionInfo selectionInfo)
            : this(target, (Point3D?)null, selectionInfo)
        {
        }

        public SelectionPoint(IEvaluation target, Point3D point)
            : this(target, point, null)
        {
        }

        /// <summary>
        /// The target's update state is recorded with a saved point, so a later change of the
        /// target makes the saved point out of date.
        /// </summary>
        public SelectionPoint(IEvaluation target, Point3D? point, ISelectionInfo selectionInfo)
        {
            this.target = target;
            this.savedPoint = point;
            this.savedState = target != null && point.HasValue ? target.UpdateState : null;
            this.selectionInfo = selectionInfo;
            this.type = null;
        }

        /// <summary>
        /// The hit's target, picked at the hit's approximate point.
        /// </summary>
        public SelectionPoint(SelectionHit hit, ISelectionInfo selectionInfo)
            : this(hit.TargetEvaluation, (Point3D?)hit.ApproximatePoint, selectionInfo)
        {
        }

        /// <summary>
        /// A copy of the other selection point (target and saved point) with another selection
        /// info.
        /// </summary>
        public SelectionPoint(SelectionPoint other, ISelectionInfo selectionInfo)
        {
            this = other;
            this.selectionInfo = selectionInfo;
        }

        /// <summary>
        /// The other selection point (saved point and selection info) moved onto another target,
        /// such as the target's survivor or its counterpart in another context.
        /// </summary>
        public SelectionPoint(SelectionPoint other, IEvaluation target)
            : this(target, other.savedPoint, other.selectionInfo)
        {
        }

        public IEvaluation Target
        {
            get { return target; }
        }

        public ISelectionInfo SelectionInfo
        {
            get { return selectionInfo; }
            set { selectionInfo = value; }
        }

        /// <summary>
        /// The selection type the active tool named for the pick (its
        /// <see cref="ICustomSelectionType.NextSelectionType"/>), or null.
        /// </summary>
        public object Type
        {
            get { return type; }
            set { type = value; }
        }

        public bool IsEmpty
        {
            get { return target == null; }
        }

        /// <summary>
        /// True when the target has been deleted; an empty point is not deleted.
        /// </summary>
        public bool IsDeleted
        {
            get { return target != null && target.IsDeleted; }
        }

        public bool HasSavedPoint
        {
            get { return savedPoint.HasValue; }
        }

        /// <summary>
        /// The point saved at the pick, whether or not the target has changed since.
        /// </summary>
        public Point3D? ApproximatePoint
        {
            get { return savedPoint; }
        }

        /// <summary>
        /// The saved point while it still lies on the target as it is now; null when no point was
        /// saved or the target has changed since the pick.
        /// </summary>
        public Point3D? RefinedPoint
        {
            get
            {
                Point3D point;
                if (GetSavedPointIfUpToDate(out point))
                    return point;
                return null;
            }
        }

        /// <summary>
        /// Gives the saved point if there is one and the target has not changed since it was
        /// saved.
        /// </summary>
        public bool GetSavedPointIfUpToDate(out Point3D point)
        {
            if (savedPoint.HasValue && target != null && !target.IsDeleted && Equals(savedState, target.UpdateState))
            {
                point = savedPoint.Value;
                return true;
            }
            point = default(Point3D);
            return false;
        }

        /// <summary>
        /// One selection point per evaluation, with no saved point.
        /// </summary>
        public static ICollection<SelectionPoint> CreateCollection(IEnumerable<IEvaluation> evaluations, ISelectionInfo selectionInfo = null)
        {
            var points = new List<SelectionPoint>();
            if (evaluations == null) return points;
            foreach (IEvaluation eval in evaluations)
                points.Add(new SelectionPoint(eval, selectionInfo));
            return points;
        }

        /// <summary>
        /// The evaluations as selection points with no saved point, except that the one aimed at
        /// the given point's target is that point itself, keeping its saved point.
        /// </summary>
        public static ICollection<SelectionPoint> CreateReplacementCollection(IEnumerable<IEvaluation> evaluations, SelectionPoint point)
        {
            return CreateReplacementCollection(CreateCollection(evaluations), point);
        }

        public static ICollection<SelectionPoint> CreateReplacementCollection(IEnumerable<SelectionPoint> selectionPoints, SelectionPoint point)
        {
            var points = new List<SelectionPoint>();
            foreach (SelectionPoint selectionPoint in selectionPoints)
                points.Add(!point.IsEmpty && Equals(selectionPoint.Target, point.Target) ? point : selectionPoint);
            return points;
        }

        /// <summary>
        /// Adds each evaluation the list does not hold yet; the one aimed at the given point's
        /// target is added as that point.
        /// </summary>
        public static void TestAddToList(IList<SelectionPoint> list, IEnumerable<IEvaluation> evaluations, SelectionPoint point)
        {
            foreach (IEvaluation eval in evaluations)
            {
                if (FindListIndex(list, eval) >= 0) continue;
                list.Add(Equals(eval, point.Target) ? point : new SelectionPoint(eval));
            }
        }

        /// <summary>
        /// The index of the first point aimed at the evaluation, or -1.
        /// </summary>
        public static int FindListIndex(IList<SelectionPoint> list, IEvaluation evaluation)
        {
            for (int i = 0; i < list.Count; i++)
                if (Equals(list[i].Target, evaluation))
                    return i;
            return -1;
        }

        /// <summary>
        /// The non-empty points whose targets pass the filter (as selected, not preselected).
        /// </summary>
        public static IEnumerable<SelectionPoint> WalkSelectionPoints(IEnumerable<SelectionPoint> selectionPoints, SelectionFilter filter)
        {
            if (selectionPoints == null) yield break;
            foreach (SelectionPoint point in selectionPoints)
                if (!point.IsEmpty && filter(point.Target, false))
                    yield return point;
        }

        /// <summary>
        /// The targets of the selection points, each once, in order.
        /// </summary>
        public static ICollection<IEvaluation> Evaluations(IEnumerable<SelectionPoint> selectionPoints)
        {
            return WalkEvaluations(selectionPoints).Distinct().ToList();
        }

        /// <summary>
        /// The targets of the non-empty selection points, in order.
        /// </summary>
        public static IEnumerable<IEvaluation> WalkEvaluations(IEnumerable<SelectionPoint> selectionPoints)
        {
            if (selectionPoints == null) yield break;
            foreach (SelectionPoint point in selectionPoints)
                if (!point.IsEmpty)
                    yield return point.Target;
        }

        public static IEnumerable<T> WalkEvaluations<T>(IEnumerable<SelectionPoint> selectionPoints)
        {
            return WalkEvaluations(selectionPoints).OfType<T>();
        }

        /// <summary>
        /// The first selection point aimed at the evaluation, or Empty.
        /// </summary>
        public static SelectionPoint FindInCollection(IEnumerable<SelectionPoint> selectionPoints, IEvaluation evaluation)
        {
            if (selectionPoints != null && evaluation != null)
            {
                foreach (SelectionPoint point in selectionPoints)
                    if (Equals(point.Target, evaluation))
                        return point;
            }
            return Empty;
        }

        /// <summary>
        /// Two selection points are equal when they aim at the same target at the same saved
        /// point; the selection info of the pick does not count.
        /// </summary>
        public bool Equals(SelectionPoint other)
        {
            return Equals(target, other.target) && savedPoint.Equals(other.savedPoint);
        }

        public override bool Equals(object obj)
        {
            return obj is SelectionPoint && Equals((SelectionPoint)obj);
        }

        public override int GetHashCode()
        {
            return target == null ? 0 : target.GetHashCode();
        }

        public static bool operator ==(SelectionPoint a, SelectionPoint b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(SelectionPoint a, SelectionPoint b)
        {
            return !a.Equals(b);
        }
    }
}
