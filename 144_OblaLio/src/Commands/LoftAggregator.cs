using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Gathers what a loft (blend) is made from: the selected faces, edges and curves become the
    /// sections of a LoftUnit (in the order picked), the secondary selection its guides (or its
    /// centerline), shaped as the options handler says. The pull and loft tools keep one while
    /// lofting (preview, adjust, complete); a script makes one and hands it to the loft command.
    /// </summary>
    public class LoftAggregator : IDisposable
    {
        private readonly IInteractionWindow window;
        private readonly GeometryCommandOptions commandOptions;
        private readonly IDesignContext context;
        private readonly ICollection<IEvaluation> selection;
        private readonly ICollection<IEvaluation> secondary;
        private readonly ILoftOptionsHandler optionsHandler;
        private LoftUnit loftUnit;
        private string lastMessage = string.Empty;
        private int completedUndoStep = -1;
        private bool disposed;

        /// <summary>
        /// A loft of the context's selection, guided by its secondary selection (the tools).
        /// </summary>
        public LoftAggregator(IInteractionWindow window, GeometryCommandOptions commandOptions, IDesignContext context, ILoftOptionsHandler optionsHandler)
            : this(window, commandOptions, context.Selection.ToList(), context.SecondarySelection.ToList(), optionsHandler)
        {
            this.context = context;
        }

        /// <summary>
        /// A loft of the blend objects, guided by the guide objects (the scripts; a centerline
        /// loft takes its centerline from the guides).
        /// </summary>
        public LoftAggregator(IInteractionWindow window, GeometryCommandOptions commandOptions, ICollection<IEvaluation> selection,
            ICollection<IEvaluation> secondary, ILoftOptionsHandler optionsHandler)
        {
            Argument.IsNotNull("optionsHandler", optionsHandler);
            this.window = window;
            this.commandOptions = commandOptions;
            this.selection = selection ?? new List<IEvaluation>();
            this.secondary = secondary ?? new List<IEvaluation>();
            this.optionsHandler = optionsHandler;
        }

        /// <summary>The options the loft is shaped by.</summary>
        public ILoftOptionsHandler OptionsHandler
        {
            get { return optionsHandler; }
        }

        /// <summary>The geometry command options (keep mirror, layout surfaces, select).</summary>
        public GeometryCommandOptions CommandOptions
        {
            get { return commandOptions; }
        }

        /// <summary>The objects lofted between, as picked.</summary>
        public ICollection<IEvaluation> Selection
        {
            get { return selection; }
        }

        /// <summary>The guides (or the centerline), as picked.</summary>
        public ICollection<IEvaluation> Secondary
        {
            get { return secondary; }
        }

        /// <summary>The window the loft is made in.</summary>
        public IInteractionWindow Window
        {
            get { return window; }
        }

        /// <summary>The loft the sections make, or null before SetupSections or when there are none.</summary>
        public LoftUnit LoftUnit
        {
            get { return loftUnit; }
        }

        /// <summary>What the modeler said of the last loft made.</summary>
        public string LastMessage
        {
            get { return lastMessage; }
        }

        public int SectionCount
        {
            get { return loftUnit == null ? 0 : loftUnit.Sections.Count; }
        }

        /// <summary>Every loop of every section, in section order.</summary>
        public IEnumerable<LoftSectionLoop> AllSectionLoops
        {
            get
            {
                if (loftUnit == null)
                    return new List<LoftSectionLoop>();
                return loftUnit.Sections.SelectMany(s => s.Loops).ToList();
            }
        }

        /// <summary>
        /// Whether the loft's last command is still the last undo step (nothing was done or undone
        /// since).
        /// </summary>
        public bool InLastUndo
        {
            get { return completedUndoStep >= 0 && UndoManagerBase.Instance.UndoStepCount == completedUndoStep; }
        }

        /// <summary>
        /// Builds the sections from the selection and the guides from the secondary selection.
        /// inMagnitude and outMagnitude weigh the tangency at the first and last section.
        /// </summary>
        public void SetupSections(double inMagnitude = 1, double outMagnitude = 1)
        {
            var sections = new List<NewLoftSection>();
            var curveLoops = new List<LoftSectionLoop>();
            foreach (IEvaluation eval in selection.Where(e => !e.IsDeleted))
            {
                Matrix matrix = TransformOcc.GetTransformFromMaster(eval);
                IBounded body = Occurrence.GetMaster(eval).GetParentOrSelf<INominalBody>();

                INominalFace nomFace = eval as INominalFace;
                if (nomFace != null)
                {
                    IFace face = ((IDesignFace)Occurrence.GetMaster(nomFace)).ModelerFace;
                    var loops = face.Loops.OrderBy(l => l.IsOuter ? 0 : 1).Select(l => new LoftSectionLoop(body, l, matrix)).ToList();
                    if (loops.Count > 0)
                        sections.Add(new NewLoftSection(loops));
                    continue;
                }

                ITrimmedCurve curve = GetCurve(eval);
                if (curve == null)
                    continue;
                // A curve that continues a chain of the curves before it joins that section.
                LoftSectionLoop chain = curveLoops.FirstOrDefault(l => l.Matrix == matrix && l.AddContinuationCurve(curve));
                if (chain == null)
                    curveLoops.Add(new LoftSectionLoop(body, curve, matrix));
            }
            sections.AddRange(curveLoops.Select(l => new NewLoftSection(new List<LoftSectionLoop> { l })));

            if (sections.Count == 0)
            {
                loftUnit = null;
                return;
            }
            foreach (LoftSectionLoop loop in sections[0].Loops)
                loop.Magnitude = inMagnitude;
            foreach (LoftSectionLoop loop in sections[sections.Count - 1].Loops)
                loop.Magnitude = outMagnitude;

            loftUnit = new LoftUnit(sections);
            var guideCurves = secondary.Where(e => !e.IsDeleted).Select(GetWorldCurve).Where(c => c != null).ToList();
            if (guideCurves.Count == 0)
                return;
            if (optionsHandler.IsCenterLine)
            {
                loftUnit.CheckCenterLine(guideCurves[0]);
                return;
            }
            string message;
            if (!loftUnit.CheckGuideCurves(guideCurves.Select(c => new CompositeCurve(c)).ToList(), out message, optionsHandler.IsPeriodic))
                lastMessage = message;
        }

        /// <summary>The loft options the handler gives.</summary>
        public UILoftOptions GetLoftOptions()
        {
            return new UILoftOptions
            {
                RuledSegments = optionsHandler.IsStraight,
                Periodic = optionsHandler.IsPeriodic,
                LocalGuide = optionsHandler.IsLocalGuide,
                Solid = true,
                RotationalSegments = optionsHandler.IsRotational,
                ClockIt = optionsHandler.IsClockIt,
                MergeWireCoedges = optionsHandler.IsMergeWireCoedge,
                SheetMetalBlend = optionsHandler.IsSheetMetalBlend,
                NormalToCenterlineBlend = optionsHandler.IsCenterLine && optionsHandler.NormalToCenterline,
                CenterLine = optionsHandler.IsCenterLine,
                TightSurfaceTolerance = optionsHandler.IsTightSurfaceTolerance
            };
        }

        /// <summary>
        /// Makes the loft bodies (in world space) with the given options; an empty list when the
        /// sections make none (LastMessage says why).
        /// </summary>
        public IList<ISolidBody> MakeBodies(UILoftOptions options)
        {
            if (loftUnit == null)
                return new List<ISolidBody>();
            string message;
            IList<ISolidBody> bodies = loftUnit.DoLoft(options, new CopyTracker(TrackerOptions.EdgesAndFaces), new CopyTracker(TrackerOptions.EdgesAndFaces), out message);
            lastMessage = message ?? string.Empty;
            return bodies ?? new List<ISolidBody>();
        }

        /// <summary>
        /// Remakes the loft after a change (a point dragged, an option changed): the sections are
        /// set up again when the options change, and the preview bodies are made in the scratch
        /// partition.
        /// </summary>
        public void AdjustShape(LoftHelper.ChangeType changeType)
        {
            if (disposed)
                return;
            if (loftUnit == null || changeType == LoftHelper.ChangeType.Adjust)
                SetupSections();
            using (new SetPartition(Partition.Scratch))
                MakeBodies(GetLoftOptions());
        }

        /// <summary>Starts lofting (sections and preview), or goes on with the loft already started.</summary>
        public void StartOrContinueLofting()
        {
            if (loftUnit == null)
                SetupSections();
            AdjustShape(LoftHelper.ChangeType.Preview);
        }

        /// <summary>
        /// Makes the loft in the model with a loft command; false when it made nothing. The
        /// options handler is told the loft ended.
        /// </summary>
        public bool CompleteLoft()
        {
            if (disposed || loftUnit == null)
                return false;
            IDesignContext designContext = context ?? window.GetActiveContext<IDesignContext>();
            var command = new NewLoftCommand(window, designContext, commandOptions, this, NewLoftCommand.OperationType.Loft, LoftHelper.ChangeType.Commit);
            bool done = Session.Current.ExecuteCommand(command) && command.CreatedBodies != null && command.CreatedBodies.Count > 0;
            if (done)
                completedUndoStep = UndoManagerBase.Instance.UndoStepCount;
            optionsHandler.OnLoftEnd(false);
            return done;
        }

        /// <summary>Whether the object can be a section of the loft (a face, an edge or a curve).</summary>
        public bool IsLoftable(IEvaluation target)
        {
            return target is INominalFace || GetCurve(target) != null;
        }

        /// <summary>
        /// Whether the loft lost what it was made from while lofting (an object picked was deleted,
        /// e.g. by an undo).
        /// </summary>
        public bool RudelyInterrupted()
        {
            return selection.Any(e => e.IsDeleted) || secondary.Any(e => e.IsDeleted);
        }

        public bool HasGuideCurves()
        {
            return loftUnit != null && loftUnit.HasGuideCurves();
        }

        /// <summary>Whether the first section is held tangent to the faces beside it.</summary>
        public bool HasStartWithTangent()
        {
            return loftUnit != null && loftUnit.Sections.Count > 0 && loftUnit.Sections[0].Loops.Any(l => !l.Independent);
        }

        /// <summary>Whether every section lies in a plane.</summary>
        public bool AllPlanarProfiles()
        {
            return AllSectionLoops.All(l => IsPlanar(l.Profile.SelectMany(c => c.GetPolyline())));
        }

        /// <summary>
        /// The part the loft goes in: that of preferred when given, else of the first object
        /// picked that is in a part; null when none is.
        /// </summary>
        public IPart GetParentPart(IEvaluation preferred)
        {
            if (preferred != null)
                return preferred.GetParentOrSelf<IPart>();
            return selection.Where(e => !e.IsDeleted).Select(e => e.GetParentOrSelf<IPart>()).FirstOrDefault(p => p != null);
        }

        /// <summary>The picked edges (as the user sees them) whose modeler edges are given.</summary>
        public IList<INominalEdge> GetNominalEdgeList(IList<IEdge> edges)
        {
            var picked = selection.Concat(secondary).OfType<INominalEdge>().ToList();
            picked.AddRange(selection.OfType<INominalFace>().SelectMany(f => f.Edges));
            return picked.Where(e => !e.IsDeleted && edges.Contains(((IDesignEdge)Occurrence.GetMaster(e)).ModelerEdge)).Distinct().ToList();
        }

        public void Dispose()
        {
            disposed = true;
            loftUnit = null;
        }

        /// <summary>The curve of an edge or a sketch curve, in its master's space; null for anything else.</summary>
        private static ITrimmedCurve GetCurve(IEvaluation eval)
        {
            INominalEdge nomEdge = eval as INominalEdge;
            if (nomEdge != null)
                return ((IDesignEdge)Occurrence.GetMaster(nomEdge)).ModelerEdge;
            ISketchCurve sketchCurve = eval as ISketchCurve;
            if (sketchCurve != null)
                return Occurrence.GetMaster(sketchCurve).TrimmedCurve;
            return null;
        }

        /// <summary>The curve of an edge or a sketch curve, placed where it stands in the world.</summary>
        private static ITrimmedCurve GetWorldCurve(IEvaluation eval)
        {
            ITrimmedCurve curve = GetCurve(eval);
            if (curve == null)
                return null;
            Matrix matrix = TransformOcc.GetTransformFromMaster(eval);
            return matrix.IsIdentity ? curve : TrimmedCurve.Create(curve.CurveCreateTransformedCopy(matrix), curve.Interval);
        }

        private static bool IsPlanar(IEnumerable<Point3D> points)
        {
            List<Point3D> list = points.ToList();
            if (list.Count < 4)
                return true;
            Point3D origin = list[0];
            Vector normal = Vector.Zero;
            for (int i = 1; i < list.Count - 1 && normal.Magnitude <= Accuracy.LengthAccuracy; i++)
                for (int j = i + 1; j < list.Count && normal.Magnitude <= Accuracy.LengthAccuracy; j++)
                    normal = Vector.Cross(list[i] - origin, list[j] - origin);
            if (normal.Magnitude <= Accuracy.LengthAccuracy)
                return true;
            Direction dir = normal.Direction;
            return list.All(p => Math.Abs(Vector.Dot(p - origin, dir)) <= Accuracy.LengthAccuracy);
        }
    }
}
