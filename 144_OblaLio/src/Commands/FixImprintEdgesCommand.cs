using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fixes an edge imprint problem area: the points (in world space) are imprinted on the target
    /// edges, and the curves where the area's edges meet the face are imprinted on the face's
    /// body, within the imprint tolerance.
    /// </summary>
    public sealed class FixImprintEdgesCommand : FixCommand
    {
        private readonly ICollection<INominalEdge> targetEdges;
        private readonly INominalFace face;
        private readonly ICollection<Point3D> points;
        private readonly ICollection<ITrimmedCurve> curves;
        private readonly double tolerance;

        private FixImprintEdgesCommand(IInteractionWindow window, ICollection<INominalEdge> targetEdges, INominalFace face, ICollection<Point3D> points,
            ICollection<ITrimmedCurve> curves, double tolerance, ICollection<IEvaluation> allEvaluations)
            : base(window)
        {
            this.targetEdges = (targetEdges ?? new List<INominalEdge>()).Where(e => e != null).ToList();
            this.face = face;
            this.points = points ?? new List<Point3D>();
            this.curves = (curves ?? new List<ITrimmedCurve>()).Where(c => c != null).ToList();
            this.tolerance = tolerance;
            AllEvaluations = allEvaluations ?? new List<IEvaluation>();
        }

        public static FixImprintEdgesCommand Create(IInteractionWindow window, ICollection<INominalEdge> targetEdges, INominalFace face, ICollection<Point3D> points,
            ICollection<ITrimmedCurve> curves, double tolerance, ICollection<IEvaluation> allEvaluations)
        {
            return new FixImprintEdgesCommand(window, targetEdges, face, points, curves, tolerance, allEvaluations);
        }

        /// <summary>All objects of the problem area.</summary>
        public ICollection<IEvaluation> AllEvaluations { get; private set; }

        public override string NameSingular
        {
            get { return "Imprint Edges"; }
        }

        public override string NamePlural
        {
            get { return "Imprint Edges"; }
        }

        public override string ProgressMessage
        {
            get { return "Imprinting edges..."; }
        }

        public override void Apply()
        {
            foreach (INominalEdge edge in targetEdges)
            {
                if (edge.IsDeleted)
                    continue;
                INominalEdge master = edge.GetMaster();
                if (master.ModelerEdge == null)
                    continue;
                Matrix toMaster = TransformOcc.GetTransformFromMaster(edge).Inverse;
                var edgePoints = new Dictionary<IEdge, IList<Point3D>>
                {
                    { master.ModelerEdge, points.Select(p => toMaster * p).ToList() }
                };
                DefaultModeler.Modeler.ImprintPointsOnBodyEdges(edgePoints, new BodyTracker(master.Parent), tolerance);
            }

            if (face != null && !face.IsDeleted)
                FixImprintFacesCommand.ImprintCurves(new List<IEvaluation> { face.Parent }, curves, tolerance);
        }
    }
}
