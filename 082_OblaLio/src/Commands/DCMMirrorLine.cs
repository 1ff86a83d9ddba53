/*
 * Turns a sketch curve into a mirror line by adding a mirror constraint, removes that constraint
 * again, and tests whether an evaluation sits in the interaction context's SketchMirror selection
 * bucket. Set and Reset both return true at once for section curves. They return false when the
 * curve's parent is not a DCM curve container or no root context can be found. Set adds nothing if
 * a mirror constraint already exists. Reset deletes the first mirror constraint it finds,
 * re-solves the provider when needed, and records any curves that moved as one modification.
 */
using System;
using System.Linq;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public static class DCMMirrorLine
    {
        public static bool Set(ISketchCurve mirrorSketchCurve, IInteractionContext context)
        {
            // Section curves count as already handled, so success is reported without any change.
            if (mirrorSketchCurve is ISectionCurve)
                return true;

            // A null curve also fails here, because the null-conditional yields null and the type
            // test is then false.
            if (!(mirrorSketchCurve?.Parent is IDCMSketchCurveContainer))
                return false;

            // The direct casts require the parent to also be an IEvaluation whose own parent is an
            // IDatum; otherwise an InvalidCastException is thrown.
            var evaluationContainer = (IDatum)((IEvaluation)mirrorSketchCurve.Parent).Parent;
            var constraintsToBeRemoved = DCMConstraintHelper.GetSketchConstraints(evaluationContainer, mirrorSketchCurve)
                                                            .Where(dcmConstraint => dcmConstraint.ConstraintType == ConstraintType.Snap_Mirrioring);

            // An existing mirror constraint makes repeated calls harmless: they report success
            // without adding a second one.
            if (constraintsToBeRemoved.Any())
                return true;

            var rootContext = NativeContextHelper.GetContext<IRootContext>(context, mirrorSketchCurve);

            if (rootContext == null)
                return false;

            var newMirrorConstraintData = DCMConstraintCreationData.CreateSingleSinglectionConstraintData(
                                                                        SketchSelection.Create(evaluationContainer, mirrorSketchCurve, null),
                                                                        ConstraintType.Snap_Mirrioring, null, true);

            // The command's own result becomes the result of Set.
            return CreateDCMConstraintsCommand.Execute(rootContext, context, newMirrorConstraintData);
        }
        public static bool Reset(ISketchCurve mirrorLine, IInteractionContext context)
        {
            if (mirrorLine is ISectionCurve)
                return true;

            if (!(mirrorLine?.Parent is IDCMSketchCurveContainer))
                return false;

            var rootContext = NativeContextHelper.GetContext<IRootContext>(context, mirrorLine);

            if (rootContext == null)
                return false;

            // The provider is needed after the deletion, to re-solve the sketch and collect the
            // curves it moved.
            var dcmProvider = DCMSketchCurveProxyHelper.GetDCMProvider(mirrorLine);

            if (dcmProvider == null)
                return false;

            var mirrorConstraintEval = DCMConstraintHelper.GetSketchConstraints((IDatum)((IEvaluation)mirrorLine.Parent).Parent, mirrorLine)
                                                          .FirstOrDefault(constraintProxy => constraintProxy.ConstraintType == ConstraintType.Snap_Mirrioring);

            // When no mirror constraint exists, nothing is deleted, but the provider may still be
            // solved and true is returned.
            mirrorConstraintEval?.Delete();

            if (dcmProvider.NeedsSolve)
            {
                dcmProvider.Evaluate();
                var table = DCMSketchCurveProxyHelper.GetModifiedCurveTable(dcmProvider);
                // An empty table means the solve moved no curves, so no modification command is
                // recorded.
                if (!table.IsEmpty)
                    SketchCurveModificationCommand.DoModification(rootContext, context, "Remove DCM Mirror",
                                                                  SketchCommandType.Constraint, table);
            }

            return true;
        }

        public static bool IsMirrorLine(IInteractionContext context, IEvaluation candidateEval)
        {
            if (candidateEval == null || candidateEval.IsDeleted)
                return false;

            // True only when the bucket exists and holds this exact evaluation; a missing bucket
            // gives false.
            return context.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out var symmetrySelections) && symmetrySelections.Contains(candidateEval);
        }
    }
}
