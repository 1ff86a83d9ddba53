using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Converts bodies to meshes: each body is faceted by the modeler within the deviation, angle,
    /// aspect ratio and largest edge length given (-1: no limit), and the facets make a new mesh in
    /// the body's part, named as the body. The body is deleted unless the original is kept.
    /// </summary>
    public sealed class MeshConvertCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalBody> bodies;
        private readonly double deviation;
        private readonly double angle;
        private readonly double aspectRatio;
        private readonly double maxEdgeLength;
        private readonly bool keepOriginal;

        /// <summary>Converts the bodies the selection points name.</summary>
        public MeshConvertCommand(IInteractionWindow window, ICollection<ISelectionPoint> selectionPoints, double deviation, double angle,
            double aspectRatio, double maxEdgeLength, bool keepOriginal)
            : this(window, (selectionPoints ?? new List<ISelectionPoint>()).Select(p => p.Target).ToList(), deviation, angle, aspectRatio, maxEdgeLength, keepOriginal)
        {
        }

        /// <summary>
        /// Converts the bodies among the evaluations. deviation is a length, angle (radians) the
        /// largest angle between the normals of a facet's corners.
        /// </summary>
        public MeshConvertCommand(IInteractionWindow window, ICollection<IEvaluation> evaluations, double deviation, double angle,
            double aspectRatio, double maxEdgeLength, bool keepOriginal)
            : base(window)
        {
            bodies = (evaluations ?? new List<IEvaluation>()).OfType<INominalBody>().Distinct().ToList();
            this.deviation = deviation;
            this.angle = angle;
            this.aspectRatio = aspectRatio;
            this.maxEdgeLength = maxEdgeLength;
            this.keepOriginal = keepOriginal;
            CreatedMeshes = new List<IMesh>();
        }

        /// <summary>
        /// As the form above; the second flag (the SubD convert passes its keep-original choice
        /// twice) passes through to keepOriginal.
        /// </summary>
        public MeshConvertCommand(IInteractionWindow window, ICollection<IEvaluation> evaluations, double deviation, double angle,
            double aspectRatio, double maxEdgeLength, bool keepOriginal, bool keepSource)
            : this(window, evaluations, deviation, angle, aspectRatio, maxEdgeLength, keepOriginal || keepSource)
        {
        }

        /// <summary>The meshes made, once the command has run.</summary>
        public ICollection<IMesh> CreatedMeshes { get; private set; }

        public string Name
        {
            get { return "Convert to Facets"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            TessellationInfo tessellationInfo = new TessellationInfo(deviation, angle * 180.0 / System.Math.PI, aspectRatio, maxEdgeLength);
            foreach (INominalBody body in bodies.Where(b => !b.IsDeleted))
            {
                INominalBody master = Occurrence.GetMaster(body);
                List<Point3D> vertices = new List<Point3D>();
                List<int> indices = new List<int>();
                if (!DefaultModeler.Modeler.IndexMeshForBody(master.Form.Body, tessellationInfo, vertices, indices, new List<int>(), new List<List<int>>())
                    || indices.Count == 0)
                    continue;

                ConnectedMesh connectedMesh = ConnectedMesh.Create(indices.Select(i => vertices[i]).ToArray());
                IMesh mesh = GraphicsSceneContext.CreateMesh(master.Parent, connectedMesh);
                string name;
                if (master.TryGetName(out name))
                    CaptionHelper.SetName(mesh, name);
                CreatedMeshes.Add(Occurrence.GetEquivalentOccurrence<IMesh>(body, mesh));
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
