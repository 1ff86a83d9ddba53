/*
 * Rewrites the hit list of a preselection event in place, in two ways: one method puts, before
 * each hit, new hits on the blocked bodies associated with that hit's target, and the other
 * replaces each hit on a mesh point with a hit on that point's parent. Both build a new list, then
 * clear the event's list and refill it from the new one, and both return at once on an empty list.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.UserInterface
{
    static class BlockingToolHelper
    {
        public static void UpselectBlockingToBodies(PreselectionHitListEventArgs e)
        {
            while (true)
            {
                if (e.Hitlist.Count == 0)
                    return;

                var upcheckedHitlist = new SelectionHitList();

                foreach (var SelectionPoint in e.Hitlist)
                {
                    var blockedBodies = BlockingHelper.GetAssociatedBlockedBodies(SelectionPoint.TargetEvaluation);

                    foreach (var blockedBody in blockedBodies)
                    {
                        // Each added body hit reuses the source hit's RefinedPoint and
                        // DistanceAlong, and these body hits come ahead of the source hit in the
                        // result.
                        CollectionHelper.AddUnique(upcheckedHitlist,
                            new SelectionHit(blockedBody, SelectionPoint.RefinedPoint, SelectionPoint.DistanceAlong));
                    }
                    upcheckedHitlist.Add(SelectionPoint);
                }

                e.Hitlist.Clear();
                e.Hitlist.AddRange(upcheckedHitlist);

                return;
            }
        }

        public static void UpselectMeshPointToMesh(PreselectionHitListEventArgs e)
        {
            while (true)
            {
                if (e.Hitlist.Count == 0) return;

                var upcheckedHitlist = new SelectionHitList();
                foreach (var nextEntityInfo in e.Hitlist)
                {
                    var targetEvaluation = nextEntityInfo.TargetEvaluation;
                    // Replaced hits take ApproximatePoint, so hit count and order stay the same.
                    if (targetEvaluation is IMeshPoint)
                        upcheckedHitlist.Add(new SelectionHit(targetEvaluation.Parent, nextEntityInfo.ApproximatePoint, nextEntityInfo.DistanceAlong));
                    else
                        upcheckedHitlist.Add(nextEntityInfo);
                }

                e.Hitlist.Clear();
                e.Hitlist.AddRange(upcheckedHitlist);
                return;
            }
        }
    }
}
