/*
 * Finds places where bodies and beam-backed sketch curves share topology, and unshares them by
 * building UnshareTopologyCommand instances. Problem areas come from FindProblemAreasIUO, which
 * passes the body set, the beams behind the given curves and the nested UnshareProblemAreaFactory
 * to ShareTopologyHelper.PopulateSharedProblemAreas; the factory builds the nested face, edge,
 * vertex and force-share area classes. The static FindAndFix and FixSpecific methods find and fix
 * in one pass. Instance use goes FindProblemAreas, then optionally ExcludeProblemArea, then Fix,
 * which skips excluded areas. Every fixing path hands its commands to FixSpecificCommands, which
 * runs them through a FixAllUnshareTopologyCommandInitializer and wraps the outcome in a
 * CommandResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Sketch;
using OblaLio.UserInterface;

// ReSharper disable once CheckNamespace
namespace OblaLio.Api.V23.Scripting.Commands
{
    using IPart = OblaLio.IPart;
    using IBeam = OblaLio.IBeam;
    public partial class Unshare : FixCommand
    {
        /// <summary>
        /// Options read by Fix and FindProblemAreas; both constructors replace a null argument with
        /// a default FixUnshareOptions, so this field is never null.
        /// </summary>
        private readonly FixUnshareOptions _opts;
        /// <summary>
        /// Sketch curves unwrapped from the design curves of a selection; only the selection
        /// constructor assigns it.
        /// </summary>
        private readonly ICollection<ISketchCurve> _curves;

        /// <summary>
        /// Same as calling the options overload with freshly built default options.
        /// </summary>
        public static CommandResult FindAndFix(ICommandInfo commandInfo = null)
        {
            return FindAndFix(new FixUnshareOptions(), commandInfo);
        }

        /// <summary>
        /// Searches the root part of the active window's design context for shared topology among
        /// the given bodies and the beams behind the given curves. The hash sets collapse duplicate
        /// bodies and beams before the search. The interrupted flag starts false and goes by ref
        /// into the helper, which decides whether to set it.
        /// </summary>
        private static ICollection<ProblemArea> FindProblemAreasIUO(ICollection<ISketchCurve> sketches, ICollection<INominalBody> nomBodies, bool includeGroups, out bool interrupted)
        {
            var areas = new List<ProblemArea>();
            IPart rootPart = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().RootPart;
            var nombodies = new HashSet<INominalBody>();
            nombodies.AddRange(nomBodies);
            var beams = new HashSet<IBeam>();
            // Curves with no beam give null here and are filtered out, so such a curve adds
            // nothing to the search.
            beams.AddRange(sketches.Select(curve => BeamReferenceHelper.GetBeamForSegment(curve)).Where(beam => beam != null).ToList());
            interrupted = false;
            // The "as" cast yields null for any returned area that is not a ProblemArea; the
            // classes built by UnshareProblemAreaFactory all derive from ProblemArea.
            areas.AddUnique(ShareTopologyHelper.PopulateSharedProblemAreas(rootPart, nombodies, beams, new UnshareProblemAreaFactory(), includeGroups, ref interrupted).Select(area => area as ProblemArea));
            return areas;
        }

        [LocalizedParameter("opts", "ScriptOptions", null)]
        public static CommandResult FindAndFix(FixUnshareOptions opts, ICommandInfo commandInfo = null)
        {
            if (opts == null)
            {
                opts = new FixUnshareOptions();
            }
            Unshare cmd = new Unshare(opts);
            var bList = cmd.BodyList;
            var sketches = cmd.CurveList;
            bool interrupted = false;
            var togglePAList = FindProblemAreasIUO(sketches, bList, opts.IncludeGroups, out interrupted);

            var commandList = new List<ICommand>();
            // Create receives null for its third argument and false for its last, and takes the
            // group and lower-topology switches from the options.
            var unTopCmd = UnshareTopologyCommand.Create(InteractionWindow.ActiveWindow, togglePAList.Cast<ISharedProblemArea>().ToList(), null, opts.IncludeGroups , opts.UnshareLowerTopology, false);
            commandList.Add(unTopCmd);
            return FixSpecificCommands(commandList, commandInfo);
        }

        /// <summary>
        /// Keeps only the nominal-body evaluations of the selection and the unwrapped sketch curves
        /// of its design curves. The cast to IScriptSelection throws InvalidCastException for any
        /// other selection type.
        /// </summary>
        public Unshare(ISelection selectObject, FixUnshareOptions opts = null)
            : base(null)
        {
            var list = selectObject.GetEvaluations().OfType<INominalBody>().ToList();
            list.Sort((a, b) => BodyList.IndexOf(a).CompareTo(BodyList.IndexOf(b)));
            BodyList = new List<INominalBody>(list);
            _curves = ((IScriptSelection)selectObject).Items.OfType<IDesignCurve>().Select(d => DesignCurveGeneral.Unwrap("curve", d)).ToList();
            _opts = opts ?? new FixUnshareOptions();
        }

        public Unshare(FixUnshareOptions opts = null)
            : base(null)
        {
            _opts = opts ?? new FixUnshareOptions();
        }

        /// <summary>
        /// Passes every problem area whose Excluded flag is clear to one UnshareTopologyCommand and
        /// runs it. For example, with three found areas of which ExcludeProblemArea marked one, two
        /// areas go into the command.
        /// </summary>
        public override CommandResult Fix(ICommandInfo commandInfo = null)
        {
            var commands = new List<ICommand>();
            var includedList = new List<ProblemArea>();
            foreach (var problemArea in ProblemAreas)
            {
                if (!problemArea.Excluded) includedList.Add(problemArea);
            }

            // Unlike the static paths, this uses the constructor rather than Create, with the
            // switches from _opts.
            var cmd = new UnshareTopologyCommand(InteractionWindow.ActiveWindow, includedList.Cast<ISharedProblemArea>().ToList(), _opts.IncludeGroups, _opts.UnshareLowerTopology);
            commands.Add(cmd);
            if (commands.Count == 0) return new CommandResult(false);
            return FixSpecificCommands(commands, null);
        }

        /// <summary>
        /// Clears ProblemAreas before refilling it, so repeated calls do not pile up areas. Because
        /// the list is rebuilt from a fresh search, exclusions have to be applied after this call,
        /// not before.
        /// </summary>
        public override IList<ProblemArea> FindProblemAreas()
        {
            var scriptInterrupt = new ScriptInterruptHandle();
            ProblemAreas.Clear();
            var bList = BodyList;
            var sketches = CurveList;
            bool interrupted = false;
            foreach (var pa in FindProblemAreasIUO(sketches, bList, _opts.IncludeGroups, out interrupted))
            {
                ProblemAreas.Add(pa);
            }
            return ProblemAreas;
        }

        /// <summary>
        /// Validates the selection against this method's own attribute, then gathers bodies and
        /// sketch curves. A selected body is taken as is. For any other object, its parent body is
        /// taken, and so is the object itself if it is a sketch curve. The returned options have
        /// IncludeGroups set to true.
        /// </summary>
        [SelectionValidationAttribute2("Unshare", "selection", SelectionType.All, 0, 0, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("docObjects", "ScriptDocObjects", null)]
        private static FixUnshareOptions GetOptions(ISelection selection, out ICollection<IDocObject> docObjects)
        {
            // GetCurrentMethod reads the attributes of this very method, so the validation rule is
            // the attribute placed just above it.
            var filteredSelection = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection");
            List<Box> boxes = new List<Box>();
            HashSet<INominalBody> bodyList = new HashSet<INominalBody>();
            HashSet<ISketchCurve> curveList = new HashSet<ISketchCurve>();
            foreach (var obj in filteredSelection)
            {
                if (obj is INominalBody body) bodyList.Add(body);
                else
                {
                    // Selecting two faces of one body adds that body once, since bodyList is a
                    // hash set.
                    if (obj.Parent is INominalBody pBody) bodyList.Add(pBody);
                    if (obj is ISketchCurve curve) curveList.Add(curve);
                    if (obj is IBounded bounded)
                    {
                        Matrix matrix = Matrix.Identity;
                        if (obj is ITransformOcc transformOcc) matrix = transformOcc.TransformFromMaster;
                        // Bounded objects are measured in master space when they are occurrences,
                        // using their transform from master, and in their own space otherwise.
                        var box = bounded.GetBoundingBox(matrix);
                        boxes.Add(box);
                    }
                }
            }
            var tempOpt = new FixUnshareOptions();
            tempOpt.IncludeGroups = true;
            // Bodies come first, then curves, and Union drops any wrapped object that appears
            // twice.
            docObjects = bodyList.Select(DocObjectGeneral.Wrap).Union(curveList.Select(DocObjectGeneral.Wrap)).ToList();
            return tempOpt;
        }

        [SelectionValidationAttribute2("FixSpecificUnshare", "specifics", SelectionType.AllCurveEdgeFaces, 0, 0, "ScriptSelection", null, "ScriptCurveEdgeFaceSelectionError")]
        [LocalizedParameter("opts", "ScriptOptions", null)]
        public static CommandResult FixSpecific(ISelection specifics, FixUnshareOptions opts, ICommandInfo commandInfo = null)
        {
            ICollection<IDocObject> dObj;
            GetOptions(specifics, out dObj);
            if (opts == null)
            {
                opts = new FixUnshareOptions();
            }
            var sel = new Selection.Selection(dObj);
            // Reads the validation attribute on this overload through reflection, so it must stay
            // on this method.
            var attributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            var filteredSelection = SelectionValidation.SelectionValid(attributes, specifics, "specifics");
            var bList = sel.GetEvaluations().OfType<INominalBody>().ToList();
            var sketches = sel.Items.OfType<IDesignCurve>().Select(d => DesignCurveGeneral.Unwrap("curve", d)).ToList();
            bool interrupted = false;
            // The Where is deferred and runs when ToList is called below. The cast to
            // ISharedProblemArea throws for any area that does not implement it.
            var togglePAList = FindProblemAreasIUO(sketches, bList, opts.IncludeGroups, out interrupted).Where(p => filteredSelection.Any(d => ((ISharedProblemArea)p).Evals.Contains(d)));
            var commands = new List<ICommand>();
            var cmd = UnshareTopologyCommand.Create(InteractionWindow.ActiveWindow, togglePAList.Cast<ISharedProblemArea>().ToList(), null, opts.IncludeGroups, opts.UnshareLowerTopology, false);
            commands.Add(cmd);
            return FixSpecificCommands(commands, commandInfo);
        }

        [SelectionValidationAttribute2("FixSpecificUnshare", "specifics", SelectionType.AllCurveEdgeFaces, 0, 0, "ScriptSelection", null, "ScriptCurveEdgeFaceSelectionError")]
        public static CommandResult FixSpecific(ISelection specifics, ICommandInfo commandInfo = null)
        {
            ICollection<IDocObject> dObj;
            var opts = GetOptions(specifics, out dObj);
            var sel = new Selection.Selection(dObj);
            var attributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();

            var filteredSelection = SelectionValidation.SelectionValid(attributes, specifics, "specifics");
            var bList = sel.GetEvaluations().OfType<INominalBody>().ToList();
            var sketches = sel.Items.OfType<IDesignCurve>().Select(d => DesignCurveGeneral.Unwrap("curve", d)).ToList();
            bool interrupted = false;
            // Keeps an area when any validated selected item appears among its evaluations.
            var togglePAList = FindProblemAreasIUO(sketches, bList, opts.IncludeGroups, out interrupted).Where(p => filteredSelection.Any(d => ((ISharedProblemArea)p).Evals.Contains(d)));
            var commands = new List<ICommand>();

            var cmd = UnshareTopologyCommand.Create(InteractionWindow.ActiveWindow, togglePAList.Cast<ISharedProblemArea>().ToList(), null, opts.IncludeGroups, opts.UnshareLowerTopology, false);
            commands.Add(cmd);
            return FixSpecificCommands(commands, commandInfo);
        }

        /// <summary>
        /// Runs all given commands through one initializer, so a fix of several commands is
        /// executed together.
        /// </summary>
        private static CommandResult FixSpecificCommands(ICollection<ICommand> commands, ICommandInfo commandInfo = null)
        {
            var initializer = new FixAllUnshareTopologyCommandInitializer(commandInfo);
            // OfType drops null entries from the command list before it is handed on.
            initializer.SetCommand(commands.OfType<ICommand>().ToList());
            return new CommandResult(initializer.Execute());
        }

        /// <summary>
        /// Marks an area excluded when, for each kind among faces, edges and sketch curves that the
        /// selection contains, all selected items of that kind are in the area's evaluations. Kinds
        /// absent from the selection set no condition, so a selection with none of these kinds
        /// excludes every area. For example, with faces F1 and F2 selected, an area over {F1, F2,
        /// F3} is excluded and an area over {F1} is not. Exclusions are only ever set here, never
        /// cleared.
        /// </summary>
        public override void ExcludeProblemArea(ISelection selectObject)
        {
            var selFaces = selectObject.GetEvaluations().OfType<INominalFace>().ToList();
            var selEdges = selectObject.GetEvaluations().OfType<INominalEdge>().ToList();
            var selCurves = selectObject.GetEvaluations().OfType<ISketchCurve>().ToList();
            foreach (ProblemArea pa in problemAreas)
            {
                // The cast throws InvalidCastException for an area that does not implement
                // ISharedProblemArea.
                var pParents = ((ISharedProblemArea)pa).Evals;

                bool shouldTogle = true;
                if (selFaces.Any() && !selFaces.All(e => pParents.Contains(e))) shouldTogle = false;
                if (selEdges.Any() && !selEdges.All(e => pParents.Contains(e))) shouldTogle = false;
                if (selCurves.Any() && !selCurves.All(e => pParents.Contains(e))) shouldTogle = false;

                if (shouldTogle) pa.Excluded = true;
            }
        }

        private partial class SharedFaceProblemArea : ProblemArea, ISharedFaceProblemArea
        {
            /// <summary>
            /// The curves are the modeler edges of the shared faces among the evaluations (the
            /// curves that bound them).
            /// </summary>
            internal SharedFaceProblemArea(ICollection<IEvaluation> evals, double imprintTolerance)
                : base(DocObjectGeneral.Wrap(evals).Cast<IDocObject>().ToList())
            {
                Tol = imprintTolerance;
                Evals = evals;
                // Non-face evaluations are skipped. Each edge of each face gives one curve, so an
                // edge that bounds two faces in evals appears twice. The cast of ModelerEdge to
                // ITrimmedCurve is explicit and throws if it fails.
                TrimmedCurves = evals.OfType<INominalFace>()
                    .SelectMany(face => face.Edges)
                    .Select(edge => (ITrimmedCurve)edge.ModelerEdge)
                    .ToList();
            }

            public ICollection<IEvaluation> Evals { get; }

            public ICollection<ITrimmedCurve> TrimmedCurves { get; }

            public double Tol { get;  }

            public bool IsFixed { get; set; }

            public bool IsExcluded { get; set; }

            public bool Selected { get; set; }

            public bool IsInformational
            {
                get { return false; }
            }
        }

        /// <summary>
        /// Holds the evaluations of one shared edge and a trimmed curve taken from the first
        /// evaluation.
        /// </summary>
        private class SharedEdgeProblemArea : ProblemArea, ISharedEdgeProblemArea
        {
            private readonly ITrimmedCurve trimmedCurve;

            internal SharedEdgeProblemArea(ICollection<IEvaluation> evals, double imprintTolerance)
                : base(DocObjectGeneral.Wrap(evals).Cast<IDocObject>().ToList())
            {
                Tol = imprintTolerance;
                Evals = evals;
                // Only the first evaluation is used. A nominal edge gives its modeler edge;
                // anything else is cast to IBeam, which throws for an object that is neither an
                // edge nor a beam.
                var e = evals.FirstOrDefault();
                if (e is INominalEdge edge)
                {
                    trimmedCurve = edge.ModelerEdge;
                }
                else
                {
                    ISketchCurve sketch;
                    CurveFolder.TryGetSketchCurveFromBeam((IBeam)e, out sketch);
                    // When no sketch curve is found for the beam, TrimmedCurve stays null.
                    if (sketch != null) { trimmedCurve = sketch.TrimmedCurve; }
                }
            }

            public ICollection<IEvaluation> Evals { get; }

            public ITrimmedCurve TrimmedCurve
            {
                get { return trimmedCurve; }
            }

            public double Tol { get;  }

            public bool IsFixed { get; set; }

            public bool IsExcluded { get; set; }

            public bool Selected { get; set; }

            public bool IsInformational
            {
                get { return false; }
            }
        }

        private partial class SharedVertexProblemArea : ProblemArea, ISharedVertexProblemArea
        {
            private readonly double imprintTolerance;

            private readonly ICollection<IEvaluation> evals;

            /// <summary>
            /// The location is the point of the first edge point (vertex) among the evaluations.
            /// </summary>
            internal SharedVertexProblemArea(ICollection<IEvaluation> evals, double imprintTolerance)
                : base(DocObjectGeneral.Wrap(evals).Cast<IDocObject>().ToList())
            {
                this.imprintTolerance = imprintTolerance;
                this.evals = evals;
                var vertex = evals.OfType<IEdgePoint>().FirstOrDefault();
                // With no edge point among the evaluations, Location is left unset.
                if (vertex != null)
                {
                    Location = vertex.Point;
                }
            }

            public ICollection<IEvaluation> Evals
            {
                get { return evals; }
            }
            public Point3D Location { get; }

            public double Tol
            {
                get { return imprintTolerance; }
            }

            public bool IsFixed { get; set; }

            public bool IsExcluded { get; set; }

            public bool Selected { get; set; }

            public bool IsInformational
            {
                get { return false; }
            }
        }

        /// <summary>
        /// Holds the evaluations and a name for an area to be force-shared, without geometry of its
        /// own.
        /// </summary>
        private class ForceShareProblemArea : ProblemArea, IForceShareNSProblemArea
        {
            private readonly double imprintTolerance;

            private readonly ICollection<IEvaluation> evals;

            internal ForceShareProblemArea(ICollection<IEvaluation> evals, string name)
                : base(DocObjectGeneral.Wrap(evals).Cast<IDocObject>().ToList())
            {
                this.evals = evals;
                Name = name;
            }

            public ICollection<IEvaluation> Evals
            {
                get { return evals; }
            }

            public string Name { get; }

            public double Tol
            {
                get { return imprintTolerance; }
            }

            public bool IsFixed { get; set; }

            public bool IsExcluded { get; set; }

            public bool Selected { get; set; }

            public bool IsInformational
            {
                get { return false; }
            }
        }

        /// <summary>
        /// Handed to ShareTopologyHelper so that the areas it creates are this command's nested
        /// types. The overload that takes a face rendering ignores it and builds the same face area
        /// as the plain overload.
        /// </summary>
        internal class UnshareProblemAreaFactory : IUSProblemAreaFactory
        {
            public ISharedFaceProblemArea CreateSharedFaceProblemArea(ICollection<IEvaluation> evals, double imprintTolerance)
            {
                return new SharedFaceProblemArea(evals, imprintTolerance);
            }

            public ISharedFaceProblemArea CreateSharedFaceProblemArea(ICollection<IEvaluation> evals, IFaceRendering faceRendering, double imprintTolerance)
            {
                return new SharedFaceProblemArea(evals, imprintTolerance);
            }

            public ISharedEdgeProblemArea CreateSharedEdgeProblemArea(ICollection<IEvaluation> evals, double imprintTolerance)
            {
                return new SharedEdgeProblemArea(evals, imprintTolerance);
            }

            public ISharedVertexProblemArea CreateSharedVertexProblemArea(ICollection<IEvaluation> evals, double imprintTolerance)
            {
                return new SharedVertexProblemArea(evals, imprintTolerance);
            }

            public IForceShareNSProblemArea CreateForceShareProblemArea(ICollection<IEvaluation> evals, string name)
            {
                return new ForceShareProblemArea(evals, name);
            }
        }
    }
}
