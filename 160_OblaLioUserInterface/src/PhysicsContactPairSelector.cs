/*
 * Picks physics contact pairs in 3D only, and only while the host window has automatic contact
 * setup active; 2D picks always return an empty collection.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Display;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class PhysicsContactPairSelector : AbstractPickBoxSelector
    {
        public override ICollection<IEvaluation> Select2D(PickBoxInfo pickBoxInfo)
        {
            var all = EmptyCollection<IEvaluation>.Default;
            return all;
        }

        public override ICollection<IEvaluation> Select3D(PickBoxInfo pickBoxInfo)
        {
            IInteractionWindow window = pickBoxInfo.Window;
            if (!((IHostWindow)window).IsDiscoSetupAutomaticContact)
            {
                return EmptyCollection<IEvaluation>.Default;
            }
            LazyList<IEvaluation> result = default(LazyList<IEvaluation>);
            foreach (IPhysicsConditionDisplay contactPair in ((IHostWindow)window).ActivePhysicsRoot.ContactPairs)
            {
                IPhysicsConditionDisplay physicsConditionDisplay = ((IEvaluation)contactPair).Parent as IPhysicsConditionDisplay;
                // Pairs whose parent is a condition display not in edit mode are skipped; pairs
                // without such a parent are always considered.
                if (physicsConditionDisplay != null && physicsConditionDisplay.EditMode != EditMode.Edit)
                    continue;

                // The pair is added once as soon as any of its anchors lies inside the box.
                foreach (var pair in contactPair.LocationPairs)
                {
                    if (PickBoxHelper.SelectPoint(pickBoxInfo, pair.Anchor))
                    {
                        result.Add((IEvaluation)contactPair);
                        break;
                    }
                }
            }

            return result.List;
        }
    }
}
