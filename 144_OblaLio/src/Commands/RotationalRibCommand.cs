using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a rotational rib: the faces are swept about the axis by the angle (as the pull tool's
    /// revolve does) and the sweep always adds material to the bodies it meets, unless the extrude
    /// type forces another combination. rotateDirection is the way the revolve handle turned at the
    /// start of the drag; it is kept for the record. With select the faces the rib made become the
    /// selection.
    /// </summary>
    public sealed class RotationalRibCommand : ICommand
    {
        private readonly IRootContext context;
        private readonly ICollection<INominalFace> faces;
        private readonly ILine axis;
        private readonly double angle;
        private readonly bool select;
        private readonly ExtrudeType extrudeType;
        private readonly PullResults pullResults;

        public RotationalRibCommand(IRootContext context, ICollection<INominalFace> faces, ILine axis, Direction rotateDirection, double angle,
            bool select, ExtrudeType extrudeType, PullResults pullResults)
        {
            Argument.IsNotNull("context", context);
            Argument.IsNotNull("faces", faces);
            Argument.IsNotNull("axis", axis);
            this.context = context;
            this.faces = faces.ToList();
            this.axis = axis;
            RotateDirection = rotateDirection;
            this.angle = angle;
            this.select = select;
            this.extrudeType = extrudeType;
            this.pullResults = pullResults ?? new PullResults();
        }

        /// <summary>The way the revolve handle turned at the start of the drag.</summary>
        public Direction RotateDirection { get; private set; }

        /// <summary>The bodies and faces the rib made or changed, once it has run.</summary>
        public PullResults Results
        {
            get { return pullResults; }
        }

        public string Name
        {
            get { return "Rotational Rib"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (Accuracy.AngleIsZero(angle))
                return;
            IDesignContext designContext = context.GetActiveContext<IDesignContext>();
            // A rib adds material; only a forced type combines otherwise.
            ExtrudeType ribType = PullHelper.IsForceExtrude(extrudeType) || extrudeType == ExtrudeType.ForceNewSurface ? extrudeType : ExtrudeType.ForceAdd;
            if (!RevolveFacesCommand.Revolve(designContext, faces, new List<INominalEdge>(), axis, angle, ribType, false, false, false, pullResults))
                throw CommandException.Create(Name);

            if (select && context is IHasSelection)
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
    }
}
