using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a workpiece body again from what it was made around: the workpiece of its kind,
    /// frame and cushion is made of its contributing bodies and faces as they are now, and takes
    /// the place of the old workpiece body (with its workpiece aspect).
    /// </summary>
    public sealed class RegenerateWorkpieceCommand : WindowCommand, ICommand
    {
        private readonly IWorkpieceBodyAspect aspect;

        public RegenerateWorkpieceCommand(IInteractionWindow window, IWorkpieceBodyAspect aspect)
            : base(window)
        {
            Argument.IsNotNull("aspect", aspect);
            this.aspect = aspect;
        }

        /// <summary>The workpiece body made, once the command has run.</summary>
        public INominalBody CreatedBody { get; private set; }

        #region ICommand Members

        public string Name
        {
            get { return "Regenerate Workpiece"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IWorkpieceBodyAspect master = Occurrence.GetMaster(aspect);
            INominalBody oldBody = master.Parent;
            if (master.IsDeleted || oldBody == null || oldBody.IsDeleted)
                throw CommandException.Create(Name);

            List<INominalBody> bodies = master.ContributingBodies.Where(b => b != null && !b.IsDeleted).ToList();
            List<INominalFace> faces = master.ContributingFaces.Where(f => f != null && !f.IsDeleted).ToList();
            IFrame frame = master.Frame ?? Frame.World;

            IWorkpiece workpiece;
            switch (master.WorkpieceType)
            {
                case WorkpieceType.Box:
                    workpiece = BoxWorkpiece.Create(bodies, faces, master.Cushion as BoxWorkpieceCushion, 0, frame);
                    break;
                case WorkpieceType.Cylinder:
                    workpiece = CylinderWorkpiece.Create(bodies, faces, master.Cushion as CylinderWorkpieceCushion, 0, new Line(frame.Origin, frame.DirZ));
                    break;
                case WorkpieceType.Sphere:
                    workpiece = SphereWorkpiece.Create(bodies, master.Cushion as SphereWorkpieceCushion, 0);
                    break;
                default:
                    workpiece = null;
                    break;
            }
            if (workpiece == null)
                throw CommandException.Create(Name, oldBody);

            ISolidBody body = workpiece.CreateBody();
            if (body == null)
                throw CommandException.Create(Name, oldBody);

            INominalBody nomBody = NominalBody.Create(oldBody.Parent, body);
            WorkpieceBodyAspect.Create(nomBody, master.WorkpieceType, frame, master.Cushion, bodies, faces, null);
            oldBody.Delete();
            CreatedBody = nomBody;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        #endregion
    }
}
