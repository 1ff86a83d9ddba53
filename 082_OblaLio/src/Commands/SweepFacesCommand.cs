using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sweeps a profile (faces, sketch curves and edges) along path curves for a distance, with
    /// guide curves when given, and merges the swept body into the design as the extrude type says.
    /// </summary>
    public sealed class SweepFacesCommand : DesignContextCommand, ICommand
    {
        private readonly ICollection<INominalFace> faces;
        private readonly ICollection<ISketchCurve> sketchCurves;
        private readonly ICollection<IEvaluation> edges;
        private readonly ICollection<ISegment> pathCurves;
        private readonly INominalBody root;
        private readonly double distance;
        private readonly ExtrudeType extrudeType;
        private readonly bool sweepNormalTrajectory;
        private readonly double fitTolerance;
        private readonly PullResults pullResults;
        private readonly ISketchCurve guide;

        /// <summary>
        /// snapSurface, options, isFullPull and firstFace are what the pull tool gives with a sweep;
        /// the sweep itself runs the whole distance along the paths and merges as extrudeType says.
        /// </summary>
        public SweepFacesCommand(IRootContext context, ICollection<INominalFace> faces, ICollection<ISketchCurve> sketchCurves,
            IEnumerable<IEvaluation> edges, IEnumerable<ISegment> pathCurves, double distance, ISurface snapSurface,
            ExtrudeType extrudeType, bool sweepNormalTrajectory, GeometryCommandOptions options, PullResults pullResults,
            bool isFullPull = false, ISketchCurve guide = null, INominalFace firstFace = null)
            : this(context, faces, sketchCurves, edges, pathCurves, distance, snapSurface, extrudeType, sweepNormalTrajectory,
                Accuracy.FitTolerance, options, pullResults, isFullPull, guide, firstFace)
        {
        }

        /// <summary>
        /// As above, with the fit tolerance of the swept surfaces.
        /// </summary>
        public SweepFacesCommand(IRootContext context, ICollection<INominalFace> faces, ICollection<ISketchCurve> sketchCurves,
            IEnumerable<IEvaluation> edges, IEnumerable<ISegment> pathCurves, double distance, ISurface snapSurface,
            ExtrudeType extrudeType, bool sweepNormalTrajectory, double fitTolerance, GeometryCommandOptions options, PullResults pullResults,
            bool isFullPull, ISketchCurve guide, INominalFace firstFace)
            : base(context)
        {
            this.faces = faces;
            this.sketchCurves = sketchCurves;
            this.edges = edges?.ToList();
            this.pathCurves = pathCurves?.ToList();
            this.distance = distance;
            this.extrudeType = extrudeType;
            this.sweepNormalTrajectory = sweepNormalTrajectory;
            this.fitTolerance = fitTolerance;
            this.pullResults = pullResults ?? new PullResults();
            this.guide = guide;
        }

        /// <summary>
        /// Sweeps a whole closed body along the paths, their whole length; the swept body is added
        /// to the design (the body itself lies in it, so the result is the swept volume). A root
        /// that is no design body (a mesh) has no modeler body to sweep: the command fails.
        /// </summary>
        public SweepFacesCommand(IRootContext context, IEvaluation root, IEnumerable<ISegment> pathCurves, GeometryCommandOptions options, PullResults pullResults)
            : this(context, null, null, null, pathCurves, double.PositiveInfinity, null, ExtrudeType.Add, false, Accuracy.FitTolerance, options, pullResults, false, null, null)
        {
            this.root = root as INominalBody;
        }

        public string Name
        {
            get { return "Sweep"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var profile = new List<ITrimmedCurve>();
            if (this.sketchCurves != null)
                profile.AddRange(this.sketchCurves.Select(c => c.TrimmedCurve));
            if (this.edges != null)
                profile.AddRange(this.edges.OfType<INominalEdge>().Select(e => (ITrimmedCurve)Occurrence.GetMaster(e).ModelerEdge));
            if (this.faces != null)
            {
                foreach (INominalFace face in this.faces)
                    profile.AddRange(Occurrence.GetMaster(face).Edges.Select(e => (ITrimmedCurve)e.ModelerEdge));
            }

            var paths = new List<ITrimmedCurve>();
            foreach (ISegment segment in this.pathCurves)
            {
                ITrimmedCurve path;
                if (segment.TryGetTrimmedCurve(out path))
                    paths.Add(path);
            }
            var guides = new List<ITrimmedCurve>();
            if (this.guide != null)
                guides.Add(this.guide.TrimmedCurve);

            var options = new SweepOptions { SweepNormalTrajectory = this.sweepNormalTrajectory, FitTolerance = this.fitTolerance };
            ISolidBody swept = this.root != null
                ? (paths.Count == 0 ? null : DefaultModeler.Modeler.CreateModel().SweepSheet(paths, Occurrence.GetMaster(this.root).Form.Body.Copy(), options, new List<IList<IEdge>>()))
                : Sweep(profile, paths, this.distance, options, guides);
            if (swept == null)
                throw CommandException.Create(Name);

            pullResults.ExtrudeType = this.extrudeType;
            foreach (INominalBody nomBody in PullHelper.CreateNominalBodiesFromSheets(DesignContext, new List<ISolidBody> { swept }))
            {
                if (!PullHelper.MergeNomBody(Context, nomBody, this.extrudeType, null))
                    throw CommandException.Create(Name, nomBody);
                if (!nomBody.IsDeleted)
                    pullResults.AddBody(nomBody);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The profile swept along the paths (in order, end to end) for the depth measured along
        /// them, following the guides, as one body; null when the modeler makes none.
        /// </summary>
        public static ISolidBody Sweep(IList<ITrimmedCurve> profile, List<ITrimmedCurve> paths, double depth, SweepOptions options, List<ITrimmedCurve> guides)
        {
            var trajectory = new List<ITrimmedCurve>();
            double remaining = depth;
            foreach (ITrimmedCurve path in paths)
            {
                if (remaining <= Accuracy.LinearResolution)
                    break;
                double length = path.Length;
                if (length <= remaining)
                {
                    trajectory.Add(path);
                    remaining -= length;
                }
                else
                {
                    trajectory.Add(TrimmedCurve.Retrim(path, path.EvalProportion(remaining / length).Param, false));
                    remaining = 0;
                }
            }
            if (trajectory.Count == 0 || profile.Count == 0)
                return null;

            return DefaultModeler.Modeler.CreateModel().ExtrudeSketch(trajectory, profile, null, options,
                guides != null && guides.Count > 0 ? guides : null);
        }

        /// <summary>
        /// As the overload with options, the flag being the options' Merge.
        /// </summary>
        public static ISolidBody Sweep(ICollection<ITrimmedCurve> profile, List<ITrimmedCurve> paths, double depth, bool merge, List<ITrimmedCurve> guides)
        {
            return Sweep(profile.ToList(), paths, depth, new SweepOptions { Merge = merge }, guides);
        }
    }
}
