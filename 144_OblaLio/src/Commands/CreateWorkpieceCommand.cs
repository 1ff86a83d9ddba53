using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Creates the manufacturing workpiece body around bodies or faces: the workpiece's shape made a
    /// new body that carries the workpiece aspect (its type, frame, cushion and contributing bodies
    /// and faces), so that it can be regenerated.
    /// </summary>
    public sealed class CreateWorkpieceCommand : WindowCommand, ICommand
    {
        private readonly IWorkpiece workpiece;
        private readonly ICollection<INominalBody> bodies;
        private readonly ICollection<INominalFace> faces;

        /// <summary>
        /// cushionProportion is the proportion the workpiece's cushion was made from (the
        /// workpiece holds the cushion itself).
        /// </summary>
        public CreateWorkpieceCommand(IInteractionWindow window, IWorkpiece workpiece, ICollection<INominalBody> bodies, ICollection<INominalFace> faces,
            double cushionProportion)
            : base(window)
        {
            Argument.IsNotNull("workpiece", workpiece);
            this.workpiece = workpiece;
            this.bodies = bodies ?? new List<INominalBody>();
            this.faces = faces ?? new List<INominalFace>();
        }

        /// <summary>The workpiece around faces only.</summary>
        public CreateWorkpieceCommand(IInteractionWindow window, IWorkpiece workpiece, ICollection<INominalFace> faces, double cushionProportion)
            : this(window, workpiece, null, faces, cushionProportion)
        {
        }

        /// <summary>The workpiece bodies made, once the command has run.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        public string Name
        {
            get { return "Create Workpiece"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ISolidBody body = workpiece.CreateBody();
            if (body == null)
                throw CommandException.Create(Name);

            INominalBody nomBody = NominalBody.Create(GetParent(), body);
            IFrame frame = workpiece.Frame ?? GetSphereFrame(workpiece);
            WorkpieceBodyAspect.Create(nomBody, workpiece.Type, frame, workpiece.Cushion, bodies, faces, null);
            CreatedBodies = new List<INominalBody> { nomBody };
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The frame a workpiece without one is kept with: the world's axes at the sphere's origin.
        /// </summary>
        private static IFrame GetSphereFrame(IWorkpiece workpiece)
        {
            Point3D origin = workpiece is SphereWorkpiece sphere ? sphere.Origin : Point3D.Origin;
            return new Frame(origin, Direction.DirX, Direction.DirY);
        }

        /// <summary>
        /// The part the workpiece goes in: the part of the first contributing body or face, else the
        /// window's root part.
        /// </summary>
        private IPart GetParent()
        {
            INominalBody firstBody = bodies.FirstOrDefault() ?? faces.Select(f => f.Parent).FirstOrDefault();
            if (firstBody != null)
                return Occurrence.GetMaster(firstBody).Parent;
            return CurrentPartHelper.GetRootPart(Window);
        }
    }
}
