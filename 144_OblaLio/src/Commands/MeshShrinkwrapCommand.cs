using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Shrinkwraps the selected meshes and bodies: one closed mesh wrapped round all of them (where
    /// they stand), its facets between the minimum size (the gap closed) and the maximum size (where
    /// the surface is flat, down to the minimum where it curves more than the curvature normal
    /// angle). The facets of the conforming faces (mesh points, or faces of the bodies) are wrapped
    /// with the secondary gap size when one is given (-1: none). With the feature angle, edges
    /// sharper than it are kept. The feature kernel's shrinkwrap makes the wrap; it is a new mesh
    /// in the part of the first target, and the targets are deleted unless kept.
    /// </summary>
    public sealed class MeshShrinkwrapCommand : WindowCommand, ICommand
    {
        /// <summary>The largest feature angle: every edge sharper than the feature angle is kept.</summary>
        private const double MaxFeatureAngle = System.Math.PI;

        private readonly ICollection<IEvaluation> targets;
        private readonly ICollection<IEvaluation> conformingFaces;
        private readonly double minSize;
        private readonly double maxSize;
        private readonly double secondaryGapSize;
        private readonly bool useFeatureAngle;
        private readonly double featureAngle;
        private readonly double curvatureNormalAngle;
        private readonly bool keepOriginal;

        public MeshShrinkwrapCommand(IInteractionWindow window, ICollection<SelectionPoint> targets, ICollection<SelectionPoint> conformingFaces,
            double minSize, double maxSize, double secondaryGapSize, bool useFeatureAngle, double featureAngle, double curvatureNormalAngle, bool keepOriginal)
            : this(window, (targets ?? new List<SelectionPoint>()).Select(p => p.Target).ToList(),
                  (conformingFaces ?? new List<SelectionPoint>()).Select(p => p.Target).ToList(),
                  minSize, maxSize, secondaryGapSize, useFeatureAngle, featureAngle, curvatureNormalAngle, keepOriginal)
        {
        }

        public MeshShrinkwrapCommand(IInteractionWindow window, ICollection<IEvaluation> targets, ICollection<IEvaluation> conformingFaces,
            double minSize, double maxSize, double secondaryGapSize, bool useFeatureAngle, double featureAngle, double curvatureNormalAngle, bool keepOriginal)
            : base(window)
        {
            this.targets = targets.Where(e => e != null).ToList();
            this.conformingFaces = conformingFaces.Where(e => e != null).ToList();
            this.minSize = minSize;
            this.maxSize = maxSize;
            this.secondaryGapSize = secondaryGapSize;
            this.useFeatureAngle = useFeatureAngle;
            this.featureAngle = featureAngle;
            this.curvatureNormalAngle = curvatureNormalAngle;
            this.keepOriginal = keepOriginal;
            ResultMeshes = new List<IMesh>();
        }

        /// <summary>The wrap made, once the command has run.</summary>
        public ICollection<IMesh> ResultMeshes { get; private set; }

        public string Name
        {
            get { return "Shrinkwrap"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IFMModeler fmModeler = DefaultModeler.FMModeler;
            if (fmModeler == null)
                return;

            // The facets of all targets where they stand, and those of the conforming faces.
            List<Point3D> corners = new List<Point3D>();
            HashSet<int> selectedFacets = new HashSet<int>();
            List<IEvaluation> wrapped = new List<IEvaluation>();
            foreach (IEvaluation target in targets.Distinct())
            {
                if (target.IsDeleted)
                    continue;
                int firstFacet = corners.Count / 3;
                IMesh mesh = target as IMesh ?? (target as IMeshPoint)?.Parent;
                INominalBody body = target as INominalBody;
                if (mesh != null && AddMeshFacets(mesh, corners))
                {
                    IMesh master = mesh.GetMaster();
                    foreach (IMeshPoint point in conformingFaces.OfType<IMeshPoint>().Where(p => p.Parent != null && p.Parent.GetMaster() == master))
                        selectedFacets.UnionWith(point.GetAllFacets().Select(f => firstFacet + f));
                    wrapped.Add(mesh);
                }
                else if (body != null && AddBodyFacets(body, corners, selectedFacets, firstFacet))
                    wrapped.Add(body);
            }
            if (wrapped.Count == 0)
                return;

            ConnectedMesh input = ConnectedMesh.Create(corners.ToArray());
            float[] vertexPositions;
            if (!fmModeler.ShrinkwrapInternal(input, selectedFacets, new List<int>(), minSize, maxSize, selectedFacets.Count > 0 ? secondaryGapSize : -1.0,
                    useFeatureAngle, featureAngle, MaxFeatureAngle, curvatureNormalAngle, new List<int[]>(), null, out vertexPositions)
                || vertexPositions == null || vertexPositions.Length < 9)
                return;

            // The wrap's corners, three to a facet, back in the space of the first target's part.
            IEvaluation first = wrapped[0];
            Matrix worldToPart = (first is IMesh ? MeshBodyHelper.GetMasterToGlobal((IMesh)first) : TransformOcc.GetTransformFromMaster(first)).Inverse;
            Point3D[] wrapCorners = new Point3D[vertexPositions.Length / 3];
            for (int i = 0; i < wrapCorners.Length; i++)
                wrapCorners[i] = worldToPart * new Point3D(vertexPositions[3 * i], vertexPositions[3 * i + 1], vertexPositions[3 * i + 2]);
            ConnectedMesh wrap = ConnectedMesh.Create(wrapCorners);

            IEvaluation firstMaster = Occurrence.GetMaster(first);
            IPart part = first is IMesh ? ((IMesh)firstMaster).Parent : ((INominalBody)firstMaster).Parent;
            IMesh created = GraphicsSceneContext.CreateMesh(part, wrap);
            ResultMeshes.Add(Occurrence.GetEquivalentOccurrence<IMesh>(first, created));

            if (!keepOriginal)
            {
                foreach (IEvaluation eval in wrapped)
                    Occurrence.GetMaster(eval).Delete();
            }
        }

        /// <summary>Adds the facets of the mesh, where it stands, as three corners each.</summary>
        private static bool AddMeshFacets(IMesh mesh, List<Point3D> corners)
        {
            ConnectedMesh connectedMesh = MeshBodyHelper.GetConnectedMesh(mesh);
            if (connectedMesh == null)
                return false;
            double[] points;
            int[] triangles;
            connectedMesh.IndexedMeshData(out points, out triangles);
            if (triangles == null || triangles.Length == 0)
                return false;
            Matrix masterToGlobal = MeshBodyHelper.GetMasterToGlobal(mesh);
            foreach (int index in triangles)
                corners.Add(masterToGlobal * new Point3D(points[3 * index], points[3 * index + 1], points[3 * index + 2]));
            return true;
        }

        /// <summary>
        /// Adds the facets of the body's tessellation, where it stands, as three corners each; the
        /// facets of its conforming faces are selected (a face's triangles run from its delimiter to
        /// the next, faces in the order of the body's faces).
        /// </summary>
        private bool AddBodyFacets(INominalBody body, List<Point3D> corners, HashSet<int> selectedFacets, int firstFacet)
        {
            INominalBody master = Occurrence.GetMaster(body);
            List<Point3D> vertices = new List<Point3D>();
            List<int> indices = new List<int>();
            List<int> faceDelimiters = new List<int>();
            if (!DefaultModeler.Modeler.IndexMeshForBody(master.Form.Body, new TessellationInfo(minSize / 4.0, 15.0, 0.0, maxSize), vertices, indices, faceDelimiters,
                    new List<List<int>>()) || indices.Count == 0)
                return false;

            Matrix transform = TransformOcc.GetTransformFromMaster(body);
            foreach (int index in indices)
                corners.Add(transform * vertices[index]);

            List<INominalFace> faces = master.Faces.ToList();
            foreach (INominalFace face in conformingFaces.OfType<INominalFace>())
            {
                int position = faces.IndexOf(Occurrence.GetMaster(face));
                if (position < 0 || position >= faceDelimiters.Count)
                    continue;
                int start = faceDelimiters[position];
                int end = position + 1 < faceDelimiters.Count ? faceDelimiters[position + 1] : indices.Count;
                for (int i = start / 3; i < end / 3; i++)
                    selectedFacets.Add(firstFacet + i);
            }
            return true;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
