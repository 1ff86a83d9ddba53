/*
 * Finds imprint problem areas and fixes them from scripts: places where curves or points of
 * selected bodies and sketches should be imprinted onto other geometry. FindAndFix,
 * FindProblemAreas and FixSpecific all feed bodies, sketch containers and FixImprintOptions
 * settings into FindProblemAreasIUO. That method asks ShareTopologyHelper for problem areas and
 * passes it ImprintProblemAreaFactory, so every area found is one of the nested curve or point
 * problem-area classes. The areas, after any exclusion or selection filtering, become one
 * ImprintCurvesAndPointsCommand, which FixSpecificCommands runs through a FixAll initializer. Fix
 * and ExcludeProblemArea read the ProblemAreas list, so FindProblemAreas has to run before them.
 */
using System;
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
using IImprintCurveProblemArea = OblaLio.Commands.IImprintCurveProblemArea;
using IImprintPointProblemArea = OblaLio.Commands.IImprintPointProblemArea;
using IImprintProblemArea = OblaLio.Commands.IImprintProblemArea;
using ImprintCurvesAndPointsCommand = OblaLio.Commands.ImprintCurvesAndPointsCommand;
using Point = OblaLio.Api.V23.Geometry.Point;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using IPart = OblaLio.IPart;
    using IBeam = OblaLio.IBeam;
    using PartType = OblaLio.PartType;
    /// <summary>
    /// Scripting class for fixing imprint problems.
    /// </summary>
    public class FixImprint : FixCommand
    {
        /// <summary>
        /// Options read by Fix and FindProblemAreas; both constructors fall back to default
        /// options, so this is never null.
        /// </summary>
        private readonly FixImprintOptions _opts;
        /// <summary>
        /// Filled only by the selection constructor, from the selection's design curves unwrapped
        /// to sketch curves; the options-only constructor leaves it null.
        /// </summary>
        private readonly ICollection<ISketchCurve> _curves;

        /// <summary>
        /// Attempts to find and fix problem areas when doing an imprint.
        /// </summary>
        /// <remarks>
        /// This automatically finds curves and points that need to be imprinted.
        /// </remarks>
        /// <param name="commandInfo">Most script methods can accept commandInfo.  This should not be included when using PythonNET.</param>
        /// <returns>Returns a CommandResult object.</returns>
        public static CommandResult FindAndFix(ICommandInfo commandInfo = null)
        {
            // Runs with default options, so the default tolerance, search flags and instance mode
            // apply.
            return FindAndFix(new FixImprintOptions(), commandInfo);
        }

        // This method is extracted for the sole purpose of it being faster to run if we need to call it twice.
        private static ICollection<ProblemArea> FindProblemAreasIUO(ICollection<ISketchCurveContainer> sketches,
        ICollection<INominalBody> nomBodies,
        double imprintTol,
        bool imprintFaces,
        bool imprintEdges,
        bool imprintSketches,
        ImprintInstanceType imprintInstanceType,
        out bool interrupted)
        {
            // The search has two stages. If the instance type is Shared, parts with two or more
            // instances that hold unlocked visible bodies or sketches are first imprinted per
            // instance through PerformImprintOnInstances. Then the remaining bodies and sketches
            // go through PopulateCurvesAndPointsToBeImprinted, unless the first stage was
            // interrupted. AddUnique keeps each area once, and interrupted reports whether the
            // last stage that ran stopped early.
            List<ProblemArea> problemAreas = new List<ProblemArea>();

            var window = InteractionWindow.ActiveWindow;
            // Needs an active window with a design context; its root part is walked to find every
            // occurrence.
            var rootPart = window.GetActiveContext<IDesignContext>().RootPart;

            // The sets drop duplicate inputs and allow the ExceptWith calls below; two curves of
            // one sketch give the same container twice, and it is kept once.
            HashSet<INominalBody> bodyHash = new HashSet<INominalBody>();
            HashSet<ISketchCurveContainer> targetSketches = new HashSet<ISketchCurveContainer>();

            bodyHash.AddRange(nomBodies);
            targetSketches.AddRange(sketches);

            var instances = new HashSet<IPartComponent>();
            // Collects the immediate instance component of each instance or assembly occurrence
            // under the root; the set counts a component once even if several occurrences lead to
            // it.
            instances.AddRange(rootPart.WalkParts.OfType<IPartOcc>().Where(p => p.Type == PartType.Instance || p.Type == PartType.Assembly).Select(occ => occ.ImmediateInstance).OfType<IPartComponent>());

            // Groups components by their master source part; for example, three placements of one
            // part end up as a single key with a set of three components.
            Dictionary<IPart, HashSet<IPartComponent>> instancesForParts = new Dictionary<IPart, HashSet<IPartComponent>>();
            foreach (IPartComponent instanceObj in instances)
            {
                IPart part = Occurrence.GetMaster(instanceObj).Source;

                HashSet<IPartComponent> instanceForPart;
                if (!instancesForParts.TryGetValue(part, out instanceForPart))
                {
                    instanceForPart = new HashSet<IPartComponent>();
                    instancesForParts.Add(part, instanceForPart);
                }

                instanceForPart.Add(instanceObj);
            }

            // Gather bodies and sketch containers already covered by the per-instance stage, so
            // the second stage does not search them again.
            var ignoredBodies = new HashSet<INominalBody>();
            var ignoredCurves = new HashSet<ISketchCurveContainer>();

            var fixIndividualInstances = new HashSet<IPartComponent>(); // This is the results we want.
            // Only parts with at least two instances can enter the per-instance stage; a part with
            // a single instance stays in the general search.
            foreach (KeyValuePair<IPart,HashSet<IPartComponent>> kv in instancesForParts)
            {
                // If there are more than 1 instance, we want to fix each individually.
                if (kv.Value.Count >= 2)
                {
                    // Let's see if either we have unlocked bodies or sketches in any!

                    bool foundUnlocked = false;
                    foreach (IPartComponent occ in kv.Value)
                    {
                        // Components without a source occurrence are skipped and cannot set the
                        // flag.
                        var partOcc = occ.SourceOccurrence;
                        if (partOcc != null)
                        {
                            // A body counts when it is not locked, is visible under the window's
                            // visual overrides and is not suppressed.
                            if (partOcc.WalkAllBodies.Any(body => !global::OblaLio.NominalHelper.IsLocked(body) && body.IsVisible(window.VisualOverrides) && !body.IsSuppressed()))
                            {
                                foundUnlocked = true;
                            }

                            if (foundUnlocked)
                                break;

                            // The first sketch container reached sets the flag and ends the
                            // search, whether or not it holds curves.
                            foreach (var sketchHolder in partOcc.GetChildren<ISketchCurveContainer>())
                            {
                                ICollection<ISketchCurve> curves;
                                // In a section view, only curves lying on the section plane are
                                // gathered.
                                if (InteractionWindow.ActiveWindow.ShowSection)
                                    curves = SectionPlaneInfo.GetCurvesOnPlane(sketchHolder, InteractionWindow.ActiveWindow.SectionPlane);
                                else
                                    curves = sketchHolder.GetChildren<ISketchCurve>();

                                foreach (var curve in curves)
                                {
                                    curve.IsVisible(InteractionWindow.ActiveWindow.VisualOverrides);
                                }
                                foundUnlocked = true;
                                break;
                            }
                            if (foundUnlocked)
                                break;
                        }
                    }

                    // Add these bodies!
                    if (foundUnlocked)
                    {
                        // At this point we know that we need to check this individually
                        foreach (var instance in kv.Value)
                        {
                            // If we are checking this we want to add to the individuals to fix
                            fixIndividualInstances.Add(instance);

                            // Now add all the bodies we already know have changed (won't be checked)
                            var master = instance.SourceOccurrence;
                            // Components with no source occurrence still join
                            // fixIndividualInstances but add nothing to the ignored sets.
                            if (master != null)
                            {
                                // Bodies are taken from the start of WalkAllBodies up to, but not
                                // including, the first locked one.
                                ignoredBodies.AddRange(master.WalkAllBodies.TakeWhile(body => !global::OblaLio.NominalHelper.IsLocked(body)));
                                ignoredCurves.AddRange(master.GetChildren<ISketchCurveContainer>());
                            }
                        }
                    }
                }
            }

            // Set here so the out parameter is assigned even when the Shared stage is skipped.
            interrupted = false;

            // The per-instance stage runs only in Shared mode. In any other mode the instance
            // grouping has no effect and all inputs go to the second stage.
            if (imprintInstanceType == ImprintInstanceType.Shared)
            {
                problemAreas.AddUnique(ShareTopologyHelper
                    .PerformImprintOnInstances(InteractionWindow.ActiveWindow, fixIndividualInstances, imprintEdges, imprintFaces, imprintSketches,
                        new ImprintProblemAreaFactory(), imprintTol, out interrupted)
                    .Cast<ProblemArea>()
                    .ToList());

                // Don't try to recheck again!
                bodyHash.ExceptWith(ignoredBodies);
                // After these removals the second stage sees only bodies and sketches the first
                // stage did not cover.
                targetSketches.ExceptWith(ignoredCurves);
            }


            // An interruption in the first stage skips the second, so only the first stage's areas
            // come back.
            if (!interrupted)
                problemAreas.AddUnique(ShareTopologyHelper.PopulateCurvesAndPointsToBeImprinted(InteractionWindow.ActiveWindow, targetSketches, bodyHash,
                    imprintEdges, imprintFaces, imprintSketches, new ImprintProblemAreaFactory(),imprintTol, out interrupted)
                    .Cast<ProblemArea>()
                    .ToList());

            // Areas from the per-instance stage come first, followed by those from the general
            // search.
            return problemAreas;
        }


        /// <summary>
        /// Attempts to find and fix problem areas when doing an imprint.
        /// </summary>
        /// <remarks>
        /// The available settings are in the FixImprintOptions class.
        /// </remarks>
        /// <param name="opts">FixImprintOptions settings.</param>
        /// <param name="commandInfo">Most script methods can accept commandInfo.  This should not be included when using PythonNET.</param>
        /// <returns>Returns a CommandResult object.</returns>
        public static CommandResult FindAndFix(FixImprintOptions opts, ICommandInfo commandInfo = null)
        {
            // A null options argument is replaced by defaults before any option is read.
            if (opts == null) opts = new FixImprintOptions();
            // This instance is built without a selection only to read its BodyList and CurveList.
            FixImprint ss = new FixImprint(opts);

            var nominalList = ss.BodyList;
            // Each curve is mapped to its parent container, because the search works on whole
            // sketch containers.
            var sketchList = ss.CurveList.Select(cur => cur.Parent).ToList();

            bool interrupted;
            // Every area found is imprinted; unlike Fix, nothing here is excluded.
            var problems = FindProblemAreasIUO(sketchList, nominalList, opts.Tolerance, opts.SearchFaces, opts.SearchEdges, opts.SearchCurves, opts.ImprintInstanceType, out interrupted);

            var commands = new List<ICommand>();

            // The cast holds because the factory only creates the nested area types, and both
            // implement IImprintProblemArea.
            ImprintCurvesAndPointsCommand com = new ImprintCurvesAndPointsCommand(InteractionWindow.ActiveWindow, problems.Cast<IImprintProblemArea>().ToList(), opts.Tolerance, opts.ImprintInstanceType.ToInternal());

            commands.Add(com);

            // FindAndFix passes its commandInfo on, so the caller's command text reaches the
            // initializer.
            return FixSpecificCommands(commands, commandInfo);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="selectObject">The items that are subject to the auto fix.</param>
        /// <param name="opts">Holds setting for fix imprint.</param>
        public FixImprint(ISelection selectObject, FixImprintOptions opts = null)
            : base(null)
        {
            // Bodies come from the selection's evaluations, and curves from its items. This needs
            // selectObject to be an IScriptSelection, or the cast below throws
            // InvalidCastException.
            var bodyTemp = selectObject.GetEvaluations().OfType<INominalBody>().ToList();
            bodyTemp.Sort((INominalBody a, INominalBody b) => BodyList.IndexOf(a).CompareTo(BodyList.IndexOf(b)));

            BodyList = new List<INominalBody>(bodyTemp);

            // Design curves are unwrapped to their sketch curves, with "curve" as the parameter
            // name passed to Unwrap.
            _curves = ((IScriptSelection)selectObject).Items.OfType<IDesignCurve>().Select(d => DesignCurveGeneral.Unwrap("curve", d)).ToList();

            _opts = opts ?? new FixImprintOptions();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="opts">Holds setting for fix imprint.</param>
        public FixImprint(FixImprintOptions opts = null)
            : base(null)
        {
            // This constructor sets only the options; _curves stays unset.
            _opts = opts ?? new FixImprintOptions();
        }

        /// <summary>
        /// Fixes all the problem areas that are not excluded.
        /// </summary>
        public override CommandResult Fix(ICommandInfo commandInfo = null)
        {
            // Builds one imprint command from the areas in ProblemAreas not marked Excluded, using
            // the window that is active when Fix is called.
            List<ICommand> commands = new List<ICommand>();

            List<ProblemArea> problemAreasToDo = new List<ProblemArea>();
            // Excluded flags come from ExcludeProblemArea, so calling it between FindProblemAreas
            // and Fix narrows what is imprinted.
            foreach (ProblemArea problemArea in ProblemAreas)
            {
                if (!problemArea.Excluded)
                {
                    problemAreasToDo.Add(problemArea);
                }
            }

            // The list may be empty; the command is built and run anyway.
            ImprintCurvesAndPointsCommand command = new ImprintCurvesAndPointsCommand(InteractionWindow.ActiveWindow, problemAreasToDo.Cast<IImprintProblemArea>().ToList(), _opts.Tolerance, _opts.ImprintInstanceType.ToInternal());

            commands.Add(command);

            if (commands.Count == 0)
            {
                return new CommandResult(false);
            }

            // FixSpecificCommands receives its default null commandInfo here.
            return FixSpecificCommands(commands);
        }

        /// <summary>
        /// Returns a list of ProblemAreas.
        /// </summary>
        /// <returns></returns>
        public override IList<ProblemArea> FindProblemAreas()
        {
            ScriptInterruptHandle idHandle = new ScriptInterruptHandle();
            // Clears earlier results, so repeated calls replace the list instead of adding to it,
            // and earlier Excluded marks are dropped.
            ProblemAreas.Clear();

            var nominalList = BodyList;
            // Curves are mapped to parent containers, the same way FindAndFix does it.
            var sketchList = CurveList.Select(cur => cur.Parent).ToList();

            bool interrupted;
            // Results go into ProblemAreas, the list Fix and ExcludeProblemArea later read.
            foreach (ProblemArea problemArea in FindProblemAreasIUO(sketchList, nominalList, _opts.Tolerance, _opts.SearchFaces, _opts.SearchEdges, _opts.SearchCurves, _opts.ImprintInstanceType, out interrupted))
            {
                ProblemAreas.Add(problemArea);
            }

            return ProblemAreas;
        }

        /// <summary>
        /// Returns the largest MinDistance over every unordered pair of boxes; for three boxes, the
        /// pairs are (0,1), (0,2) and (1,2). Pairs with an empty box add nothing, and fewer than
        /// two boxes give 0.
        /// </summary>
        private static double MaxDistanceBetweenBoxes(IList<Box> boxes)
        {
            double max = 0;

            // Matrix distance
            for (int i = 0; i < boxes.Count - 1; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    // A null value means one box was empty, and the pair is skipped.
                    double? value = MinDistance(boxes[i], boxes[j]);

                    if (value.HasValue && value.Value > max)
                        max = value.Value;
                }
            }

            return max;
        }

        /// <summary>
        /// Measures the gap as the largest of the X, Y and Z gaps, not a straight-line distance,
        /// never below DeaultTolerance, and then adds 25%. Example: X intervals [0,1] and [3,4]
        /// with overlapping Y and Z give gaps 2, 0 and 0, so the result is 2 × 1.25 = 2.5, assuming
        /// the tolerance is below 2.
        /// </summary>
        private static double? MinDistance(Box b1, Box b2)
        {
            // An empty box has no usable extent, so the pair gets no distance at all.
            if (b1.IsEmpty || b2.IsEmpty)
                return null;
            
            Point3D min1 = b1.Minimum;
            Point3D max1 = b1.Maximum;
            Point3D min2 = b2.Minimum;
            Point3D max2 = b2.Maximum;

            // X
            double value = Math.Max(MinDirection(min1.X, max1.X, min2.X, max2.X), FixImprintOptions.DeaultTolerance);

            // Y
            value = Math.Max(MinDirection(min1.Y, max1.Y, min2.Y, max2.Y), value);

            // Z
            value = Math.Max(MinDirection(min1.Z, max1.Z, min2.Z, max2.Z), value);

            // The 25% margin keeps the derived tolerance slightly above the measured gap.
            return value * 1.25;
        }

        /// <summary>
        /// Examples: [0,1] against [3,5] gives 3 − 1 = 2; [4,6] against [0,2] gives 4 − 2 = 2;
        /// [0,3] against [2,5] overlap and give 0.
        /// </summary>
        private static double MinDirection(double p1, double p2, double r1, double r2)
        {
            // Gap between the intervals [p1, p2] and [r1, r2], 0 if they overlap
            if (p2 < r1)
                return r1 - p2;

            // This branch covers the second interval lying wholly below the first.
            if (r2 < p1)
                return p1 - r2;

            return 0;
        }
        
        /// <summary>
        /// GetOptions turns a selection into options and document objects: the tolerance is the
        /// largest box gap, and the search flags come from the optional type.
        /// </summary>
        [SelectionValidationAttribute2("FixImprint", "selection", SelectionType.All, 0, ValidationComparer.GreaterThanOrEqual, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("type", "ScriptType", null)]
        [LocalizedParameter("docObjects", "ScriptDocObjects", null)]
        private static FixImprintOptions GetOptions(ISelection selection, ImprintType? type, out ICollection<IDocObject> docObjects)
        {
            // Reads this method's own validation attribute (any selection type, count of zero or
            // more) and uses it to filter the selection.
            var currentMethod = System.Reflection.MethodBase.GetCurrentMethod();
            var attributes = currentMethod.GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            var filteredSelection = SelectionValidation.SelectionValid(attributes, selection, "selection");

            List<Box> boxes = new List<Box>();

            HashSet<INominalBody> bodies = new HashSet<INominalBody>();
            HashSet<ISketchCurve> curves = new HashSet<ISketchCurve>();

            // A body is recorded as it is. Any other evaluation adds its parent body, if that is a
            // body, and itself if it is a sketch curve. Only these non-body evaluations contribute
            // bounding boxes.
            foreach (IEvaluation eval in filteredSelection)
            {
                INominalBody body = eval as INominalBody;
                if (body != null)
                {
                    bodies.Add(body);
                }
                else
                {
                    body = eval.Parent as INominalBody;
                    if (body != null)
                    {
                        bodies.Add(body);
                    }

                    ISketchCurve curve = eval as ISketchCurve;
                    if (curve != null)
                    {
                        curves.Add(curve);
                    }

                    // BoundingBox calculation...
                    IBounded bounds = eval as IBounded;
                    if (bounds != null)
                    {
                        // Identity is used unless the evaluation is an occurrence; then the
                        // master-to-occurrence transform puts the box where the occurrence is
                        // placed.
                        Matrix transformFromMaster = Matrix.Identity;
                        ITransformOcc transformOcc = eval as ITransformOcc;
                        if (transformOcc != null)
                        {
                            transformFromMaster = transformOcc.TransformFromMaster;
                        }

                        Box bound = bounds.GetBoundingBox(transformFromMaster);
                        boxes.Add(bound);
                    }
                }
            }

            // MaxDistance Calculation
            double maxDist = MaxDistanceBetweenBoxes(boxes);

            // The tolerance is the largest gap between the boxes; a selection with fewer than two
            // boxed items gives 0.
            FixImprintOptions opts = new FixImprintOptions
            {
                Tolerance = maxDist
            };

            // A null type keeps the default search flags; otherwise all three flags are cleared
            // and exactly one is set again.
            if (type != null)
            {
                opts.SearchCurves = opts.SearchEdges = opts.SearchFaces = false;

                switch (type)
                {
                    case ImprintType.Faces:
                        {
                            opts.SearchFaces = true;
                            break;
                        }
                    case ImprintType.Edges:
                        {
                            opts.SearchEdges = true;
                            break;
                        }
                    case ImprintType.Curves:
                        {
                            opts.SearchCurves = true;
                            break;
                        }
                    default:
                        // Any ImprintType value other than Faces, Edges or Curves throws.
                        throw new ArgumentOutOfRangeException("type", type, null);
                }
            }

            // Bodies come first, then curves, both wrapped as document objects; Union drops
            // repeats.
            docObjects = bodies.Select<INominalBody, IDocObject>(DocObjectGeneral.Wrap).Union(curves.Select<ISketchCurve, IDocObject>(DocObjectGeneral.Wrap)).ToList();

            return opts;
        }

        /// <summary>
        /// Fix specific is a api that allow users to fit the selected points to the selection Curve/Edge/Face by using specifiy
        /// options imprint tolerance, imprint edges/faces/curves.
        /// </summary>
        /// <param name="specifics">User selection points like direct user selection, or get from face.GetVertices etc. 
        ///                         here will use ActiveWindow.Selection to avoid selection check issue. 
        ///                         User can still pass in selection directly if they want.</param>
        /// <param name="specificPoints">This list contain all selected points to select the fix objects like Curve/Edge/Face.</param>
        /// <param name="options">FixImprintOptions settings.
        /// imprintTolerance is used when need to imprint user select objects to availably selection PAImprintCurve Or PAImprintPoint.
        /// SearchFaces, SearchEdges, SearchCurves are used to specify selections.</param>
        /// <param name="commandInfo">This will allow custom text to show in the UI Classic Old Fix All Imprint.</param>
        /// <returns>Returns a CommandResult object.</returns>
        [SelectionValidationAttribute2("FixSpecificImprint", "specifics", SelectionType.Edge | SelectionType.Face | SelectionType.Curve, 0, ValidationComparer.GreaterThanOrEqual, "ScriptSelection", null, "ScriptFaceCurveEdgeSelectionError")]
        [LocalizedParameter("specificPoints", "ScriptSpecificPoints", null)]
        [LocalizedParameter("options", "ScriptOptions", null)]
        public static CommandResult FixSpecific(ISelection specifics, IList<Point> specificPoints, FixImprintOptions options = null, ICommandInfo commandInfo = null)
        {
            // Called with a null type, so the computed options keep the default search flags. They
            // are used only if the caller gave no options, but the document objects are always
            // used.
            ICollection<IDocObject> docObjects;
            FixImprintOptions ops = GetOptions(specifics, null, out docObjects);

            if (options == null)
            {
                options = ops;
            }

            // The search selection is rebuilt from the bodies and curves collected above, so a
            // selected face or edge brings in its whole owning body.
            Selection.Selection selectionObject = new Selection.Selection(docObjects);

            var currentMethod = System.Reflection.MethodBase.GetCurrentMethod();
            var attributes = currentMethod.GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();

            // This filters with FixSpecific's own attribute (edges, faces and curves); later steps
            // match problem areas against these evaluations.
            ICollection<IEvaluation> filteredSelection = SelectionValidation.SelectionValid(attributes, specifics, "specifics");

            List<INominalBody> nominalList = selectionObject.GetEvaluations().OfType<INominalBody>().ToList();

            // Each selected design curve is reduced to the sketch container that holds it.
            List<ISketchCurveContainer> sketchList = selectionObject.Items.OfType<IDesignCurve>().Select((IDesignCurve d) => DesignCurveGeneral.Unwrap("curve", d).Parent).ToList();

            // User points are unwrapped to internal points, in their original order, for
            // nearest-area matching.
            IList<Point3D> points3DList = specificPoints.Select((Point point) => Point.Unwrap("point", point)).ToList();

            bool interrupted;

            ICollection<ProblemArea> problemAreas = FindProblemAreasIUO(sketchList, nominalList, options.Tolerance, options.SearchFaces, options.SearchEdges, options.SearchCurves, options.ImprintInstanceType, out interrupted);

            // Keeps areas whose targets include at least one filtered selection item.
            IEnumerable<ProblemArea> matchedProblemAreas = problemAreas.Where(p => filteredSelection.Any(d => ((IImprintProblemArea)p).TargetEvals.Contains(d)));

            ICollection<ProblemArea> matchedProblems = matchedProblemAreas.ToList();
            // If no area touches the selection, every area found is considered instead.
            if (!matchedProblemAreas.ToList().Any())
            {
                matchedProblems = problemAreas;
            }

            var matchedProblemAreasToPoints = new List<IImprintProblemArea>();

            List<IImprintProblemArea> problemAreasWithoutPoint = new List<IImprintProblemArea>();
            // Each area is sorted into one of three groups. Areas to imprint directly go to
            // matchedProblemAreasToPoints. Areas to pair with user points go to
            // problemAreasWithoutPoint. All others are dropped.
            foreach (IImprintProblemArea problemArea in matchedProblems)
            {
                bool problemAreaConditionOne = false;

                ICollection<IEvaluation> filteredEvals = new List<IEvaluation>();
                foreach (IEvaluation eval in problemArea.TargetEvals)
                {
                    // Only targets that are neither deleted nor dead count; an area with none left
                    // is sent to point matching.
                    if (!eval.IsDeleted && NominalHelper.IsAlive(eval))
                    {
                        filteredEvals.Add(eval);
                    }
                }

                // if don't have target then skip this problem area. 
                if (filteredEvals.Count == 0)
                {
                    problemAreasWithoutPoint.Add(problemArea);
                    problemAreaConditionOne = true;
                }

                if (!problemAreaConditionOne)
                {

                    ICollection<Point3D> problemAreaPoints = new List<Point3D>();
                    // The reference point is the point itself for a point area and the curve
                    // midpoint for a curve area; any other type gets no point, and its count stays
                    // 0.
                    if (problemArea is IImprintPointProblemArea)
                    {
                        // imprint points wanted to be fixed.
                        IImprintPointProblemArea pointProblemArea = (IImprintPointProblemArea)problemArea;
                        problemAreaPoints.Add(pointProblemArea.Point);
                    }
                    else if (problemArea is IImprintCurveProblemArea)
                    {
                        ITrimmedCurve curve = ((IImprintCurveProblemArea)problemArea).TrimmedCurve;
                        problemAreaPoints.Add(curve.MidPoint);
                    }

                    int count = 0;
                    // count is how many selection items contain the reference point; one item
                    // matching several of the checks below adds more than once.
                    foreach (Point3D point in problemAreaPoints)
                    {
                        foreach (IEvaluation eval in filteredSelection)
                        {
                            INominalFace face = eval as INominalFace;
                            if (face != null)
                            {
                                if (face.ContainsPoint(point))
                                    count++;
                            }
                            INominalEdge edge = eval as INominalEdge;
                            if (edge != null)
                            {
                                if (edge.ContainsPoint(point))
                                    count++;
                            }
                            IEdgePoint edgePoint = eval as IEdgePoint;
                            if (edgePoint != null)
                            {
                                if (edgePoint.ContainsPoint(point))
                                    count++;
                            }
                            IBeam beam = eval as IBeam;
                            if (beam != null)
                            {
                                if (BoundedGeometricHelper.ContainsPoint(beam, point))
                                    count++;
                            }
                            ISketchCurve curve = eval as ISketchCurve;
                            if (curve != null)
                            {
                                if (curve.ContainsPoint(point))
                                    count++;
                            }
                        }
                    }

                    // Example with three selection items: count 2 means direct imprint, count 3
                    // means point matching, and 0 or 1 means the area is dropped. With two items,
                    // count 2 fails the "less than" test and goes to point matching.
                    if (filteredEvals.Count > 0 && (count >= 2 && count < filteredSelection.Count))
                    {
                        matchedProblemAreasToPoints.Add(problemArea);
                    }
                    else if (count == filteredSelection.Count)
                    {
                        problemAreasWithoutPoint.Add(problemArea);
                    }
                }
            }

            // Areas waiting for a point are paired with the user's points. The method removes each
            // matched area from problemAreasWithoutPoint as it goes.
            ICollection<IImprintProblemArea> problemAreasNew = GetProblemAreasMatched(problemAreasWithoutPoint, points3DList);

            if (problemAreasNew.Count > 0)
                matchedProblemAreasToPoints.AddRange(problemAreasNew);

            var commands = new List<ICommand>();

            // The command gets the chosen areas together with the search flags, tolerance and
            // instance type from the effective options.
            ImprintCurvesAndPointsCommand com = ImprintCurvesAndPointsCommand.Create(InteractionWindow.ActiveWindow, matchedProblemAreasToPoints, null, options.SearchFaces,
                options.SearchEdges, options.SearchCurves, options.Tolerance, options.ImprintInstanceType.ToInternal());

            commands.Add(com);

            return commands.Count != 0 ? FixSpecificCommands(commands, commandInfo) : new CommandResult(false);
        }

        /// <summary>
        /// Hands the commands to a FixAll imprint initializer, carrying the caller's command info,
        /// runs it, and wraps the execution result.
        /// </summary>
        private static CommandResult FixSpecificCommands(ICollection<ICommand> commands, ICommandInfo commandInfo = null)
        {
            FixAllImprintCurvesAndPointsCommandInitializer initializer = new FixAllImprintCurvesAndPointsCommandInitializer(commandInfo);
            initializer.SetCommand(commands.OfType<ICommand>().ToList());
            return new CommandResult(initializer.Execute());
        }

        /// <summary>
        /// Greedy nearest match. Each user point, in order, takes the closest remaining area,
        /// measured to its point or curve midpoint, and that area is removed so it is taken only
        /// once. Matching stops once no areas remain. Example: if area A is 1 from P1 and area B is
        /// 3 from P1, P1 takes A and P2 can then only take B.
        /// </summary>
        private static ICollection<IImprintProblemArea> GetProblemAreasMatched(ICollection<IImprintProblemArea> toMatchProblemAreas, IList<Point3D> points3DList)
        {
            ICollection<IImprintProblemArea> matchedProblemAreasNew = new List<IImprintProblemArea>();

            // Keyed by distance, so the smallest key gives the closest area; the map is cleared
            // for each user point.
            var vertexDicInternal = new Dictionary<double, IImprintProblemArea>();

            foreach (Point3D pt in points3DList)
            {
                if (toMatchProblemAreas.Count == 0)
                {
                    break;
                }

                vertexDicInternal.Clear();

                // Iterates over a copy, because matched areas are removed from the original
                // collection.
                foreach (IImprintProblemArea problemArea in toMatchProblemAreas.ToList())
                {
                    // Areas of any other type get no distance and cannot be matched.
                    switch (problemArea)
                    {
                        case IImprintPointProblemArea _:
                            {
                                Point3D targetPoint = ((IImprintPointProblemArea)problemArea).Point;
                                double distance = Point3D.GetDistanceOfTwoPoints(pt, targetPoint);
                                vertexDicInternal.Add(distance, problemArea);
                                break;
                            }
                        case IImprintCurveProblemArea _:
                            {
                                ITrimmedCurve curve = ((IImprintCurveProblemArea)problemArea).TrimmedCurve;
                                double distance = Point3D.GetDistanceOfTwoPoints(pt, curve.MidPoint);
                                vertexDicInternal.Add(distance, problemArea);
                                break;
                            }
                    }
                }

                if (!vertexDicInternal.IsEmpty())
                {
                    // The smallest distance picks the area closest to the current user point.
                    double minDistance = vertexDicInternal.Keys.Min();
                    if (vertexDicInternal.ContainsKey(minDistance) && vertexDicInternal.TryGetValue(minDistance, out IImprintProblemArea problemAreaToFix) && problemAreaToFix != null)
                    {
                        matchedProblemAreasNew.Add(problemAreaToFix);
                        // Removing the area from the caller's collection keeps later points from
                        // choosing it again.
                        toMatchProblemAreas.Remove(problemAreaToFix);
                    }
                }
            }
            return matchedProblemAreasNew;
        }

        /// <summary>
        /// This API will exclude ProblemAreas that contain selected Edges/Faces/Curves.
        /// </summary>
        /// <remarks>
        /// We will NOT Exclude all the ProblemAreas that contain at least one selection, but Exclude all the ProblemAreas
        /// that is only and ONLY contains the Edges/Faces that is only and ONLY contains the Selections user selected.
        /// 
        /// e.g. 
        /// Edges      Selection
        /// A                AB is Queried to be Excluded from the ProblemAreaCollections.	
        /// B                AB is the Only ProblemArea that contains only A/B. 
        /// CD              ABCD is not in the Selection, so ABCD Will no be Excluded.
        /// ABCD	
        /// A                A	is in the Selection, A is the Only ProblemArea that contains only A. So A is Excluded. 
        /// </remarks>
        /// <param name="selectObject">Selection</param>
        public override void ExcludeProblemArea(ISelection selectObject)
        {
            // Splits the selection into faces, edges and sketch curves. An area is excluded when
            // its targets contain every selected face, every selected edge and every selected
            // curve. A kind with nothing selected sets no condition, so a selection with none of
            // the three kinds excludes every area.
            var faceList = selectObject.GetEvaluations().OfType<INominalFace>().ToList();
            var edgeList = selectObject.GetEvaluations().OfType<INominalEdge>().ToList();
            var curveList = selectObject.GetEvaluations().OfType<ISketchCurve>().ToList();

            foreach (ProblemArea problemArea in problemAreas)
            {
                // The cast holds for areas made by ImprintProblemAreaFactory, which implement
                // IImprintProblemArea.
                var tempCol = ((IImprintProblemArea)problemArea).TargetEvals;

                bool shouldExclude = true;
                if (faceList.Any())
                {
                    if (!faceList.All(e => tempCol.Contains(e)))
                    {
                        shouldExclude = false;
                    }
                }

                if (edgeList.Any())
                {
                    if (!edgeList.All(e => tempCol.Contains(e)))
                    {
                        shouldExclude = false;
                    }
                }

                if (curveList.Any())
                {
                    if (!curveList.All(e => tempCol.Contains(e)))
                    {
                        shouldExclude = false;
                    }
                }

                if (shouldExclude)
                {
                    // This only ever sets the flag; areas excluded earlier stay excluded until
                    // FindProblemAreas rebuilds the list.
                    problemArea.Excluded = true;
                }
            }
        }

        /// <summary>
        /// A curve that should be imprinted: the evaluations it comes from, the trimmed curve, the
        /// targets it lands on and the tolerance. Fix, FixSpecific and ExcludeProblemArea read its
        /// TargetEvals and TrimmedCurve.
        /// </summary>
        private class ImprintCurveProblemArea : ProblemArea, IImprintCurveProblemArea
        {
            private readonly double imprintTolerance;
            private readonly ICollection<IEvaluation> evals;
            private readonly ICollection<IEvaluation> targetEvals;
            private readonly ITrimmedCurve curve;

            /// <summary>
            /// The base problem area holds the source evaluations wrapped as document objects.
            /// </summary>
            internal ImprintCurveProblemArea(ICollection<IEvaluation> evals, ITrimmedCurve curve, ICollection<IEvaluation> targetEvals, double imprintTolerance) : base(DocObjectGeneral.Wrap(evals).Cast<IDocObject>().ToList())
            {
                this.imprintTolerance = imprintTolerance;
                this.evals = evals;
                this.curve = curve;
                this.targetEvals = targetEvals;
            }

            public ICollection<IEvaluation> TargetEvals => targetEvals;

            public ICollection<IEvaluation> Evals => evals;

            public double ImprintTolerance => imprintTolerance;

            public bool IsFixed { get; set; }

            /// <summary>
            /// After an imprint changes topology, each source and target evaluation is replaced by
            /// its entry in the id map, found through GetModifiedEntity. The HashSets fold entities
            /// that map to the same result, and the stored collections are cleared and refilled in
            /// place.
            /// </summary>
            public void UpdateProblemArea(Dictionary<int, List<IEvaluation>> idToEvalsInfo)
            {
                var newEvals = new HashSet<IEvaluation>();
                foreach (var eval in evals)
                {
                    newEvals.Add(ShareTopologyHelper.GetModifiedEntity(eval, idToEvalsInfo));
                }
                // The evals collection is the one handed to the constructor, so whoever shares it
                // sees the update.
                evals.Clear();
                evals.AddUnique(newEvals);

                var newTargetEvals = new HashSet<IEvaluation>();
                foreach (var targetEval in targetEvals)
                {
                    newTargetEvals.Add(ShareTopologyHelper.GetModifiedEntity(targetEval, idToEvalsInfo));
                }
                targetEvals.Clear();
                targetEvals.AddUnique(newTargetEvals);
            }

            public ITrimmedCurve TrimmedCurve => curve;

            public bool IsExcluded { get; set; }

            public bool Selected { get; set; }

            public bool IsInformational => false;
        }

        /// <summary>
        /// The point counterpart of the curve area: it holds a single point instead of a trimmed
        /// curve, and FixSpecific uses that point directly as the reference location.
        /// </summary>
        private class ImprintPointProblemArea : ProblemArea, IImprintPointProblemArea
        {
            private readonly double imprintTolerance;
            private readonly ICollection<IEvaluation> evals;
            private readonly ICollection<IEvaluation> targetEvals;
            private readonly Point3D point;

            internal ImprintPointProblemArea(ICollection<IEvaluation> evals, Point3D point, ICollection<IEvaluation> targetEvals, double imprintTolerance) : base(DocObjectGeneral.Wrap(evals).Cast<IDocObject>().ToList())
            {
                this.imprintTolerance = imprintTolerance;
                this.evals = evals;
                this.point = point;
                this.targetEvals = targetEvals;
            }

            public ICollection<IEvaluation> TargetEvals => targetEvals;

            public ICollection<IEvaluation> Evals => evals;

            public double ImprintTolerance => imprintTolerance;

            /// <summary>
            /// Remaps sources and targets the same way the curve area does, refilling the shared
            /// collections in place.
            /// </summary>
            public void UpdateProblemArea(Dictionary<int, List<IEvaluation>> idToEvalsInfo)
            {
                var newEvals = new HashSet<IEvaluation>();
                foreach (var eval in evals)
                {
                    newEvals.Add(ShareTopologyHelper.GetModifiedEntity(eval, idToEvalsInfo));
                }
                evals.Clear();
                evals.AddUnique(newEvals);

                var newTargetEvals = new HashSet<IEvaluation>();
                foreach (var targetEval in targetEvals)
                {
                    newTargetEvals.Add(ShareTopologyHelper.GetModifiedEntity(targetEval, idToEvalsInfo));
                }
                targetEvals.Clear();
                targetEvals.AddUnique(newTargetEvals);
            }

            public bool IsFixed { get; set; }
            public Point3D Point => point;
            public bool IsExcluded { get; set; }
            public bool Selected { get; set; }
            public bool IsInformational => false;
        }

        /// <summary>
        /// Handed to ShareTopologyHelper, so every area it finds is one of the nested types; the
        /// casts to IImprintProblemArea in this class depend on that.
        /// </summary>
        internal class ImprintProblemAreaFactory : IImprintProblemAreaFactory
        {
            /// <summary>
            /// The bodies argument becomes the area's source evaluations.
            /// </summary>
            public IImprintProblemArea CreateImprintCurveProblemArea(ICollection<IEvaluation> bodies, ITrimmedCurve curve, ICollection<IEvaluation> targetEvals, double imprintTolerance)
            {
                return new ImprintCurveProblemArea(bodies, curve, targetEvals, imprintTolerance);
            }

            public IImprintProblemArea CreateImprintPointProblemArea(ICollection<IEvaluation> bodies, Point3D point, ICollection<IEvaluation> targetEvals, double imprintTolerance)
            {
                return new ImprintPointProblemArea(bodies, point, targetEvals, imprintTolerance);
            }
        }
    }
}
