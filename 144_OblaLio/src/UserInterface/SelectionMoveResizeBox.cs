/*
 * Drives the move and resize box from the root context's current selection. Objects and
 * CurrentContext are resolved lazily, both together, by one NativeContextHelper call. Session
 * updates and selection changes trigger Invalidate, which clears them along with the base cache,
 * so the next read rebuilds them. When IncubatorOptions.CurveGroups is on, selected sketch curve
 * groups are replaced by their member curves.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;

#endregion

namespace OblaLio.UserInterface
{
    internal class SelectionMoveResizeBox : MoveResizeBox
    {
        ICollection<IEvaluation> nativeEvals;
        IInteractionContext nativeContext;

        public SelectionMoveResizeBox(RootUIObject parent)
            : base(parent)
        {
            Window.SessionUpdated += SessionUpdated;
            Window.HandleSelectionChanged(this, SelectionChanged);
        }

        void SessionUpdated(object sender, EventArgs e)
        {
            Invalidate();
        }

        void SelectionChanged(object sender, SelectionEventArgs e)
        {
            Invalidate();
        }

        protected override void Invalidate()
        {
            base.Invalidate();
            nativeEvals = null;
            nativeContext = null;
        }

        void UpdateNativeContextAndNativeEvals()
        {
            // Both values are resolved together, so either one being null causes both to be
            // rebuilt.
            if (nativeEvals != null && nativeContext != null)
                return;

            nativeContext = NativeContextHelper.GetNativeContextAndNativeEval(Window.RootContext, Window.RootContext.Selection, out nativeEvals);

            // The list is only rebuilt when the option is on and at least one curve group is
            // present; otherwise the native evaluations are kept as they were returned.
            if (!IncubatorOptions.CurveGroups || !nativeEvals.OfType<ISketchCurveGroup>().Any())
                return;

            List<IEvaluation> list = new List<IEvaluation>();
            foreach (IEvaluation obj in nativeEvals)
            {
                ISketchCurveGroup group = obj as ISketchCurveGroup;
                if (group != null)
                    list.AddRange(group.SketchCurves);
                else
                    list.Add(obj);
            }
            nativeEvals = list;
        }

        public override IInteractionContext CurrentContext { get { UpdateNativeContextAndNativeEvals(); return nativeContext; } }
        public override ICollection<IEvaluation> Objects { get { UpdateNativeContextAndNativeEvals(); return nativeEvals; } }
    }
}
