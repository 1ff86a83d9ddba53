/*
 * Finds contact areas between bodies with a shared missed-contact search and turns them into
 * shared-contact named selections. FindAndFix does this in one call: it searches the bodies of a
 * fresh instance and passes a single creation command to FixSpecificCommands, which runs every
 * command through one fix-all initializer. The instance path splits the work: FindProblemAreas
 * fills ProblemAreas, ExcludeProblemArea marks areas, and Fix builds a command from the unmarked
 * ones, so these calls must come in that order. FixSpecific skips the search and groups a given
 * selection by bounding-box overlap. The nested factory decides the concrete problem-area type
 * that the search returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    using SelectionPoint = OblaLio.UserInterface.SelectionPoint;
    using IBeam = OblaLio.IBeam;
    /// <summary>
    /// Each instance holds one set of options and keeps its problem areas between calls, so a
    /// script can find, exclude and then fix in separate steps.
    /// </summary>
    public class ShareTopologyNamedSelection : FixCommand
    {
        /// <summary>
        /// Both public constructors replace a null options argument with a new default, so instance
        /// methods read Tolerance and SupportInstances from _opts without a null check.
        /// </summary>
        private readonly ShareTopologyNamedSelectionOptions _opts;
        private readonly ICollection<ISketchCurve> _curves;

        private ShareTopologyNamedSelection() : base(null) { }

        /// <summary>
        /// Groups the selected items into runs whose bounding boxes overlap and creates one
        /// shared-contact named selection per run in the active window. With a null selection or
        /// fewer than two evaluations nothing runs and the result reports failure.
        /// </summary>
        [SelectionValidationAttribute2("ShareTopologyNamedSelection", "targetEntitiesSel", SelectionType.Applicable, 0, ValidationComparer.None, "ScriptSelection", null, "ScriptSelectionError")]
        public static CommandResult FixSpecific(ISelection targetEntitiesSel, ICommandInfo commandInfo = null)
        {
            var success = false;
            if (targetEntitiesSel != null && targetEntitiesSel.GetEvaluations().Count > 1)
            {
                var list = new List<IList<SelectionPoint>>();
                IList<SelectionPoint> sel = new List<SelectionPoint>();
                IEvaluation prevItem = null;
                // itemBox holds the box of the first item in the current group; an item that is
                // not a face, edge or sketch curve contributes an empty box.
                Box itemBox = Box.Empty;
                var items = targetEntitiesSel.GetEvaluations();
                foreach (var item in items)
                {
                    if (prevItem == null)
                    {
                        prevItem = item;
                        if (prevItem is INominalFace)
                            itemBox = ((INominalFace)prevItem).GetBoundingBox(Matrix.Identity);
                        else if (prevItem is INominalEdge)
                            itemBox = ((INominalEdge)prevItem).GetBoundingBox(Matrix.Identity);
                        else if (prevItem is ISketchCurve)
                            itemBox = ((ISketchCurve)prevItem).GetBoundingBox(Matrix.Identity);
                    }
                    else
                    {
                        Box nextBox = Box.Empty;

                        if (item is INominalFace)
                            nextBox = ((INominalFace)item).GetBoundingBox(Matrix.Identity);
                        else if (item is INominalEdge)
                            nextBox = ((INominalEdge)item).GetBoundingBox(Matrix.Identity);
                        else if (item is ISketchCurve)
                            nextBox = ((ISketchCurve)item).GetBoundingBox(Matrix.Identity);

                        // Each item is compared with the first item of its group, not with the
                        // previous item. Example: if B overlaps A and C overlaps B but not A, the
                        // groups become [A, B] and [C], and C becomes the new anchor.
                        if (!ShareTopologyHelper.BoxOverlapInXYZ(itemBox, nextBox))
                        {
                            itemBox = nextBox;
                            // The group is copied before sel is cleared, because sel is reused for
                            // the next group and clearing it would empty the stored list.
                            IList<SelectionPoint> tmpsel = new List<SelectionPoint>();
                            foreach (var s in sel)
                                tmpsel.Add(s);
                            list.Add(tmpsel);
                            sel.Clear();
                        }
                    }

                    // A sketch curve is represented in the group by the beam built on it, not by
                    // the curve itself.
                    var iSketchCurve = item as ISketchCurve;
                    if (iSketchCurve != null)
                    {
                        var beam = BeamReferenceHelper.GetBeamForSegment(iSketchCurve);
                        // A curve without a beam adds nothing, but the last-item check below still
                        // runs, so the open group is still added to list.
                        if (beam != null)
                            sel.Add(new SelectionPoint(beam, null));
                    }
                    else
                        sel.Add(new SelectionPoint(item, null));

                    // The final item has no successor to trigger a split, so the open group is
                    // flushed here; Last() is compared with the current item by reference.
                    if (item == items.Last())
                    {
                        IList<SelectionPoint> tmpsel = new List<SelectionPoint>();
                        foreach (var s in sel)
                            tmpsel.Add(s);
                        list.Add(tmpsel);
                    }
                }
                // All groups go to one initializer using Accuracy.FitTolerance, and its Execute
                // result becomes the success flag of the returned result.
                success = new CreateSharedContactNamedSelectionCommandInitializer(InteractionWindow.ActiveWindow, list,
                                                                                  Accuracy.FitTolerance, commandInfo).Execute();
            }
            return new CommandResult(success);
        }

        /// <summary>
        /// Runs the search and the fix with default options.
        /// </summary>
        public static CommandResult FindAndFix(ICommandInfo commandInfo = null)
        {
            return FindAndFix(new ShareTopologyNamedSelectionOptions(), commandInfo);
        }

        /// <summary>
        /// Collects the bodies into a set, which drops duplicates, removes instanced bodies when
        /// instances are not supported, and hands the rest to the shared missed-contact search. The
        /// nested factory makes that search produce CoincidentContactProblemArea objects, which is
        /// what lets callers cast the results to ICoincidentProblemArea.
        /// </summary>
        static ICollection<ProblemArea> FindProblemAreasIUO(
            ICollection<INominalBody> nomBodies, double tol, bool supportInstances, out bool interrupted)
        {
            var problemAreas = new List<ProblemArea>();
            var context = InteractionWindow.ActiveWindow;
            var rootPart = context.GetActiveContext<IDesignContext>().RootPart;
            var bodies = new HashSet<INominalBody>();
            bodies.AddRange(nomBodies);
            if (!supportInstances)
            {
                var instancedBodies = ShareTopologyHelper.GetInstancedBodies(context, rootPart);
                bodies.ExceptWith(instancedBodies);
            }
            // interrupted has to be assigned before it can be passed by ref to the search.
            interrupted = false;
            problemAreas.AddUnique(ShareTopologyHelper.FindMissedContactAreas(rootPart, bodies,
                                                                                 new ShareTopologyNamedSelectionProblemAreaFactory(),
                                                                                 tol,
                                                                                 supportInstances,
                                                                                 ref interrupted).Select(area => area as ProblemArea));
            return problemAreas;
        }

        /// <summary>
        /// A null opts is replaced with defaults. When the search finds nothing, an empty command
        /// list still goes through FixSpecificCommands.
        /// </summary>
        [LocalizedParameterAttribute("opts", "ScriptOptions", null)]
        public static CommandResult FindAndFix(
            ShareTopologyNamedSelectionOptions opts, ICommandInfo commandInfo = null)
        {
            if (opts == null)
            {
                opts = new ShareTopologyNamedSelectionOptions();
            }
            // The instance is built here only to read its BodyList.
            var selection = new ShareTopologyNamedSelection(opts);
            var bodyList = selection.BodyList;
            var interrupted = false;
            var problemAreas = FindProblemAreasIUO(bodyList, opts.Tolerance, opts.SupportInstances, out interrupted);
            var commands = new List<ICommand>();
            // Create ST confirmed contact group
            if (problemAreas.Count > 0)
            {
                // All found areas go into a single command, which uses the tolerance from the
                // options rather than FitTolerance.
                var commandSTContact = CreateSharedContactNamedSelectionCommand.Create(InteractionWindow.ActiveWindow,
                                                                                       problemAreas.Cast<ICoincidentProblemArea>().ToList(),
                                                                                       null, opts.Tolerance, false);
                commands.Add(commandSTContact);
            }

            return FixSpecificCommands(commands, commandInfo);
        }

        //used in case for selection input
        public ShareTopologyNamedSelection(ISelection selectObject, ShareTopologyNamedSelectionOptions opts = null) : base(null)
        {
            // Only the body evaluations of the selection go into BodyList, so faces, edges and
            // curves are dropped here. A null selectObject throws before any field is set.
            var sortedBodyList = selectObject.GetEvaluations().OfType<INominalBody>().ToList();
            sortedBodyList.Sort( (a, b) => BodyList.IndexOf(a).CompareTo(BodyList.IndexOf(b)));
            BodyList = new List<INominalBody>(sortedBodyList);
            // The direct cast throws InvalidCastException when the selection is not an
            // IScriptSelection, so this constructor accepts only script selections.
            var docOpject = (IScriptSelection)selectObject;
            // Design curves in the selection are unwrapped to the curves underneath them and kept
            // in _curves.
            _curves = docOpject.Items.OfType<IDesignCurve>()
                .Select(d => DesignCurveGeneral.Unwrap("curve", d)).ToList();
            _opts = opts ?? new ShareTopologyNamedSelectionOptions();
        }

        public ShareTopologyNamedSelection(ShareTopologyNamedSelectionOptions opts = null) : base(null)
        {
            _opts = opts ?? new ShareTopologyNamedSelectionOptions();
        }

        // Only fix very specific problem area
        public override CommandResult Fix(ICommandInfo commandInfo = null)
        {
            var commands = new List<ICommand>();
            var tobeComputedProblemAreas = new List<ProblemArea>();
            // Only areas that ExcludeProblemArea has not marked are fixed, so FindProblemAreas
            // must run first to fill ProblemAreas; with an empty list the command receives no
            // areas.
            foreach (var p in ProblemAreas)
            {
                if (p.Excluded) continue;
                tobeComputedProblemAreas.Add(p);
            }
            // The cast holds for areas from FindProblemAreas, since the factory makes
            // CoincidentContactProblemArea; any other area type in ProblemAreas would throw here.
            var command = new CreateSharedContactNamedSelectionCommand(InteractionWindow.ActiveWindow,
                                                                       tobeComputedProblemAreas.Cast<ICoincidentProblemArea>().ToList());
            commands.Add(command);

            if (commands.Count == 0)
                return new CommandResult(false);
            // Fix
            return FixSpecificCommands(commands, commandInfo);
        }

        /// <summary>
        /// Clears ProblemAreas before refilling it, so repeated calls replace the earlier areas,
        /// including any marked as excluded, instead of accumulating them. The list returned is the
        /// same object the instance holds.
        /// </summary>
        public override IList<ProblemArea> FindProblemAreas()
        {
            new ScriptInterruptHandle();
            ProblemAreas.Clear();
            var nomBodies = BodyList;
            var interrupted = false;
            var problemAreas = FindProblemAreasIUO(
                nomBodies, _opts.Tolerance, _opts.SupportInstances, out interrupted);
            foreach (var problemArea in problemAreas)
                ProblemAreas.Add(problemArea);

            return ProblemAreas;
        }

        /// <summary>
        /// Validates the selection against the attribute placed on this same method, which it finds
        /// through reflection. It then gathers the bodies touched by the selection and any selected
        /// sketch curves as wrapped doc objects.
        /// </summary>
        [SelectionValidationAttribute2("ShareTopologyNamedSelection", "selection", SelectionType.Applicable, 0, ValidationComparer.None, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameterAttribute("docObjects", "ScriptDocObjects", null)]
        private static ForceShareOptions GetOptions(ISelection selection, out ICollection<IDocObject> docObjects)
        {
            var evals = SelectionValidation.SelectionValid(System.Reflection.MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection");
            var boxes = new List<Box>();
            var bodies = new HashSet<INominalBody>();
            var selEntities = new HashSet<ISketchCurve>();
            foreach (var eval in evals)
            {
                var nomBody = eval as INominalBody;
                if (nomBody != null)
                    bodies.Add(nomBody);
                else
                {
                    // An evaluation that is not itself a body counts through its parent when that
                    // parent is a body, so a face whose parent is a body adds that whole body.
                    var nomBody2 = eval.Parent as INominalBody;
                    if (nomBody2 != null)
                        bodies.Add(nomBody2);
                    var sketch = eval as ISketchCurve;
                    if (sketch != null)
                        selEntities.Add(sketch);
                    var bounded = eval as IBounded;
                    if (bounded != null)
                    {
                        var mat = Matrix.Identity;
                        var x = eval as ITransformOcc;
                        if (x != null)
                            mat = x.TransformFromMaster;
                        var box = bounded.GetBoundingBox(mat);
                        boxes.Add(box);
                    }
                }
            }

            var options = new ForceShareOptions();
            options.Tolerance = Accuracy.FitTolerance;
            // Union removes objects that were wrapped twice, and the tolerance is always
            // FitTolerance whatever the selection.
            docObjects = bodies.Select(DocObjectGeneral.Wrap).Union(selEntities.Select(DocObjectGeneral.Wrap)).ToList();
            return options;
        }

        [LocalizedParameterAttribute("commands", "ScriptCommands", null)]
        private static CommandResult FixSpecificCommands(ICollection<ICommand> commands, ICommandInfo commandInfo = null)
        {
            // Without a commandInfo from the caller, a temporary one is made from the session's
            // script object manager; the as cast gives null if that object is not an ICommandInfo.
            commandInfo = commandInfo ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var command = new FixAllSharedContactNamedSelectionCommandInitializer(commandInfo);
            // OfType drops null entries, so the initializer receives only real commands.
            command.SetCommand(commands.OfType<ICommand>().ToList());
            return new CreateNamedSelectionGroupResult(command.Execute(), commandInfo);
        }

        // This method is different from other ExcludeProblemArea's, as it uses EvalList for an exclusion check,
        // and not a selection. This is done, because Python throws a validation error if Selection is assigned
        // for both the xContacting and the xTarget bodies in python command like
        // ShareTopologyNamedSelection.ExcludeProblemArea(100, "Bodies[0].Faces[:]", "Bodies[1].Faces[:]")
        // In this case xContacting and xTarget selections choose from overlapping lists of faces
        public override void ExcludeProblemArea(ISelection selectObject)
        {
            // An area is excluded when, for faces, edges and sketch curves taken separately,
            // either none of that kind were selected or all the selected ones are in the area's
            // Evals. Example: selecting face F1 and edge E1 excludes an area with Evals {F1, E1,
            // F2} but not one with {F1, F2}. A selection with none of these kinds excludes every
            // area, and no area is ever un-excluded here.
            var selFaces = selectObject.GetEvaluations().OfType<INominalFace>().ToList();
            var selEdges = selectObject.GetEvaluations().OfType<INominalEdge>().ToList();
            var selSketchEdges = selectObject.GetEvaluations().OfType<ISketchCurve>().ToList();
            //calculate if this ProblemArea should be excluded from the SyncScene.
            foreach (var prob in problemAreas)
            {
                // The cast throws for an area that is not an ICoincidentProblemArea.
                var targEvals = ((ICoincidentProblemArea)prob).Evals;
                var exclude = true;
                if (selFaces.Any() && !selFaces.All(e => targEvals.Contains(e)))
                {
                    exclude = false;
                }
                
                if (selEdges.Any() && !selEdges.All(e => targEvals.Contains(e)))
                {
                    exclude = false;
                }

                if (selSketchEdges.Any() && !selSketchEdges.All(e => targEvals.Contains(e)))
                {
                    exclude = false;
                }

                if (exclude)
                {
                    prob.Excluded = true;
                }
            }
        }

        #region Problem Area classes
        /// <summary>
        /// Problem area for one contact: the base receives the evaluations wrapped as doc objects,
        /// while Evals keeps the raw evaluations that the exclusion check compares against.
        /// </summary>
        class CoincidentContactProblemArea : ProblemArea, ICoincidentProblemArea
        {
            internal CoincidentContactProblemArea(ICollection<IEvaluation> evals,
                                                                    double imprintTolerance)
                : base(DocObjectGeneral.Wrap(evals).Cast<IDocObject>().ToList())
            {
                Tol = imprintTolerance;
                Evals = evals;
            }

            public ICollection<IEvaluation> Evals { get; }
            public ICollection<ITrimmedCurve> TrimmedCurves { get; }
            public bool ConnectivityPreviewByColor { get; set; }

            /// <summary>
            /// Bodies and Beams return null, so callers get no body or beam list from this area
            /// type.
            /// </summary>
            public ICollection<INominalBody> Bodies => null;

            public void MergeProblemArea(ICollection<INominalBody> otherBodies, ICollection<IBeam> otherBeams)
            {
            }

            public void UpdateProblemArea(Dictionary<int, List<IEvaluation>> idToEvalsInfo)
            {
                
            }

            public ICollection<IBeam> Beams => null;
            public double Tol { get; }
            public bool IsFixed { get; set; }
            public bool IsExcluded { get; set; }
            public bool Selected { get; set; }

            public bool IsInformational => false;
        }
        #endregion
        /// <summary>
        /// Passed to the missed-contact search so that each contact it finds becomes a
        /// CoincidentContactProblemArea carrying the search tolerance.
        /// </summary>
        internal class ShareTopologyNamedSelectionProblemAreaFactory : ISTContactProblemAreaFactory
        {
            public ICoincidentProblemArea CreateCoincidentContactProblemArea(
                ICollection<IEvaluation> contacts, double tolerance)
            {
                return new CoincidentContactProblemArea(contacts, tolerance);
            }
        }
    }
}
