using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Sweeps profile curves along edges of a folded sheet metal part for a distance: the swept
    /// sheet is thickened by the part's sheet thickness and merged into the design as the extrude
    /// type says, as a wall of the sheet metal part. The geometry options are kept for the
    /// commands the pull tool makes from this one.
    /// </summary>
    public sealed class SweepSheetMetalEdgesCommand : DesignContextCommand, ICommand
    {
        private readonly ICollection<INominalEdge> sweepEdges;
        private readonly ICollection<ISegment> profiles;
        private readonly double distance;
        private readonly ExtrudeType extrudeType;
        private readonly bool sweepNormalTrajectory;
        private readonly GeometryCommandOptions options;
        private readonly PullResults pullResults;

        public SweepSheetMetalEdgesCommand(IRootContext context, ICollection<INominalEdge> sweepEdges, ICollection<ISegment> profiles, double distance,
            ExtrudeType extrudeType, bool sweepNormalTrajectory, GeometryCommandOptions options, PullResults pullResults)
            : base(context)
        {
            Argument.IsNotNull("sweepEdges", sweepEdges);
            Argument.IsNotNull("profiles", profiles);
            this.sweepEdges = sweepEdges;
            this.profiles = profiles;
            this.distance = distance;
            this.extrudeType = extrudeType;
            this.sweepNormalTrajectory = sweepNormalTrajectory;
            this.options = options;
            this.pullResults = pullResults ?? new PullResults();
        }

        /// <summary>The geometry options the pull tool gave.</summary>
        public GeometryCommandOptions Options
        {
            get { return options; }
        }

        public string Name
        {
            get { return "Sweep Sheet Metal"; }
        }

        public void Prepare()
        {
            if (sweepEdges.Count == 0 || profiles.Count == 0)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            INominalEdge firstEdge = sweepEdges.FirstOrDefault(e => !e.IsDeleted);
            ISheetMetalBehavior behavior = firstEdge == null ? null : SheetMetalBehavior.GetBehavior(firstEdge);
            if (behavior == null)
                throw CommandException.Create(Name);

            List<ITrimmedCurve> profile = PullHelper.GetCurvesFromSelection(profiles).ToList();
            List<ITrimmedCurve> paths = sweepEdges.Where(e => !e.IsDeleted)
                .Select(e => (ITrimmedCurve)Occurrence.GetMaster(e).ModelerEdge).ToList();
            var sweepOptions = new SweepOptions { SweepNormalTrajectory = sweepNormalTrajectory };
            ISolidBody swept = SweepFacesCommand.Sweep(profile, paths, distance, sweepOptions, null);
            if (swept == null)
                throw CommandException.Create(Name);
            if (!swept.IsClosedBody && !((IBodyWithFaces)swept).Thicken(behavior.Thickness, false, null, new ModelerStatus(false)))
                throw CommandException.Create(Name);

            pullResults.ExtrudeType = extrudeType;
            foreach (INominalBody nomBody in PullHelper.CreateNominalBodiesFromSheets(DesignContext, new List<ISolidBody> { swept }))
            {
                if (!PullHelper.MergeNomBody(Context, nomBody, extrudeType, null))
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
    }
}
