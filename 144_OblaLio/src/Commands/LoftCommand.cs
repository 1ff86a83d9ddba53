using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes the loft (blend) of a loft set, as the pull tool's blend does: the modeler lofts the
    /// set's sections (with the guides set on it) into a body, which goes in the part of the
    /// sections and is combined with the bodies it meets as the extrude type says. A curve loft
    /// whose sections are all points makes a curve instead: sketch lines through the points in
    /// order. The edges, curves and guides picked are kept for the record.
    /// </summary>
    public sealed class LoftCommand : ICommand
    {
        private readonly IRootContext rootContext;
        private readonly LoftSet loftSet;
        private readonly ICollection<INominalEdge> edges;
        private readonly ICollection<ISketchCurve> curves;
        private readonly ExtrudeType extrudeType;
        private readonly GeometryCommandOptions options;
        private readonly PullResults pullResults;

        /// <summary>The loft of the set, combined as an unforced extrude.</summary>
        public LoftCommand(IRootContext rootContext, LoftSet loftSet)
            : this(rootContext, loftSet, null, null, ExtrudeType.None, null, null)
        {
        }

        /// <summary>
        /// isOkay: whether the set can be lofted (two sections or more). guideObjects are the guides
        /// picked; selfIntersectingGuides, multiCurvesGuides and guideNumsStr what setting them on
        /// the set gave. distance is the drag distance of the pull.
        /// </summary>
        public LoftCommand(IRootContext rootContext, ICollection<INominalEdge> edges, ICollection<ISketchCurve> curves, ICollection<IEvaluation> guideObjects,
            Set<IEvaluation> selfIntersectingGuides, IList<ITrimmedCurve> multiCurvesGuides, string guideNumsStr, double distance, ExtrudeType extrudeType,
            LoftSet loftSet, GeometryCommandOptions options, PullResults pullResults, out bool isOkay)
            : this(rootContext, loftSet, edges, curves, extrudeType, options, pullResults)
        {
            GuideObjects = guideObjects == null ? new List<IEvaluation>() : guideObjects.ToList();
            SelfIntersectingGuides = selfIntersectingGuides;
            MultiCurvesGuides = multiCurvesGuides;
            GuideNumbers = guideNumsStr;
            Distance = distance;
            isOkay = loftSet != null && loftSet.SectionsCount > 1;
        }

        private LoftCommand(IRootContext rootContext, LoftSet loftSet, ICollection<INominalEdge> edges, ICollection<ISketchCurve> curves,
            ExtrudeType extrudeType, GeometryCommandOptions options, PullResults pullResults)
        {
            Argument.IsNotNull("rootContext", rootContext);
            this.rootContext = rootContext;
            this.loftSet = loftSet;
            this.edges = edges == null ? new List<INominalEdge>() : edges.ToList();
            this.curves = curves == null ? new List<ISketchCurve>() : curves.ToList();
            this.extrudeType = extrudeType;
            this.options = options;
            this.pullResults = pullResults ?? new PullResults();
            GuideObjects = new List<IEvaluation>();
        }

        /// <summary>The guides picked.</summary>
        public ICollection<IEvaluation> GuideObjects { get; private set; }

        /// <summary>The guides found to cross themselves.</summary>
        public Set<IEvaluation> SelfIntersectingGuides { get; private set; }

        /// <summary>The guides made of several curves.</summary>
        public IList<ITrimmedCurve> MultiCurvesGuides { get; private set; }

        /// <summary>The numbers of the guides set, as text.</summary>
        public string GuideNumbers { get; private set; }

        /// <summary>The drag distance of the pull.</summary>
        public double Distance { get; private set; }

        /// <summary>The bodies and faces the loft made or changed, once it has run.</summary>
        public PullResults Results
        {
            get { return pullResults; }
        }

        /// <summary>The sketch curves made in place of a body, once the command has run.</summary>
        public ICollection<ISketchCurve> CreatedCurves { get; private set; }

        public string Name
        {
            get { return "Blend"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>
        /// Guides found around the set: the sketch curves of the design's root part that join a
        /// point of the first section to a point of the last (one end on each). Null when there
        /// are none.
        /// </summary>
        public static ICollection<IEvaluation> TrySearchAroundForGuides(IInteractionContext context, LoftSet loftSet)
        {
            if (context == null || loftSet == null || loftSet.SectionsCount < 2)
                return null;
            IDesignContext designContext = context as IDesignContext;
            IPart part = designContext == null ? null : designContext.RootPart;
            if (part == null)
                return null;
            List<Point3D> firstPoints = SectionPoints(loftSet.Sections.First());
            List<Point3D> lastPoints = SectionPoints(loftSet.Sections.Last());
            if (firstPoints.Count == 0 || lastPoints.Count == 0)
                return null;

            var guides = new List<IEvaluation>();
            foreach (ISketchCurve curve in part.GetChildren<ISketchCurve>())
            {
                if (curve == null || curve.IsDeleted)
                    continue;
                ITrimmedCurve trimmed = curve.TrimmedCurve;
                if (trimmed == null)
                    continue;
                bool startFirst = firstPoints.Any(p => p == trimmed.StartPoint), endLast = lastPoints.Any(p => p == trimmed.EndPoint);
                bool startLast = lastPoints.Any(p => p == trimmed.StartPoint), endFirst = firstPoints.Any(p => p == trimmed.EndPoint);
                if ((startFirst && endLast) || (startLast && endFirst))
                    guides.Add(curve);
            }
            return guides.Count == 0 ? null : guides;
        }

        /// <summary>
        /// Whether the loft is a curve: a curve loft whose sections are all points. curvePoints are
        /// the points in order; without preview the sketch lines through them are made.
        /// </summary>
        public bool BuildCurveInsteadOfBody(IDesignContext context, bool preview, out Point3D[] curvePoints)
        {
            curvePoints = null;
            if (!(loftSet is LoftSetForCurves) || loftSet.SectionsCount < 2 ||
                loftSet.Sections.Any(s => s.Curves != null && s.Curves.Count > 0))
                return false;
            curvePoints = loftSet.Sections.Select(s => s.Point).ToArray();
            if (preview)
                return true;

            var table = new ModifiedCurveTable();
            for (int i = 0; i + 1 < curvePoints.Length; i++)
            {
                if (curvePoints[i] != curvePoints[i + 1])
                    table.Add(null, new LineSegment(curvePoints[i], curvePoints[i + 1]));
            }
            CreatedCurves = SketchCurveModificationCommand.ApplyModification(rootContext, context, Name, SketchCommandType.Other, table);
            return true;
        }

        public void Prepare()
        {
            if (loftSet == null || loftSet.SectionsCount < 2)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            IDesignContext designContext = rootContext.GetActiveContext<IDesignContext>();
            Point3D[] curvePoints;
            if (BuildCurveInsteadOfBody(designContext, false, out curvePoints))
                return;

            IModel model = DefaultModeler.Modeler.CreateModel();
            string message;
            ISolidBody body = model.LoftCurves(loftSet, null, null, out message);
            if (body == null)
                throw CommandException.Create(Name);

            IPart part = GetPart(designContext);
            if (part == null)
                throw CommandException.Create(Name);
            Matrix toMaster = TransformOcc.GetTransformFromMaster(part).Inverse;
            if (!toMaster.IsIdentity)
                body.Transform(toMaster);
            INominalBody nomBody = NominalBody.Create(Occurrence.GetMaster(part), body);
            if (extrudeType != ExtrudeType.ForceIndependent && extrudeType != ExtrudeType.ForceNewSurface)
                PullHelper.MergeNomBody(rootContext, nomBody, extrudeType, null);
            if (!nomBody.IsDeleted)
                pullResults.AddBodies(new List<INominalBody> { nomBody });
            ExtrudeFacesCommand.SelectResults(rootContext, options, pullResults);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>The part of the first edge or curve picked, else the context's current part.</summary>
        private IPart GetPart(IDesignContext designContext)
        {
            INominalEdge edge = edges.FirstOrDefault(e => !e.IsDeleted);
            if (edge != null)
                return edge.GetParent<IPart>();
            ISketchCurve curve = curves.FirstOrDefault(c => !c.IsDeleted);
            if (curve != null)
                return curve.GetParent<IPart>();
            return designContext == null ? null : designContext.CurrentPart ?? designContext.RootPart;
        }

        /// <summary>The points of a section: its point when it is a point section, else its blend points.</summary>
        private static List<Point3D> SectionPoints(IUILoftSection section)
        {
            if (section.Curves == null || section.Curves.Count == 0)
                return new List<Point3D> { section.Point };
            return section.Points == null ? new List<Point3D>() : section.Points.Select(p => p.Point).ToList();
        }
    }
}
