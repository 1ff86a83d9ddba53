using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fixes a face imprint problem area: the curves where the area's faces meet (in world space)
    /// are imprinted, within the imprint tolerance, on the bodies of the target faces.
    /// </summary>
    public sealed class FixImprintFacesCommand : FixCommand
    {
        private readonly ICollection<INominalFace> targetFaces;
        private readonly ICollection<ITrimmedCurve> curves;
        private readonly double tolerance;

        private FixImprintFacesCommand(IInteractionWindow window, ICollection<INominalFace> targetFaces, ICollection<ITrimmedCurve> curves, double tolerance,
            ICollection<IEvaluation> allFaces)
            : base(window)
        {
            this.targetFaces = (targetFaces ?? new List<INominalFace>()).Where(f => f != null).ToList();
            this.curves = (curves ?? new List<ITrimmedCurve>()).Where(c => c != null).ToList();
            this.tolerance = tolerance;
            AllFaces = allFaces ?? new List<IEvaluation>();
        }

        public static FixImprintFacesCommand Create(IInteractionWindow window, ICollection<INominalFace> targetFaces, ICollection<ITrimmedCurve> curves, double tolerance,
            ICollection<IEvaluation> allFaces)
        {
            return new FixImprintFacesCommand(window, targetFaces, curves, tolerance, allFaces);
        }

        /// <summary>All faces of the problem area.</summary>
        public ICollection<IEvaluation> AllFaces { get; private set; }

        public override string NameSingular
        {
            get { return "Imprint Faces"; }
        }

        public override string NamePlural
        {
            get { return "Imprint Faces"; }
        }

        public override string ProgressMessage
        {
            get { return "Imprinting faces..."; }
        }

        public override void Apply()
        {
            ImprintCurves(targetFaces.Where(f => !f.IsDeleted).Select(f => (IEvaluation)f.Parent), curves, tolerance);
        }

        /// <summary>
        /// Imprints the curves (in world space) on the master bodies of the bodies given, each
        /// placed where it stands.
        /// </summary>
        internal static void ImprintCurves(IEnumerable<IEvaluation> bodies, ICollection<ITrimmedCurve> curves, double tolerance)
        {
            var bodyToCurves = new Dictionary<IBody, IList<Pair<ITrimmedCurve, double>>>();
            var bodyToTransform = new Dictionary<IBody, Matrix>();
            var bodyToTracker = new Dictionary<IBody, ITracker>();
            foreach (INominalBody body in bodies.OfType<INominalBody>())
            {
                INominalBody master = Occurrence.GetMaster(body);
                IBody modelerBody = master.Form.Body;
                if (master.IsDeleted || modelerBody == null || bodyToCurves.ContainsKey(modelerBody))
                    continue;
                bodyToCurves.Add(modelerBody, curves.Select(c => new Pair<ITrimmedCurve, double>(c, tolerance)).ToList());
                bodyToTransform.Add(modelerBody, TransformOcc.GetTransformFromMaster(body));
                bodyToTracker.Add(modelerBody, new BodyTracker(master));
            }
            if (bodyToCurves.Count == 0 || curves.Count == 0)
                return;
            using (var progress = new ProgressTrackerTask(1, false))
                DefaultModeler.Modeler.ImprintCurvesOnBody(bodyToCurves, bodyToTransform, bodyToTracker, progress, tolerance, false);
        }
    }
}
