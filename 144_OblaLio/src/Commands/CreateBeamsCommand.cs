using System.Collections.Generic;
using System.Linq;
using OblaLio.Drawing;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Creates beams along paths, with the cross section of a beam profile part.
    /// </summary>
    public class CreateBeamsCommand : ICommand
    {
        /// <summary>The name of a command that orients one beam's profile.</summary>
        public const string OrientBeamProfileCommandName = "Orient Beam Profile";

        /// <summary>The name of a command that orients the profiles of several beams.</summary>
        public const string OrientBeamProfilesCommandName = "Orient Beam Profiles";

        private readonly IRootContext context;
        private readonly IPart profilePart;
        private readonly ICollection<IDerivedTrimmedCurveGeometry> paths;
        private readonly ICollection<IBeam> beams;
        private readonly List<SelectionPoint> selectionPoints;

        /// <summary>
        /// Creates a beam along each path with the section of the profile part; beams are
        /// beams already made for the same pick, kept with the new ones in the results.
        /// </summary>
        public CreateBeamsCommand(IRootContext context, IPart profilePart, ICollection<IDerivedTrimmedCurveGeometry> paths, ICollection<IBeam> beams)
        {
            Argument.IsNotNull("context", context);
            this.context = context;
            this.profilePart = profilePart;
            this.paths = paths ?? new List<IDerivedTrimmedCurveGeometry>();
            this.beams = beams ?? new List<IBeam>();
        }

        private CreateBeamsCommand(IRootContext context, IPart profilePart, ICollection<IDerivedTrimmedCurveGeometry> paths, List<SelectionPoint> selectionPoints)
            : this(context, profilePart, paths, (ICollection<IBeam>)null)
        {
            this.selectionPoints = selectionPoints;
        }

        /// <summary>
        /// The command for the segments (edges, curves) the selection points name, with the
        /// section of the profile part; null when none of them is a segment.
        /// </summary>
        public static CreateBeamsCommand Create(IRootContext context, ICollection<SelectionPoint> selectionPoints, IPart profilePart)
        {
            if (context == null || selectionPoints == null || profilePart == null)
                return null;
            var paths = new List<IDerivedTrimmedCurveGeometry>();
            foreach (SelectionPoint point in selectionPoints)
            {
                CurveOfSegment curveOfSegment;
                IDerivedPointGeometry pointGeometry;
                IDrawingView drawingView;
                if (BeamHelper.TryGetPointGeometryOrCurveOfSegmentFromEvaluation(point.Target, out curveOfSegment, out pointGeometry, out drawingView) && curveOfSegment != null)
                    paths.Add(curveOfSegment);
            }
            if (paths.Count == 0)
                return null;
            return new CreateBeamsCommand(context, profilePart, paths, selectionPoints.ToList());
        }

        /// <summary>
        /// The arguments a selection gives the command: the segments (edges, curves) selected, as
        /// paths for new beams, and the beams selected. True when there is a segment to make a
        /// beam along.
        /// </summary>
        public static bool TryGetArguments(IEnumerable<IEvaluation> selection, out ICollection<IDerivedTrimmedCurveGeometry> curves, out ICollection<IBeam> existingBeams)
        {
            curves = new List<IDerivedTrimmedCurveGeometry>();
            existingBeams = new List<IBeam>();
            if (selection == null)
                return false;
            foreach (IEvaluation evaluation in selection)
            {
                IBeam beam = evaluation as IBeam;
                if (beam != null)
                {
                    if (!beam.IsDeleted && !existingBeams.Contains(beam))
                        existingBeams.Add(beam);
                    continue;
                }
                CurveOfSegment curveOfSegment;
                IDerivedPointGeometry pointGeometry;
                IDrawingView drawingView;
                if (BeamHelper.TryGetPointGeometryOrCurveOfSegmentFromEvaluation(evaluation, out curveOfSegment, out pointGeometry, out drawingView) && curveOfSegment != null)
                    curves.Add(curveOfSegment);
            }
            return curves.Count > 0;
        }

        /// <summary>The beams made (with the beams given), once the command has run.</summary>
        public ICollection<IBeam> CreatedBeams { get; private set; }

        /// <summary>The sketch curves made for the beams, once the command has run.</summary>
        public ICollection<ISketchCurve> CreatedCurves { get; private set; }

        /// <summary>
        /// The record of the command for the script: the picked segments and the profile. Null
        /// for a command made from paths rather than picks.
        /// </summary>
        public IHasExecutableCommand GetExecutableCommand()
        {
            if (selectionPoints == null)
                return null;
            return new CreateBeamCommandInitializer(selectionPoints, profilePart);
        }

        public string Name
        {
            get { return Properties.NameResources.Beams; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var created = new List<IBeam>(beams.Where(beam => !beam.IsDeleted));
            var curves = new List<ISketchCurve>();
            if (paths.Count > 0)
            {
                IDesignContext designContext = context.GetActiveContext<IDesignContext>();
                if (profilePart == null || designContext == null)
                    throw CommandException.Create(Name);
                created.AddRange(CreateBeams(designContext, profilePart, paths, curves));
            }
            CreatedBeams = created;
            CreatedCurves = curves;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>
        /// Finishes a beam made outside the command (as an import makes them) with the section
        /// of the profile part: it takes the beam name and its body is made.
        /// </summary>
        public static void CompleteBeamCreation(IBeam beam, IPart profilePart)
        {
            Beam.CompleteBeamCreationHelper(profilePart, new[] { beam }, Properties.NameResources.Beam, true);
        }

        /// <summary>
        /// Creates a beam along each path in the context's master part, its section from the
        /// profile part. The sketch curves made for the beams (none for paths along existing
        /// segments) are added to curves. Returns the beams created.
        /// </summary>
        public static ICollection<IBeam> CreateBeams(IDesignContext context, IPart profilePart, ICollection<IDerivedTrimmedCurveGeometry> paths, ICollection<ISketchCurve> curves)
        {
            var beams = new List<IBeam>();
            IPart parent = context.MasterPart;
            foreach (IDerivedTrimmedCurveGeometry path in paths)
            {
                IBeam beam = Beam.Create(parent, path);
                if (beam == null)
                    continue;
                beam.SectionSource = profilePart;
                beams.Add(beam);
            }
            return beams;
        }
    }
}
