using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Converts CAD bodies to SubD bodies: the body's tessellation (a coarse one: within a
    /// fiftieth of the body's size and 30 degrees) becomes the control cage of a SubD body in the
    /// body's part, each triangle given as three quads (SubDivHelper). SubD bodies are left as they
    /// are. The CAD body is deleted unless kept (keepSource keeps it as keepOriginal does).
    /// </summary>
    public sealed class ConvertCadToSubDCageCommand : WindowCommand, ICommand
    {
        private const double CageAngle = 30.0;
        private const double CageDeviationPerSize = 1.0 / 50.0;

        private readonly ICollection<INominalBody> bodies;
        private readonly bool keepOriginal;

        public ConvertCadToSubDCageCommand(IInteractionWindow window, ICollection<INominalBody> bodies, bool keepOriginal, bool keepSource)
            : base(window)
        {
            this.bodies = (bodies ?? new List<INominalBody>()).Where(b => b != null).Distinct().ToList();
            this.keepOriginal = keepOriginal || keepSource;
            CreatedBodies = new List<INominalBody>();
        }

        /// <summary>The SubD bodies made, once the command has run.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        public string Name
        {
            get { return "Convert Solid to SubD"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (INominalBody body in bodies)
            {
                if (body.IsDeleted)
                    continue;
                INominalBody master = Occurrence.GetMaster(body);
                ISolidBody solid = master.Form.Body;
                if (solid == null || solid is ISubDivBody)
                    continue;

                double size = solid.GetBoundingBox(Matrix.Identity).Diameter;
                List<Point3D> vertices = new List<Point3D>();
                List<int> indices = new List<int>();
                if (!DefaultModeler.Modeler.IndexMeshForBody(solid, new TessellationInfo(size * CageDeviationPerSize, CageAngle, 0.0, 0.0), vertices, indices,
                        new List<int>(), new List<List<int>>()) || indices.Count < 3)
                    continue;

                List<int[]> faces = new List<int[]>();
                for (int i = 0; i + 2 < indices.Count; i += 3)
                    faces.Add(new[] { indices[i], indices[i + 1], indices[i + 2] });
                ISolidBody subDivBody = SubDivHelper.CreateSubDivBodyFromIndexMesh(vertices, faces, false);
                if (subDivBody == null)
                    continue;

                INominalBody created = NominalBody.Create(master.Parent, subDivBody);
                string name;
                if (master.TryGetName(out name))
                    CaptionHelper.SetName(created, name);
                CreatedBodies.Add(Occurrence.GetEquivalentOccurrence<INominalBody>(body, created));
                if (!keepOriginal)
                    master.Delete();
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
