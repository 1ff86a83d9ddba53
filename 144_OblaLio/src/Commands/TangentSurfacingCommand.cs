using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a tangent surface (TangentSurfaceHelper): the surface that leaves the face at the first
    /// point tangent to it and ends at the target curve or second point, its sections normal to the
    /// direction. The surface becomes a new body in the part of the face; the new body is selected.
    /// </summary>
    public sealed class TangentSurfacingCommand : ICommand
    {
        private readonly IRootContext rootContext;
        private readonly INominalFace face;
        private readonly Point3D? point1;
        private readonly IBoundedGeometry curve;
        private readonly Point3D? point2;
        private readonly Direction direction;

        public TangentSurfacingCommand(IRootContext rootContext, INominalFace face, Point3D? point1, IBoundedGeometry curve, Point3D? point2, Direction direction)
        {
            Argument.IsNotNull("rootContext", rootContext);
            Argument.IsNotNull("face", face);
            this.rootContext = rootContext;
            this.face = face;
            this.point1 = point1;
            this.curve = curve;
            this.point2 = point2;
            this.direction = direction;
        }

        /// <summary>The body made, once the command has run.</summary>
        public INominalBody CreatedBody { get; private set; }

        public string Name
        {
            get { return "Tangent Surface"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
            if (face.IsDeleted || (curve == null && point2 == null))
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            ISolidBody body = TangentSurfaceHelper.MakeTangentSurface(face, point1, curve, point2, direction);
            if (body == null)
                throw CommandException.Create(Name);

            // The surface is made where the face is seen; the body goes in the face's master part.
            IPart part = face.Parent.Parent;
            Matrix toMaster = TransformOcc.GetTransformFromMaster(part).Inverse;
            if (!toMaster.IsIdentity)
                body.Transform(toMaster);
            INominalBody nomBody = NominalBody.Create(Occurrence.GetMaster(part), body);
            CreatedBody = nomBody;
            if (rootContext is IHasSelection)
                ((IHasSelection)rootContext).Selection = new List<IEvaluation> { nomBody };
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
