/*
 * Applies the sheet-metal manager's current junction type to one picked junction or edge at a time
 * through SmtToolHelper.TrySetJunctionType. IsValid adds sharp edges to whatever the base
 * assignment handler already accepts.
 */
using OblaLio.Collections;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
    internal class SmtJunctionHandler : SmtBaseAssignmentHandler<ISheetMetalJunction>
    {
        public SmtJunctionHandler(IInteractionWindow window)
            : base(window)
        {
        }

        protected override void Assign(ISheetMetalJunction obj)
        {
            SmtToolHelper.TrySetJunctionType(this.Window, CollectionHelper.ToArray(CollectionHelper.Collection(obj)), this.Window.SheetMetalManager.CurrentJunctionType, false);
        }

        /// <summary>
        /// Evaluations that are not nominal edges are ignored without any feedback.
        /// </summary>
        protected override void AssignEval(IEvaluation obj)
        {
            INominalEdge nomEdge = obj as INominalEdge;
            if (nomEdge == null)
                return;

            SmtToolHelper.TrySetJunctionType(this.Window, CollectionHelper.ToArray(CollectionHelper.Collection(nomEdge)), this.Window.SheetMetalManager.CurrentJunctionType, false);
        }

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            if (target == null)
                return false;

            // A sharp edge is accepted at once; anything else falls back to the base check.
            INominalEdge nomEdge = target as INominalEdge;
            if (nomEdge != null && nomEdge.IsSharpEdge(false, null))
                return true;

            return base.IsValid(target, preselection, initializing);
        }
    }
}
