using OblaLio.Geometry;
using OblaLio.Nominal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Splits a face by the cross section through a point on it: the face is split where the
    /// plane holding the face normal at the point and square to the sketching plane cuts it.
    /// </summary>
    public sealed class SplitFaceByCrossSectionPointCommand : ICommand
    {
        private readonly INominalFace nomFace;
        private readonly Point3D point;
        private readonly IPlane plane;

        public SplitFaceByCrossSectionPointCommand(INominalFace nomFace, Point3D point, IPlane plane)
        {
            Argument.IsNotNull("nomFace", nomFace);
            Argument.IsNotNull("plane", plane);
            this.nomFace = nomFace;
            this.point = point;
            this.plane = plane;
        }

        /// <summary>The face picked and the point on it. False when the pick is not on a face.</summary>
        public static bool TryGetArguments(SelectionPoint selectionPoint, out INominalFace nomFace, out Point3D point)
        {
            nomFace = selectionPoint.Target as INominalFace;
            point = default(Point3D);
            if (nomFace == null || nomFace.IsDeleted || !selectionPoint.RefinedPoint.HasValue)
                return false;
            point = selectionPoint.RefinedPoint.Value;
            return true;
        }

        public string Name
        {
            get { return "Split Face"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (!SplitFaceHelper.SplitFace(this.nomFace, this.point, this.plane, null))
                throw CommandException.Create(Name);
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
    }
}
