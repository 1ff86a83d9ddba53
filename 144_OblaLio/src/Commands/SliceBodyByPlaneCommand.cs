using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// Slices bodies by a plane: the part of each body on the plane's normal side becomes a body
    /// of its own beside the source, the rest stays in the source body. The pieces made and the
    /// sources are the command's results.
    /// </summary>
    public sealed class SliceBodyByPlaneCommand : ICommand
    {
        private readonly ICollection<INominalBody> nominalBodies;
        private readonly IPlane plane;
        private readonly CommandResults results;
        private readonly IEvaluation planeEval;

        public SliceBodyByPlaneCommand(ICollection<INominalBody> nominalBodies, IPlane plane, CommandResults results)
            : this(nominalBodies, plane, results, null)
        {
        }

        private SliceBodyByPlaneCommand(ICollection<INominalBody> nominalBodies, IPlane plane, CommandResults results, IEvaluation planeEval)
        {
            Argument.IsNotNull("nominalBodies", nominalBodies);
            Argument.IsNotNull("plane", plane);
            this.nominalBodies = nominalBodies;
            this.plane = plane;
            this.results = results ?? new CommandResults();
            this.planeEval = planeEval;
        }

        /// <summary>
        /// The command for the bodies; planeEval is the evaluation the plane was taken from, if any.
        /// </summary>
        public static SliceBodyByPlaneCommand Create(ICollection<INominalBody> nominalBodies, IPlane plane, CommandResults results, IEvaluation planeEval)
        {
            return new SliceBodyByPlaneCommand(nominalBodies, plane, results, planeEval);
        }

        /// <summary>The evaluation the plane was taken from, or null.</summary>
        public IEvaluation PlaneEval
        {
            get { return this.planeEval; }
        }

        public string Name
        {
            get { return "Split Body"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            bool sliced = false;
            foreach (INominalBody nomBody in this.nominalBodies.Select(b => Occurrence.GetMaster(b)).Distinct().ToList())
                sliced |= SliceBody(nomBody, this.plane, this.results) != null;
            if (!sliced)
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

        /// <summary>
        /// Slices the master body by the plane (in world space): what lies on the plane's normal
        /// side is made into new bodies of the body's part, which are returned; the source keeps
        /// the rest. Null when the plane misses the body or the modeler fails.
        /// </summary>
        internal static ICollection<INominalBody> SliceBody(INominalBody nomBody, IPlane plane, CommandResults results)
        {
            INominalBody master = Occurrence.GetMaster(nomBody);
            IPlane masterPlane = plane.CreateTransformedCopy(TransformOcc.GetTransformFromMaster(nomBody).Inverse);
            ISolidBody body = master.Form.Body;

            // A block standing on the plane, larger than the body, is the half space of the
            // normal side.
            Box box = body.GetBoundingBox(Matrix.Identity);
            double size = 2 * (box.Size.Magnitude + (box.Center - masterPlane.Origin).Magnitude);
            Vector dirU = masterPlane.DirX.UnitVector;
            Vector dirV = masterPlane.DirY.UnitVector;
            Point3D corner = masterPlane.Origin - 0.5 * size * dirU - 0.5 * size * dirV;

            ISolidBody piece = body.Copy();
            if (!piece.Boolean(DefaultModeler.Modeler.CreateBlock(corner, dirU, dirV, size, size, size), BooleanOperation.Intersect, new BooleanOptions(), null, null)
                || piece.Faces.Count == 0)
                return null;
            if (!body.Boolean(DefaultModeler.Modeler.CreateBlock(corner, dirU, dirV, size, size, size), BooleanOperation.Subtract, new BooleanOptions(), new BodyTracker(master), null))
                return null;

            INominalBody pieceBody = NominalBody.Create(master.Parent, piece);
            var created = new List<INominalBody> { pieceBody };
            created.AddRange(new BodyTracker(pieceBody).SeparateBodies());
            created.RemoveAll(b => b.IsDeleted || b.Faces.Count == 0);
            results.AddBody(master);
            results.AddBodies(created);
            return created;
        }
    }
}
