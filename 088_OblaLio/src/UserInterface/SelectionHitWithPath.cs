/*
 * Attaches to a selection hit the chain of instances that leads to the selected object. Create
 * wraps an existing hit and keeps handle hits as handle hits, so their HitTest survives. Equality
 * between such hits also requires equal paths.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    public class SelectionHitWithPath : SelectionHit
    {
        private readonly IList<IInstance> path;

        /// <summary>
        /// No hit: no target and an empty path (a window's handle hit before any handle was hit).
        /// </summary>
        public static readonly SelectionHitWithPath None = new SelectionHitWithPath(Empty, new IInstance[0]);

        /// <summary>
        /// Null or empty hits return the shared Empty rather than a path object, so the path is
        /// dropped; handle hits become HandleSelectionHitWithPath.
        /// </summary>
        public static SelectionHit Create(SelectionHit other, IList<IInstance> path)
        {
            if (other is null || other.IsEmpty)
                return Empty;

            if (other is HandleSelectionHit hitHsel)
                return new HandleSelectionHitWithPath(hitHsel, path);

            return new SelectionHitWithPath(other, path);
        }

        internal SelectionHitWithPath(SelectionHit other, IList<IInstance> path)
            : base(other, other.ApproximatePoint, other.DistanceAlong)
        {
            this.path = path;
        }

        public IList<IInstance> Path => path;

        /// <summary>
        /// A hit without a path never equals one with a path, even on the same target and location;
        /// paths are compared with ListHelper.Equals.
        /// </summary>
        public override bool EqualHitsAndLocations(SelectionHit other)
        {
            if (!base.EqualHitsAndLocations(other))
                return false;

            if (!(other is SelectionHitWithPath hitWithPath))
                return false;

            return ListHelper.Equals(path, hitWithPath.path);
        }
    }

    public class HandleSelectionHitWithPath : SelectionHitWithPath
    {
        public readonly HandleHitTest HitTest;

        internal HandleSelectionHitWithPath(HandleSelectionHit hit, IList<IInstance> path)
            : base(hit, path)
        {
            // Copied from the wrapped handle hit, so the path-carrying hit still exposes which
            // part of the handle was hit.
            HitTest = hit.HitTest;
        }
    }
}
