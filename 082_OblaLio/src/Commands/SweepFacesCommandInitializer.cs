using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a sweep of faces, sketch curves and edges along paths: a given distance
    /// along them, or (without a distance) their whole length.
    /// </summary>
    public class SweepFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;
        private readonly PullResults results;

        public SweepFacesCommandInitializer(IRootContext context, ICollection<IEvaluation> nomFaces, ICollection<IEvaluation> paths, double distance,
            SweepFaceCommandOptions options, PullResults results, ICollection<IEvaluation> sketchProfile, ICollection<IEvaluation> edgeProfile,
            ICommandInfo info = null)
            : this(context, nomFaces, paths, (double?)distance, options, results, sketchProfile, edgeProfile, info)
        {
        }

        /// <summary>Sweeps the whole length of the paths.</summary>
        public SweepFacesCommandInitializer(IRootContext context, ICollection<IEvaluation> nomFaces, ICollection<IEvaluation> paths,
            SweepFaceCommandOptions options, PullResults results, ICollection<IEvaluation> sketchProfile, ICollection<IEvaluation> edgeProfile,
            ICommandInfo info = null)
            : this(context, nomFaces, paths, null, options, results, sketchProfile, edgeProfile, info)
        {
        }

        private SweepFacesCommandInitializer(IRootContext context, ICollection<IEvaluation> nomFaces, ICollection<IEvaluation> paths, double? distance,
            SweepFaceCommandOptions options, PullResults results, ICollection<IEvaluation> sketchProfile, ICollection<IEvaluation> edgeProfile,
            ICommandInfo info)
            : base(true, info)
        {
            Argument.IsNotNull("options", options);
            this.context = context;
            this.results = results ?? new PullResults();
            NomFaces = nomFaces ?? new List<IEvaluation>();
            Paths = paths ?? new List<IEvaluation>();
            Distance = distance;
            SweepCommandOptions = options;
            SketchProfile = sketchProfile ?? new List<IEvaluation>();
            EdgeProfile = edgeProfile ?? new List<IEvaluation>();
        }

        /// <summary>The faces swept.</summary>
        public ICollection<IEvaluation> NomFaces { get; private set; }

        /// <summary>The paths swept along.</summary>
        public ICollection<IEvaluation> Paths { get; private set; }

        /// <summary>How far along the paths; null for their whole length.</summary>
        public double? Distance { get; private set; }

        public SweepFaceCommandOptions SweepCommandOptions { get; private set; }

        /// <summary>The sketch curves swept.</summary>
        public ICollection<IEvaluation> SketchProfile { get; private set; }

        /// <summary>The edges swept.</summary>
        public ICollection<IEvaluation> EdgeProfile { get; private set; }

        public override ICommand GetCommand()
        {
            List<ISketchCurve> pathCurves = Paths.OfType<ISketchCurve>().ToList();
            bool fullPull = !Distance.HasValue;
            double distance = Distance ?? pathCurves.Sum(c => c.TrimmedCurve.Length);
            return new SweepFacesCommand(context, NomFaces.OfType<INominalFace>().ToList(), SketchProfile.OfType<ISketchCurve>().ToList(),
                EdgeProfile.ToList(), pathCurves, distance, null, SweepCommandOptions.ExtrudeType, SweepCommandOptions.SweepNormalTrajectory,
                SweepCommandOptions, results, fullPull);
        }
    }
}
