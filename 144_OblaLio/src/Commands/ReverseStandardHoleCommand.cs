using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Turns standard holes round: each hole is entered from the other end. Its reference face
    /// becomes the face beside the hole's faces at the far end of its axis (a through hole's exit
    /// face), with the hole's point where the axis meets that face. A hole with no such face (a
    /// blind hole) cannot be turned, and the command fails on it.
    /// </summary>
    public sealed class ReverseStandardHoleCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalHole> holes;

        public ReverseStandardHoleCommand(IInteractionWindow window, ICollection<INominalHole> holes)
            : base(window)
        {
            Argument.IsNotNull("holes", holes);
            this.holes = holes;
        }

        /// <summary>
        /// The hole objects of the selection; false when it holds none.
        /// </summary>
        public static bool TryGetArguments(IEnumerable<IEvaluation> selection, out ICollection<INominalHole> holes)
        {
            holes = selection == null ? new List<INominalHole>() : selection.OfType<INominalHole>().Where(h => !h.IsDeleted).Distinct().ToList();
            return holes.Count > 0;
        }

        #region ICommand Members

        public string Name
        {
            get { return Properties.NameResources.Holes; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (INominalHole hole in holes)
            {
                if (hole == null || hole.IsDeleted)
                    continue;
                INominalHole master = Occurrence.GetMaster(hole);
                ILine axis = master.Axis;
                INominalFace referenceFace = master.ReferenceFace;
                if (axis == null || referenceFace == null)
                    throw CommandException.Create(Name, master);

                // The axis points out of the shape at the far end; the face beside the hole's
                // faces that lies farthest along it is where the hole comes out.
                var holeFaces = new HashSet<INominalFace>(master.Faces);
                INominalFace farFace = null;
                double farthest = double.MinValue;
                Point3D farPoint = Point3D.Origin;
                foreach (INominalFace face in master.Faces.SelectMany(f => f.AdjacentFaces).Distinct())
                {
                    if (face == referenceFace || holeFaces.Contains(face))
                        continue;
                    ISurfaceEvaluation onFace = face.ModelerFace.ProjectPoint(axis.Origin);
                    if (onFace == null)
                        continue;
                    Point3D onAxis = axis.ProjectPoint(onFace.Point).Point;
                    if (!Accuracy.LengthIsZero((onAxis - onFace.Point).Magnitude))
                        continue;
                    double along = Vector.Dot(onFace.Point - axis.Origin, axis.Direction.UnitVector);
                    if (along > farthest)
                    {
                        farthest = along;
                        farFace = face;
                        farPoint = onFace.Point;
                    }
                }
                if (farFace == null)
                    throw CommandException.Create(Name, master);

                master.ReferenceFace = farFace;
                master.UV = farFace.ModelerFace.ProjectPoint(farPoint).Param;
            }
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
