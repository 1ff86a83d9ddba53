using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sketches a curve on a mesh, as SketchOnSolidCommand does on a body: the curve through the
    /// points picked on the mesh becomes a sketch curve of the mesh's part, on the window's
    /// creation layer.
    /// </summary>
    public sealed class SketchOnMeshCommand : WindowCommand, ICommand
    {
        private readonly ITrimmedCurve curve;
        private readonly IList<KeyValuePair<Point3D, IEvaluation>> vertices;
        private readonly IMesh mesh;
        private readonly List<ISketchCurve> createdCurves = new List<ISketchCurve>();

        public SketchOnMeshCommand(IInteractionWindow window, ITrimmedCurve curve, IList<KeyValuePair<Point3D, IEvaluation>> vertices, IMesh mesh)
            : base(window)
        {
            Argument.IsNotNull("curve", curve);
            Argument.IsNotNull("mesh", mesh);
            this.curve = curve;
            this.vertices = vertices ?? new List<KeyValuePair<Point3D, IEvaluation>>();
            this.mesh = mesh;
        }

        /// <summary>The points picked on the mesh, each with what it was picked on.</summary>
        public IList<KeyValuePair<Point3D, IEvaluation>> Vertices
        {
            get { return vertices; }
        }

        /// <summary>The sketch curves made, once the command has run.</summary>
        public ICollection<ISketchCurve> CreatedCurves
        {
            get { return createdCurves; }
        }

        public string Name
        {
            get { return "Sketch on Mesh"; }
        }

        public void Prepare()
        {
            if (mesh.IsDeleted)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            createdCurves.Clear();
            ISketchCurve created = SketchOnSolidCommand.CreateSketchCurve(Window, mesh, Occurrence.GetMaster(mesh).Parent, curve);
            if (created == null)
                throw CommandException.Create(Name);
            createdCurves.Add(created);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
