/*
 * Offers static helpers that query or rebuild a collection of view relationships against one
 * evaluation acting as determinant. DeterminedBy reports whether any relationship depends on a
 * given evaluation, and DetachDeterminantFromRelationships builds a new list in which
 * relationships depending on a drawing view are detached through IDetachableRelationship.
 */
using System.Collections.Generic;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Provides common support for IViewRelationship types.
    /// </summary>
    internal class ViewRelationshipHelper
    {
        internal static bool DeterminedBy<TViewRelationship, TEvaluation>(ICollection<TViewRelationship> relationships, TEvaluation parent)
            where TViewRelationship : class, IViewRelationship
            where TEvaluation : class, IEvaluation
        {
            // A null collection or a null evaluation counts as not determined.
            if (relationships == null || parent == null)
                return false;
            foreach (TViewRelationship relation in relationships)
                if (relation.DeterminedBy(parent))
                    return true;
            return false;
        }
        internal static bool DetachDeterminantFromRelationships<TEvaluation, TViewRelationship>
            (ICollection<TViewRelationship> oldRels, TEvaluation determinant, IEvaluation parent, out IList<TViewRelationship> newRels)
            where TEvaluation : class, IEvaluation
            where TViewRelationship : class, IViewRelationship
        {
            if (! (determinant is IDrawingView))
                throw new System.NotImplementedException();
            bool modified = false;
            // The first pass only checks: a dependent relationship that is not detachable throws
            // before any output is built, and with no dependent relationship at all the method
            // returns false with a null list.
            foreach (TViewRelationship relationship in oldRels)
            {
                if (!relationship.DeterminedBy(determinant))
                    continue;
                if (relationship is IDetachableRelationship<TEvaluation, TViewRelationship>)
                    modified = true;
                else
                    throw new System.NotImplementedException();
            }
            if (!modified)
            {
                newRels = null;
                return false;
            }

            List<TViewRelationship> detachedRels = new List<TViewRelationship>();
            // The second pass keeps independent relationships unchanged and in order, and lets
            // each detachable one add its replacements, if any, to the same list.
            foreach (TViewRelationship relationship in oldRels)
            {
                if (!relationship.DeterminedBy(determinant))
                {
                    detachedRels.Add(relationship);
                    continue;
                }
                if (relationship is IDetachableRelationship<TEvaluation, TViewRelationship>)
                {
                    IDetachableRelationship<TEvaluation, TViewRelationship> detachable = (IDetachableRelationship<TEvaluation, TViewRelationship>) relationship;
                    detachable.DetachFromDeterminant(determinant, parent, detachedRels);
                }
            }
            newRels = detachedRels;
            return true;
        }
    }
}
