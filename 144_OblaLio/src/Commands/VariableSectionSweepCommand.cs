using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sweeps a section (faces and curves) along an origin trajectory, the section's X side
    /// following a second (X) trajectory: with scaling the section is scaled so it keeps meeting
    /// the X trajectory, else the X trajectory only shows the section's orientation. The swept
    /// body is added to the design. Update sets the drag's options; the previews (section rungs
    /// and the normal planes along the origin trajectory) are made there.
    /// </summary>
    public sealed class VariableSectionSweepCommand : DesignContextCommand, ICommand
    {
        /// <summary>The number of places along the origin trajectory the preview shows.</summary>
        private const int previewCount = 10;

        private readonly ICollection<INominalFace> faces;
        private readonly ICollection<ITrimmedCurve> profileCurves;
        private readonly ITrimmedCurve originTrajectory;
        private readonly ITrimmedCurve xTrajectory;
        private bool flipped;
        private bool sweepNormalTrajectory;
        private bool sweepScale;
        private PullResults pullResults;

        /// <summary>xTrajectory may be null (a section swept along the origin trajectory only).</summary>
        public VariableSectionSweepCommand(IRootContext context, ICollection<INominalFace> faces, ICollection<ITrimmedCurve> profileCurves,
            ITrimmedCurve originTrajectory, ITrimmedCurve xTrajectory)
            : base(context)
        {
            Argument.IsNotNull("originTrajectory", originTrajectory);
            this.faces = faces ?? new List<INominalFace>();
            this.profileCurves = profileCurves ?? new List<ITrimmedCurve>();
            this.originTrajectory = originTrajectory;
            this.xTrajectory = xTrajectory;
        }

        /// <summary>The trajectory the section's origin follows.</summary>
        public ITrimmedCurve OriginTrajectory
        {
            get { return originTrajectory; }
        }

        /// <summary>The trajectory the section's X side follows; null when there is none.</summary>
        public ITrimmedCurve Xtrajectory
        {
            get { return xTrajectory; }
        }

        /// <summary>The section rungs of the preview: origin trajectory to X trajectory, at places along the sweep.</summary>
        public IList<Point3D[]> PreviewSections { get; private set; }

        /// <summary>The normals of the origin trajectory at the same places (short lines along its tangent).</summary>
        public IList<Point3D[]> NormalPlanePoints { get; private set; }

        /// <summary>Whether the last update was a full pull (the whole trajectory at once).</summary>
        public bool FullPull { get; private set; }

        /// <summary>
        /// Sets the drag's options: flipped runs the sweep from the other end of the origin
        /// trajectory; sweepNormalTrajectory keeps the section normal to the trajectory;
        /// sweepScale scales the section to follow the X trajectory. pullResults (may be null)
        /// receives the swept body.
        /// </summary>
        public void Update(IRootContext context, bool flipped, bool sweepNormalTrajectory, bool sweepScale, bool fullPull, PullResults pullResults)
        {
            this.flipped = flipped;
            this.sweepNormalTrajectory = sweepNormalTrajectory;
            this.sweepScale = sweepScale;
            this.pullResults = pullResults;
            FullPull = fullPull;

            var sections = new List<Point3D[]>();
            var normals = new List<Point3D[]>();
            ITrimmedCurve path = Path;
            double tick = path.Length * 0.05;
            for (int i = 0; i <= previewCount; i++)
            {
                var eval = path.EvalProportion((double)i / previewCount);
                normals.Add(new[] { eval.Point, eval.Point + tick * eval.Tangent });
                if (xTrajectory != null)
                    sections.Add(new[] { eval.Point, xTrajectory.ProjectPoint(eval.Point).Point });
            }
            PreviewSections = sections;
            NormalPlanePoints = normals;
        }

        private ITrimmedCurve Path
        {
            get { return flipped ? TrimmedCurve.ReverseTrimmedCurve(originTrajectory) : originTrajectory; }
        }

        public string Name
        {
            get { return "Variable Section Sweep"; }
        }

        public void Prepare()
        {
            if (faces.Count == 0 && profileCurves.Count == 0)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            var profile = new List<ITrimmedCurve>(profileCurves);
            foreach (INominalFace face in faces.Where(f => !f.IsDeleted))
                profile.AddRange(Occurrence.GetMaster(face).Edges.Select(e => (ITrimmedCurve)e.ModelerEdge));

            ITrimmedCurve path = Path;
            var guides = new List<ITrimmedCurve>();
            if (sweepScale && xTrajectory != null)
                guides.Add(xTrajectory);
            var options = new SweepOptions { SweepNormalTrajectory = sweepNormalTrajectory };
            ISolidBody swept = SweepFacesCommand.Sweep(profile, new List<ITrimmedCurve> { path }, path.Length, options, guides);
            if (swept == null)
                throw CommandException.Create(Name);

            PullResults results = pullResults ?? new PullResults();
            results.ExtrudeType = ExtrudeType.Add;
            foreach (INominalBody nomBody in PullHelper.CreateNominalBodiesFromSheets(DesignContext, new List<ISolidBody> { swept }))
            {
                if (!PullHelper.MergeNomBody(Context, nomBody, ExtrudeType.Add, null))
                    throw CommandException.Create(Name, nomBody);
                if (!nomBody.IsDeleted)
                    results.AddBody(nomBody);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
