using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Revolves faces along a helix about an axis (the pull tool's helix option): each face is swept
    /// along the helix its mid point takes (see GetTrajectory) and the sweep is combined with the
    /// bodies as the extrude type says (an unforced type adds when the handle's direction leaves the
    /// face's body and cuts when it goes into it). The split edges bound the faces swept; the
    /// passengers stay where they are.
    /// </summary>
    public class RevolveHelixFacesCommand : ICommand
    {
        private readonly IRootContext context;
        private readonly ICollection<INominalFace> faces;
        private readonly ICollection<INominalEdge> splitEdges;
        private readonly ICollection<IEvaluation> passengers;
        private readonly ILine axis;
        private readonly Direction direction;
        private readonly double height;
        private readonly double pitch;
        private readonly double taperAngle;
        private readonly bool rightHanded;
        private readonly bool bothSides;
        private readonly ExtrudeType extrudeType;
        private readonly GeometryCommandOptions options;
        private readonly PullResults pullResults;
        private bool aborted;

        /// <summary>direction: the way the helix handle was dragged at the faces.</summary>
        public RevolveHelixFacesCommand(IRootContext context, ICollection<INominalFace> faces, ICollection<INominalEdge> splitEdges, ICollection<IEvaluation> passengers,
            ILine axis, Direction direction, double height, double pitch, double taperAngle, bool rightHanded, bool bothSides, ExtrudeType extrudeType,
            GeometryCommandOptions options, PullResults pullResults)
        {
            Argument.IsNotNull("faces", faces);
            Argument.IsNotNull("axis", axis);
            this.context = context;
            this.faces = faces.ToList();
            this.splitEdges = splitEdges == null ? new List<INominalEdge>() : splitEdges.ToList();
            this.passengers = passengers == null ? new List<IEvaluation>() : passengers.ToList();
            this.axis = axis;
            this.direction = direction;
            this.height = height;
            this.pitch = pitch;
            this.taperAngle = taperAngle;
            this.rightHanded = rightHanded;
            this.bothSides = bothSides;
            this.extrudeType = extrudeType;
            this.options = options;
            this.pullResults = pullResults ?? new PullResults();
        }

        /// <summary>The passengers picked with the faces.</summary>
        public ICollection<IEvaluation> Passengers
        {
            get { return passengers; }
        }

        /// <summary>The bodies and faces the sweep made or changed, once it has run.</summary>
        public PullResults Results
        {
            get { return pullResults; }
        }

        public string Name
        {
            get { return "Revolve Helix Faces"; }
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
            ICollection<INominalFace> masterNomFaces = Occurrence.GetMasters<INominalFace>(NominalHelper.GetAliveObjects<INominalFace>(faces));
            ICollection<INominalEdge> masterNomEdges = Occurrence.GetMasters<INominalEdge>(NominalHelper.GetAliveObjects<INominalEdge>(splitEdges));
            if (CollectionHelper.IsEmpty(masterNomFaces))
                throw CommandException.Create(Name);

            IDesignContext designContext = context.GetActiveContext<IDesignContext>();
            IModel model = DefaultModeler.Modeler.CreateModel();
            bool sweptSomething = false;
            foreach (ExtrudeInfo extrudeInfo in PullHelper.BodiesToSweep(designContext, masterNomFaces, masterNomEdges, null, extrudeType, pullResults, true))
            {
                IFace face = CollectionHelper.GetFirstMember(extrudeInfo.Body.Faces);
                ITrimmedCurve trajectory = GetTrajectory(FaceGeometry.MidPoint(face), axis, height, pitch, taperAngle, rightHanded, bothSides);
                if (trajectory == null)
                    continue;

                ExtrudeType op = extrudeType;
                if (!PullHelper.IsForceExtrude(op) && op != ExtrudeType.ForceNewSurface && extrudeInfo.SourceBody.Type == DesignBodyType.Solid)
                    op = PullHelper.IsExtrude(FaceGeometry.Normal(face), direction) ? ExtrudeType.Add : ExtrudeType.Cut;
                pullResults.ExtrudeType = op;

                extrudeInfo.Extrusion = model.ExtrudeSketch(CollectionHelper.Create(trajectory), extrudeInfo.Body, extrudeInfo.Tracker, true, 1e-8, true, null);
                extrudeInfo.Height = height;
                extrudeInfo.RetireBody();
                if (extrudeInfo.Extrusion == null || extrudeInfo.Extrusion.IsDeleted)
                    continue;

                IPart sourcePart = extrudeInfo.SourceFace.GetParent<IPart>();
                if (PullHelper.ProcessExtrudeResults(designContext, sourcePart, extrudeInfo, op, face, null, null, pullResults, false, true, false, false, true))
                    sweptSomething = true;
            }
            if (!sweptSomething)
                throw CommandException.Create(Name);

            if (options != null && options.Select && context is IHasSelection)
            {
                var selection = pullResults.NominalFaces.Where(f => !f.IsDeleted).Cast<IEvaluation>().ToList();
                if (selection.Count > 0)
                    ((IHasSelection)context).Selection = selection;
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The helix a point sweeps along: it starts at the point, turns about the axis at the
        /// point's distance from it, rises the given height along the axis direction (both ways
        /// when symmetric) and advances one pitch a turn; the taper angle narrows or widens it.
        /// Null when the point lies on the axis, the height or pitch is zero, or the modeler gives
        /// no helix.
        /// </summary>
        public static ITrimmedCurve GetTrajectory(Point3D startPoint, ILine axis, double height, double pitch, double taperAngle,
                                                  bool rightHanded, bool symmetric)
        {
            if (axis == null || Accuracy.LengthIsZero(height) || Accuracy.LengthIsZero(pitch))
                return null;
            Point3D foot = Geometry.Line.ProjectPoint(axis.Origin, axis.Direction, startPoint);
            double radius = Point3D.GetDistanceOfTwoPoints(foot, startPoint);
            if (Accuracy.LengthIsZero(radius))
                return null;
            Point3D axisStart = symmetric ? foot - axis.Direction * height : foot;
            Point3D axisEnd = foot + axis.Direction * height;
            IHelix helix = HelixCurve.Create(axisStart, axisEnd, startPoint, radius, pitch, taperAngle, rightHanded);
            if (helix == null)
                return null;
            return Geometry.TrimmedCurve.Create(helix, helix.GetInterval());
        }
    }
}
