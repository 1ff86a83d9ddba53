using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Revolves faces about an axis by an angle, as the pull tool's revolve does: the faces are swept
    /// along the circle each point of them takes about the axis (both ways when symmetric) and the
    /// sweep is combined with the bodies as the extrude type says (an unforced type adds when the
    /// sweep leaves the face's body and cuts when it goes into it); a copy keeps the sweeps as new
    /// bodies. A face flagged true lies on the axis, which splits it. The split edges bound the faces
    /// swept; the passengers turn with the revolve.
    /// </summary>
    public class RevolveFacesCommand : ICommand
    {
        private readonly IRootContext context;
        private readonly ICollection<INominalFace> faces;
        private readonly IList<bool> flags;
        private readonly ICollection<INominalEdge> splitEdges;
        private readonly ICollection<IEvaluation> passengers;
        private readonly ILine axis;
        private readonly double angle;
        private readonly ExtrudeType extrudeType;
        private readonly GeometryCommandOptions options;
        private readonly bool symmetric;
        private readonly bool copyFaces;
        private readonly PullResults pullResults;
        private bool aborted;

        public RevolveFacesCommand(IRootContext context, ICollection<INominalFace> faces, ICollection<INominalEdge> splitEdges, ICollection<IEvaluation> passengers,
            ILine axis, double angle, ExtrudeType extrudeType, GeometryCommandOptions options, bool symmetric, bool copyFaces, PullResults pullResults)
            : this(context, faces, null, splitEdges, passengers, axis, angle, extrudeType, options, symmetric, copyFaces, pullResults, null, null)
        {
        }

        /// <summary>
        /// flags: one a face, true where the face lies on the axis. facePoints and axisPoints are
        /// the faces and the axis as picked (the axis points null when the axis was not picked).
        /// </summary>
        public RevolveFacesCommand(IRootContext context, ICollection<INominalFace> faces, IList<bool> flags, ICollection<INominalEdge> splitEdges,
            ICollection<IEvaluation> passengers, ILine axis, double angle, ExtrudeType extrudeType, GeometryCommandOptions options, bool symmetric,
            bool copyFaces, PullResults pullResults, ICollection<SelectionPoint> facePoints, ICollection<SelectionPoint> axisPoints)
        {
            Argument.IsNotNull("faces", faces);
            Argument.IsNotNull("axis", axis);
            this.context = context;
            this.faces = faces.ToList();
            this.flags = flags;
            this.splitEdges = splitEdges == null ? new List<INominalEdge>() : splitEdges.ToList();
            this.passengers = passengers == null ? new List<IEvaluation>() : passengers.ToList();
            this.axis = axis;
            this.angle = angle;
            this.extrudeType = extrudeType;
            this.options = options;
            this.symmetric = symmetric;
            this.copyFaces = copyFaces;
            this.pullResults = pullResults ?? new PullResults();
            FacePoints = facePoints;
            AxisPoints = axisPoints;
        }

        /// <summary>The faces as picked, or null.</summary>
        public ICollection<SelectionPoint> FacePoints { get; private set; }

        /// <summary>The axis as picked, or null.</summary>
        public ICollection<SelectionPoint> AxisPoints { get; private set; }

        /// <summary>The bodies and faces the revolve made or changed, once it has run.</summary>
        public PullResults Results
        {
            get { return pullResults; }
        }

        /// <summary>The bodies the revolve made or changed, once it has run.</summary>
        public ICollection<INominalBody> CreatedBodies
        {
            get { return pullResults.NominalBodies.ToList(); }
        }

        public string Name
        {
            get { return "Revolve Faces"; }
        }

        public bool IsAborted
        {
            get { return aborted; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (Accuracy.AngleIsZero(angle))
                return;
            IDesignContext designContext = context.GetActiveContext<IDesignContext>();
            bool onAxis = flags != null && flags.Any(f => f);
            if (!Revolve(designContext, faces, splitEdges, axis, angle, extrudeType, copyFaces, symmetric, onAxis, pullResults))
                throw CommandException.Create(Name);

            List<IEvaluation> alive = passengers.Where(p => p != null && !p.IsDeleted).ToList();
            if (alive.Count > 0)
                PullHelper.UpdatePassengersPosition(alive, Matrix.CreateRotationAboutAxis(axis, angle));

            ExtrudeFacesCommand.SelectResults(context, options, pullResults);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Sweeps the faces about the axis by the angle (both ways when symmetric) and combines each
        /// sweep as the extrude type says. onAxis: some faces lie on the axis, which then splits
        /// them. False when nothing was swept.
        /// </summary>
        internal static bool Revolve(IDesignContext context, ICollection<INominalFace> nomFaces, ICollection<INominalEdge> nomSplitEdges, ILine axis,
            double angle, ExtrudeType extrudeType, bool copyFaces, bool symmetric, bool onAxis, PullResults results)
        {
            ICollection<INominalFace> masterNomFaces = Occurrence.GetMasters<INominalFace>(NominalHelper.GetAliveObjects<INominalFace>(nomFaces));
            ICollection<INominalEdge> masterNomEdges = Occurrence.GetMasters<INominalEdge>(NominalHelper.GetAliveObjects<INominalEdge>(nomSplitEdges));
            if (CollectionHelper.IsEmpty(masterNomFaces))
                return false;

            IModel model = DefaultModeler.Modeler.CreateModel();
            IList<ExtrudeInfo> bodiesToSweep = PullHelper.BodiesToSweep(context, masterNomFaces, masterNomEdges, onAxis ? axis : null, extrudeType, results, true);

            bool sweptSomething = false;
            foreach (ExtrudeInfo extrudeInfo in bodiesToSweep)
            {
                IFace face = CollectionHelper.GetFirstMember(extrudeInfo.Body.Faces);
                Point3D point = FaceGeometry.MidPoint(face);
                ITrimmedCurve trajectory = PullHelper.GetCircularTrajectory(point, axis, angle, symmetric);
                if (trajectory == null)
                    continue;

                ExtrudeType op = extrudeType;
                if (!PullHelper.IsForceExtrude(op) && op != ExtrudeType.ForceNewSurface && extrudeInfo.SourceBody.Type == DesignBodyType.Solid)
                {
                    // The way the point starts to move about the axis.
                    Point3D foot = Geometry.Line.ProjectPoint(axis.Origin, axis.Direction, point);
                    Vector tangent = Vector.Cross(axis.Direction, point - foot);
                    if (angle < 0)
                        tangent = -tangent;
                    op = Vector.Dot(tangent, FaceGeometry.Normal(face)) >= 0 ? ExtrudeType.Add : ExtrudeType.Cut;
                }
                results.ExtrudeType = op;

                extrudeInfo.Extrusion = model.ExtrudeSketch(CollectionHelper.Create(trajectory), extrudeInfo.Body, extrudeInfo.Tracker, true, 1e-8, true, null);
                extrudeInfo.Height = angle;
                extrudeInfo.RetireBody();
                if (extrudeInfo.Extrusion == null || extrudeInfo.Extrusion.IsDeleted)
                    continue;

                IPart sourcePart = extrudeInfo.SourceFace.GetParent<IPart>();
                if (PullHelper.ProcessExtrudeResults(context, sourcePart, extrudeInfo, op, face, null, null, results, false, true, false, copyFaces, true))
                    sweptSomething = true;
            }
            return sweptSomething;
        }
    }
}
