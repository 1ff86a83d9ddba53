/*
 * Holds two pieces of sketch logic. SetPolygonSidesCommand rebuilds each polygon in a
 * modified-curve table with a new side count, keeping its origin, axes, radius and trim interval;
 * its Prepare, Complete and Finally do nothing. SetSketchCurveMirror switches an evaluation's
 * mirror-line state. It resolves the interaction context, asks SketchMirrorHelper whether the
 * curve may be a mirror and whether it already is one, and runs DCMMirrorLine.Set or Reset inside
 * a named session command. It then updates the SketchMirror selection bucket through an undo
 * action that it applies at once and registers with the session.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public class SetPolygonSidesCommand : ContextCommand, ICommand
    {
        /// <summary>
        /// This count is applied to every polygon in the table, and it is not checked here.
        /// </summary>
        private int newSides;

        public ModifiedCurveTable CurveTable { get; private set; }

        public SetPolygonSidesCommand(IRootContext context, int newSides, ModifiedCurveTable curveTable)
            : base(context)
        {
            CurveTable = curveTable;
            this.newSides = newSides;
        }

        public string Name => Resources.UpdatePolygonSides;

        public void Prepare()
        {
        }

        public void Apply()
        {
            // Only the keys are used; the trimmed-curve collection stored with each key is
            // ignored.
            foreach (KeyValuePair<ISketchCurve, ICollection<ITrimmedCurve>> pair in CurveTable)
            {
                var curve = pair.Key;
                if (curve == null || curve.IsDeleted)
                    continue;

                // Curves that are not polygons are skipped, so the table may mix curve kinds.
                if (!(curve.TrimmedCurve.GetGeometry<IPolygon>() is IPolygon polygon))
                    continue;
                
                // The original interval is reused, so the rebuilt polygon keeps the same trimmed
                // extent.
                curve.TrimmedCurve =
                    TrimmedCurve.Create(
                        new Polygon(polygon.Origin, polygon.DirX, polygon.DirY, polygon.Radius, newSides),
                        curve.TrimmedCurve.Interval);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
    public static class SetSketchCurveMirror
    {
        public static void SetCurveMirror(bool mirrorOn, IEvaluation evaluation, IInteractionContext context)
        {
            // The passed context is replaced by the one resolved for this evaluation; if none is
            // found, nothing happens.
            context = NativeContextHelper.GetContext<IInteractionContext>(context, evaluation);
            if (context == null) return;

            // A missing bucket is treated as an empty selection.
            if (!context.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out var symmetrySelections))
                symmetrySelections = EmptyArray<IEvaluation>.Default;

            // canMirror reports whether the curve may become a mirror; mirrorOnCur reports whether it
            // already is one.
            SketchMirrorHelper.CheckMirrorObject(evaluation.Collection(), symmetrySelections, context.SketchingPlane, out bool canMirror, out bool mirrorOnCur);
            
            // Nothing is done when the curve is already in the requested state.
            if (mirrorOn == mirrorOnCur)
                return;
            // Only switching on needs canMirror; switching off has no such check.
            if (mirrorOn && !canMirror)
                return;

            if (mirrorOn)
            {
#pragma warning disable 618
                Session.Current.ExecuteCommand("Set DCM Mirror", () =>
                {
#pragma warning restore 618
                    // The as-cast yields null for evaluations that are not sketch curves, and Set
                    // then returns false; the result is not used here.
                    DCMMirrorLine.Set(evaluation as ISketchCurve, context);
                });
            }
            else
            {
#pragma warning disable 618
                Session.Current.ExecuteCommand("Remove DCM Mirror", () =>
                {
#pragma warning restore 618
                    DCMMirrorLine.Reset(evaluation as ISketchCurve, context);
                });
            }

            // Example: with mirrorOn true, this action stores false. Its redo action stores true
            // and, applied now, adds the evaluation to the bucket. Undo later applies false, which
            // removes it.
            IUndoAction setCurveMirrorAction = new SetCurveMirrorAction(evaluation, !mirrorOn, context);
            setCurveMirrorAction.GetRedoAction().Apply();
            Session.Current.AddUndoAction(setCurveMirrorAction);
        }

        /// <summary>
        /// An undo step for one evaluation's bucket membership: value true adds it to the
        /// SketchMirror bucket and false removes it. GetRedoAction returns the opposite step.
        /// </summary>
        private class SetCurveMirrorAction : IUndoAction
        {
            private readonly IEvaluation evaluation;
            private readonly bool value;
            private readonly IInteractionContext context;

            public SetCurveMirrorAction(IEvaluation evaluation, bool value, IInteractionContext context)
            {
                this.evaluation = evaluation;
                this.value = value;
                this.context = context;
            }

            public IUndoAction GetRedoAction()
            {
                return new SetCurveMirrorAction(evaluation, !value, context);
            }

            public void Apply()
            {
                // A deleted evaluation leaves the bucket unchanged in either direction.
                if (evaluation.IsDeleted)
                    return;

                if (value)
                {
                    // A missing bucket is registered first, so the assignment below creates it.
                    if (!context.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out var currentSymmetry))
                    {
                        context.SelectionBuckets.Add(SelectionBucket.SketchMirror);
                        currentSymmetry = EmptyCollection<IEvaluation>.Default;
                    }
                    // The bucket is replaced by a new collection made of the current entries
                    // followed by this evaluation.
                    context.BucketSelections[SelectionBucket.SketchMirror] = CollectionHelper.Create(Walk.Over(currentSymmetry, evaluation));
                }
                else
                {
                    // Removal needs both the registered bucket and its stored selection; if either
                    // is missing, nothing happens.
                    if (!context.SelectionBuckets.Contains(SelectionBucket.SketchMirror))
                        return;

                    if (!context.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out var currentSymmetry))
                        return;

                    var list = new List<IEvaluation>(currentSymmetry);
                    // The bucket is rewritten with a copied list only when the evaluation was
                    // actually present.
                    if (list.Remove(evaluation))
                        context.BucketSelections[SelectionBucket.SketchMirror] = list;
                }
            }
        }
    }
}
