using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a RevolveFacesCommand in the active window: the faces (with, when given,
    /// one flag a face, true where the face lies on the axis), split edges and passengers, the axis
    /// line, angle, extrude type, geometry options, symmetric and copy; for the script, the faces
    /// and the axis as picked (facePoints and axisPoints, null when not given).
    /// </summary>
    public class RevolveFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly IRootContext context;

        public ICollection<IEvaluation> nomFaces;
        public IList<bool> flags;
        public ICollection<IEvaluation> splitEdges;
        public ICollection<IEvaluation> passengers;
        public ILine revolveLine;
        public double angle;
        public ExtrudeType op;
        public bool revolveSymmetric;
        public bool copyFaces;
        public PullResults results;

        public RevolveFacesCommandInitializer(IInteractionWindow window, IRootContext context, ICollection<IEvaluation> faces, ICollection<IEvaluation> edges,
            ICollection<IEvaluation> passengers, ILine axis, double angle, ExtrudeType extrudeType, GeometryCommandOptions options, bool symmetric, bool copy,
            PullResults results, ICollection<SelectionPoint> facePoints, ICollection<SelectionPoint> axisPoints, ICommandInfo info = null, bool trackEvals = true)
            : this(window, context, faces, null, edges, passengers, axis, angle, extrudeType, options, symmetric, copy, results, facePoints, axisPoints, info, trackEvals)
        {
        }

        public RevolveFacesCommandInitializer(IInteractionWindow window, IRootContext context, ICollection<IEvaluation> faces, IList<bool> flags,
            ICollection<IEvaluation> edges, ICollection<IEvaluation> passengers, ILine axis, double angle, ExtrudeType extrudeType, GeometryCommandOptions options,
            bool symmetric, bool copy, PullResults results, ICollection<SelectionPoint> facePoints, ICollection<SelectionPoint> axisPoints,
            ICommandInfo info = null, bool trackEvals = true)
            : base(trackEvals, info)
        {
            Argument.IsNotNull("faces", faces);
            Argument.IsNotNull("axis", axis);
            this.window = window;
            this.context = context;
            nomFaces = faces.ToList();
            this.flags = flags;
            splitEdges = edges == null ? new List<IEvaluation>() : edges.ToList();
            this.passengers = passengers == null ? new List<IEvaluation>() : passengers.ToList();
            revolveLine = axis;
            this.angle = angle;
            op = extrudeType;
            CommandOptions = options;
            revolveSymmetric = symmetric;
            copyFaces = copy;
            this.results = results;
            FacePoints = facePoints;
            AxisSelection = axisPoints == null ? new List<IEvaluation>() : axisPoints.Select(p => p.Target).Where(e => e != null).ToList();
            Name = "Revolve Faces";

            if (Session.Current.ScriptingContext != null)
            {
                var generator = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger;
                List<ISelectionPoint> picked = facePoints != null
                    ? facePoints.Cast<ISelectionPoint>().ToList()
                    : nomFaces.Concat(splitEdges).Concat(this.passengers).Select(e => (ISelectionPoint)new SelectionPoint(e)).ToList();
                FaceSelectionObject = generator.GenerateSelection(picked, null, false);
                if (axisPoints != null)
                    AxisSelectionObject = generator.GenerateSelection(axisPoints.Cast<ISelectionPoint>().ToList(), null, false);
            }
        }

        public GeometryCommandOptions CommandOptions { get; private set; }

        /// <summary>The faces as picked, or null.</summary>
        public ICollection<SelectionPoint> FacePoints { get; private set; }

        /// <summary>What the axis was picked from (empty when the axis was given as a line).</summary>
        public ICollection<IEvaluation> AxisSelection { get; private set; }

        /// <summary>The faces, edges and passengers, for the script.</summary>
        public IScriptSelectionObject FaceSelectionObject { get; private set; }

        /// <summary>What the axis was picked from, for the script; null when not picked.</summary>
        public IScriptSelectionObject AxisSelectionObject { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow ?? window;
            IRootContext rootContext = activeWindow != null ? activeWindow.RootContext : context;
            return new RevolveFacesCommand(rootContext, nomFaces.OfType<INominalFace>().ToList(), flags, splitEdges.OfType<INominalEdge>().ToList(),
                passengers, revolveLine, angle, op, CommandOptions, revolveSymmetric, copyFaces, results, FacePoints,
                AxisSelection.Select(e => new SelectionPoint(e)).ToList());
        }
    }
}
