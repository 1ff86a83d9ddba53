using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Turns the picks of the combine and intersect tools into the bodies they work on.
    /// </summary>
    public static class BodyCombineHelper
    {
        /// <summary>
        /// The picked body, or the body of a picked face or edge; null for anything else.
        /// </summary>
        public static INominalBody GetNominalBody(IEvaluation eval)
        {
            INominalBody body = eval as INominalBody;
            if (body != null)
            {
                return body;
            }
            INominalFace face = eval as INominalFace;
            if (face != null)
            {
                return face.Parent;
            }
            INominalEdge edge = eval as INominalEdge;
            if (edge != null)
            {
                return edge.Parent;
            }
            return null;
        }

        /// <summary>
        /// The bodies of the picks, each once, in pick order.
        /// </summary>
        public static ICollection<INominalBody> GetNominalBodies(ICollection<IEvaluation> selection)
        {
            var bodies = new Set<INominalBody>();
            foreach (IEvaluation eval in selection)
            {
                INominalBody body = GetNominalBody(eval);
                if (body != null && !body.IsDeleted)
                {
                    bodies.Add(body);
                }
            }
            return bodies;
        }

        /// <summary>
        /// The bodies of the picked tools that are neither targets nor tools already used.
        /// </summary>
        public static Set<INominalBody> GetToolBodies(ICollection<IEvaluation> targets, ICollection<IEvaluation> selectionPoints, ICollection<IEvaluation> selection)
        {
            ICollection<INominalBody> targetBodies = GetNominalBodies(targets);
            var toolBodies = new Set<INominalBody>();
            foreach (INominalBody body in GetNominalBodies(selection))
            {
                if (!targetBodies.Contains(body) && !selectionPoints.Contains(body))
                {
                    toolBodies.Add(body);
                }
            }
            return toolBodies;
        }

        /// <summary>
        /// Widens the picks to every instance of their bodies in the design: each body that shares
        /// a master with a picked body, in the window's root part, comes once. Faces and edges
        /// become their bodies when convertToBodies is set; otherwise a pick that is no body stays
        /// as it is.
        /// </summary>
        public static ICollection<IEvaluation> UpSelectToAllInstances(IInteractionWindow window, IDesignContext context, IEnumerable<IEvaluation> evals, bool convertToBodies)
        {
            var result = new Set<IEvaluation>();
            if (evals == null)
            {
                return result;
            }
            IPart rootPart = context != null ? context.RootPart : null;
            foreach (IEvaluation eval in evals)
            {
                if (eval == null || eval.IsDeleted)
                {
                    continue;
                }
                INominalBody body = convertToBodies ? GetNominalBody(eval) : eval as INominalBody;
                if (body == null)
                {
                    result.Add(eval);
                    continue;
                }
                result.Add(body);
                if (rootPart == null)
                {
                    continue;
                }
                INominalBody master = Occurrence.GetMaster(body);
                foreach (INominalBody instance in rootPart.WalkAllBodies)
                {
                    if (!instance.IsDeleted && Occurrence.GetMaster(instance) == master)
                    {
                        result.Add(instance);
                    }
                }
            }
            return result;
        }
            /// <summary>
        /// The merge of the targets with the bodies of the tools (those that are no target), the
        /// first target first, in the window's root context. With tryMergeDatum, one target and a
        /// datum among the tools, the target is merged with the datum instead. A body that can't
        /// be merged stops the merge, nothing changed; bodies of other parts may be made
        /// independent.
        /// </summary>
        public static CommandInitializer MergeTargetsInitializerGetter(IInteractionWindow window, ICollection<INominalBody> targets, bool tryMergeDatum, ICollection<IEvaluation> additionalMergeEvals, ICommandInfo info)
        {
            CommandResults results = new CommandResults();
            IDatum datum = additionalMergeEvals.OfType<IDatum>().FirstOrDefault();
            if (tryMergeDatum && datum != null && targets.Count == 1)
            {
                return new MergeOpenFormWithDatumCommandInitializer(targets.GetFirstMember(), datum, results, info);
            }
            var bodies = new Set<INominalBody>(targets);
            foreach (INominalBody body in GetNominalBodies(additionalMergeEvals))
            {
                bodies.Add(body);
            }
            ICollection<SelectionPoint> points = bodies.Select(body => new SelectionPoint(body, null)).ToList();
            IRootContext rootContext = window != null ? window.RootContext : null;
            return new MergeBodiesCommandInitializer(rootContext, points, results, true, true, info);
        }

        /// <summary>
        /// The intersect of the targets with datums: the curves where the datums meet the targets
        /// imprinted (as edges, if asked) when doMakeCurves is set, else the targets sliced by
        /// the datums.
        /// </summary>
        public static CommandInitializer DoIntersectDatumInitializerGetter(IInteractionWindow window, ICollection<INominalBody> targets, ICollection<IDatum> tools, bool doMakeCurves, bool imprintAsEdges, CommandResults results, ICommandInfo info)
        {
            if (doMakeCurves)
            {
                return new ImprintCurvesFromDatumCommandInitializer(targets, tools, imprintAsEdges, info);
            }
            return new SliceBodyByDatumCommandInitializer(targets, tools, results, info);
        }

        /// <summary>
        /// The curves where a tool body meets the targets, imprinted on the targets (as edges, if
        /// asked; extended to the targets' edges, if asked). Callers pass one tool body a call;
        /// the first is taken.
        /// </summary>
        public static CommandInitializer DoIntersectBodyForMakeCurvesInitializerGetter(IInteractionWindow window, ICollection<INominalBody> targets, ICollection<INominalBody> tools, bool imprintAsEdges, bool extendIntersections, CommandResults results, ICommandInfo info)
        {
            return new ImprintCurvesFromBodyCommandInitializer(targets, tools.GetFirstMember(), imprintAsEdges, extendIntersections, info);
        }

        /// <summary>
        /// The intersect of the targets with the tool bodies into solids: the targets split by
        /// the tools, both ways (all regions) when makeAllRegions is set, the tools kept when
        /// keepCutter is set, the intersections extended when asked.
        /// </summary>
        public static CommandInitializer DoIntersectBodyForMakeSolidsInitializerGetter(IInteractionWindow window, ICollection<INominalBody> targets, ICollection<INominalBody> tools, bool makeAllRegions, bool keepCutter, bool extendIntersections, CommandResults results, ICommandInfo info)
        {
            var options = new IntersectOptions(keepCutter, false);
            options.Operation = makeAllRegions ? IntersectOptions.IntersectOperationType.IntersectBothWays : IntersectOptions.IntersectOperationType.IntersectTargetOnly;
            options.extendIntersections = extendIntersections;
            return new IntersectBodiesCommandInitializer(targets, tools, options, info);
        }

        /// <summary>
        /// The merge command of MergeTargetsInitializerGetter, its results going to results.
        /// </summary>
        public static ICommand MergeTargets(IInteractionWindow window, ICollection<INominalBody> targets, bool tryMergeDatum, ICollection<IEvaluation> additionalMergeEvals, CommandResults results)
        {
            IDatum datum = additionalMergeEvals.OfType<IDatum>().FirstOrDefault();
            if (tryMergeDatum && datum != null && targets.Count == 1)
            {
                return new MergeOpenFormWithDatumCommandInitializer(targets.GetFirstMember(), datum, results).GetCommand();
            }
            var bodies = new Set<INominalBody>(targets);
            foreach (INominalBody body in GetNominalBodies(additionalMergeEvals))
            {
                bodies.Add(body);
            }
            ICollection<SelectionPoint> points = bodies.Select(body => new SelectionPoint(body, null)).ToList();
            IRootContext rootContext = window != null ? window.RootContext : null;
            return new MergeBodiesCommandInitializer(rootContext, points, results, true, true, null).GetCommand();
        }

        /// <summary>
        /// The merge of the single open (surface) target with the picked datum; null when the pick
        /// is no datum or the targets are not one open body.
        /// </summary>
        public static ICommand TryMergeOpenFormWithDatum(IInteractionWindow window, ICollection<INominalBody> targets, IEvaluation eval, CommandResults results)
        {
            IDatum datum = eval as IDatum;
            if (datum == null || targets.Count != 1)
            {
                return null;
            }
            INominalBody target = targets.GetFirstMember();
            if (target.Form.Body.IsClosedBody)
            {
                return null;
            }
            return new MergeOpenFormWithDatumCommandInitializer(target, datum, results).GetCommand();
        }

        /// <summary>
        /// The merge of the picked open (surface) body with the open targets; null when the pick is
        /// no open body or no target is open.
        /// </summary>
        public static ICommand TryMergeOpenForms(IInteractionWindow window, ICollection<INominalBody> targets, IEvaluation eval, CommandResults results)
        {
            INominalBody nomBody = GetNominalBody(eval);
            if (nomBody == null || nomBody.Form.Body.IsClosedBody)
            {
                return null;
            }
            var bodies = new List<INominalBody>(targets.Where(target => target != nomBody && !target.IsDeleted && !target.Form.Body.IsClosedBody));
            if (bodies.Count == 0)
            {
                return null;
            }
            bodies.Add(nomBody);
            return new MergeBodiesCommand(window.RootContext, bodies, results, true);
        }

        /// <summary>
        /// The targets (other than the body itself) the body can merge with: those whose bounding
        /// boxes meet the body's.
        /// </summary>
        public static ICollection<INominalBody> GetMergeableNomBodies(INominalBody nomBody, ICollection<INominalBody> targets)
        {
            Geometry.Box box = nomBody.GetBoundingBox(Geometry.Matrix.Identity);
            return targets.Where(target => target != nomBody && !target.IsDeleted && target.GetBoundingBox(Geometry.Matrix.Identity).Overlaps(box)).ToList();
        }

        /// <summary>
        /// The command of DoIntersectDatumInitializerGetter.
        /// </summary>
        public static ICommand DoIntersectDatum(IInteractionWindow window, ICollection<INominalBody> targets, ICollection<IDatum> tools, bool doMakeCurves, bool imprintAsEdges, CommandResults results)
        {
            return DoIntersectDatumInitializerGetter(window, targets, tools, doMakeCurves, imprintAsEdges, results, null).GetCommand();
        }

        /// <summary>
        /// The command of DoIntersectBodyForMakeCurvesInitializerGetter.
        /// </summary>
        public static ICommand DoIntersectBodyForMakeCurves(IInteractionWindow window, ICollection<INominalBody> targets, ICollection<INominalBody> tools, bool imprintAsEdges, bool extendIntersections, CommandResults results)
        {
            return DoIntersectBodyForMakeCurvesInitializerGetter(window, targets, tools, imprintAsEdges, extendIntersections, results, null).GetCommand();
        }

        /// <summary>
        /// The command of DoIntersectBodyForMakeSolidsInitializerGetter.
        /// </summary>
        public static ICommand DoIntersectBodyForMakeSolids(IInteractionWindow window, ICollection<INominalBody> targets, ICollection<INominalBody> tools, bool makeAllRegions, bool keepCutter, bool extendIntersections, CommandResults results)
        {
            return DoIntersectBodyForMakeSolidsInitializerGetter(window, targets, tools, makeAllRegions, keepCutter, extendIntersections, results, null).GetCommand();
        }
    }
}
