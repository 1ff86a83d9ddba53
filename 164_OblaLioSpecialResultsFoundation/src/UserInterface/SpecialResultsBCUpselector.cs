/*
 * Extends preselection in an interaction window so that boundary conditions on faces can be
 * picked. The constructor subscribes to the window's hit-list changes, and Dispose unsubscribes.
 * For every hit on a nominal face that is not deleted and has boundary-condition info, the handler
 * appends an extra hit that targets that condition at the same point and distance.
 */
#region Using directives

using OblaLio.Collections;
using OblaLio.UserInterface;
using System.Collections.Generic;

#endregion

namespace OblaLio.SpecialResultsFoundation.UserInterface
{
    public class SpecialResultsBCUpselector : Disposable
    {
        public SpecialResultsBCUpselector(IInteractionWindow window)
        {
            this.window = window;
            window.PreselectionHitListChanged += HandlePreselectionHitListChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                window.PreselectionHitListChanged -= HandlePreselectionHitListChanged;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Static, so the window's delegate holds no reference to this object; the instance keeps
        /// the window only so it can unsubscribe.
        /// </summary>
        public static void HandlePreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if (e.Hitlist.Count == 0)
                return;

            // The extra hits are gathered separately and appended after the loop, so the list
            // being enumerated does not change during iteration. The original face hits stay in
            // place ahead of them.
            LazyList<SelectionHit> result = new LazyList<SelectionHit>();

            foreach (SelectionHit hit in e.Hitlist)
            {
                var nomFace = hit.Target as INominalFace;
                if (nomFace == null || nomFace.IsDeleted)
                    continue;
                
                INominalBoundaryCondition nomBC = null;
                nomBC = NominalBoundaryConditionHelper.SpecialResultsGetFaceBCInfo(nomFace);

                if (nomBC == null)
                    continue;

                result.Add(new SelectionHit(nomBC, hit.ApproximatePoint, hit.DistanceAlong));
            }

            if (result.Count > 0)
                e.Hitlist.AddRange(result.List);
        }

        private readonly IInteractionWindow window;
    }
}
