/*
 * Listens to an interaction window's preselection hit list and, for each hit on an edge or face,
 * appends extra hits for sheet metal objects reached from that geometry: miters from edges, and
 * junctions, corner reliefs and all sheet metal objects from faces. Each added hit reuses the
 * source hit's approximate point and distance along. The constructor subscribes the handler and
 * disposal unsubscribes it. The two static helpers look up reliefs only on faces that have sheet
 * metal behavior.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
    public class SheetMetalUpselector : Disposable
    {
        readonly IInteractionWindow window;
        /// <summary>
        /// The instance must be disposed to detach the handler from the window.
        /// </summary>
        public SheetMetalUpselector(IInteractionWindow window)
        {
            this.window = window;
            window.PreselectionHitListChanged += HandlePreselectionHitListChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                window.PreselectionHitListChanged -= HandlePreselectionHitListChanged;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// New hits go into a separate list and are appended only after the loop, so the loop walks
        /// only the original hits.
        /// </summary>
        public static void HandlePreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if (e.Hitlist.Count == 0)
                return;
            LazyList<SelectionHit> lazyList = new LazyList<SelectionHit>();
            foreach (SelectionHit selectionHit in e.Hitlist)
            {
                INominalEdge edge = selectionHit.Target as INominalEdge;
                ISheetMetalMiter miter;
                if (edge != null && SheetMetalMiter.TryGetMiter(edge, out miter))
                    lazyList.Add(new SelectionHit(miter, selectionHit.ApproximatePoint, selectionHit.DistanceAlong));
                // The face checks are independent, so one face hit can yield a junction, a relief
                // and several objects, each added as its own hit in that order.
                INominalFace nomFace = selectionHit.Target as INominalFace;
                ISheetMetalJunction junction;
                if (nomFace != null && SheetMetalHelper.TryGetJunction(nomFace, out junction, true))
                    lazyList.Add(new SelectionHit(junction, selectionHit.ApproximatePoint, selectionHit.DistanceAlong));
                ISheetMetalCornerRelief relief;
                if (nomFace != null && SheetMetalUpselector.TryGetRelief(nomFace, out relief))
                    lazyList.Add(new SelectionHit(relief, selectionHit.ApproximatePoint, selectionHit.DistanceAlong));
                ICollection<ISheetMetalObject> sheetMetalObjects;
                if (nomFace != null && SheetMetalObject.TryGetAllSheetMetalObjects<ISheetMetalObject>(nomFace, out sheetMetalObjects))
                {
                    foreach (ISheetMetalObject sheetMetalObject in sheetMetalObjects)
                        lazyList.Add(new SelectionHit(sheetMetalObject, selectionHit.ApproximatePoint, selectionHit.DistanceAlong));
                }
            }
            // When no sheet metal hits are found, the hit list is left unchanged.
            if (lazyList.Count <= 0)
                return;
            e.Hitlist.AddRange(lazyList.List);
        }

        /// <summary>
        /// Each relief is mapped to its equivalent occurrence relative to the face and stored in a
        /// Set, so duplicates collapse; the result is true only if at least one remains.
        /// </summary>
        public static bool TryGetBendReliefs(INominalFace nomFace, out ICollection<ISheetMetalBendRelief> reliefs)
        {
            if (SheetMetalBehavior.GetBehavior(nomFace) == null)
                return TryGetHelper.FailedCollection<ISheetMetalBendRelief>(out reliefs);
            reliefs = new Set<ISheetMetalBendRelief>();
            foreach (ISheetMetalBendRelief bendRelief in SheetMetalBendRelief.GetBendReliefs(nomFace))
                reliefs.Add(Occurrence.GetEquivalentOccurrence<ISheetMetalBendRelief>(nomFace, bendRelief));
            return reliefs.Count > 0;
        }

        public static bool TryGetRelief(INominalFace nomFace, out ISheetMetalCornerRelief relief)
        {
            // Faces without sheet metal behavior fail before any relief lookup.
            if (SheetMetalBehavior.GetBehavior(nomFace) == null)
                return TryGetHelper.Failed<ISheetMetalCornerRelief>(out relief);
            relief = SheetMetalCornerRelief.GetRelief(nomFace);
            return relief != null;
        }
    }
}
