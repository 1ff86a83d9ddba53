using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Shells meshes: each mesh becomes a wall of the thickness along its facets (a negative
    /// thickness puts the wall inside, a positive one outside). With open facets (the faces picked
    /// to be open, on that mesh) those facets are taken away and the rest is thickened as a sheet;
    /// otherwise the mesh modeler offsets a copy of the closed mesh by the thickness and the two
    /// surfaces, turned to face away from the wall, make the hollow solid. A lattice infill (the
    /// cube lattice of the increment and strut thickness) fills the hollow. The shell takes the
    /// place of the mesh, or stands beside it with keepOriginal. Nominal bodies are taken when
    /// addToNominalBodies is set: their facets (as Convert to Facets makes them) are shelled into
    /// a new mesh of the body's part. The fillet radius, custom pattern, scale-to-fit and variable
    /// infill are kept by the initializer for the scripts; the shell made here does not use them.
    /// </summary>
    public sealed class MeshShellCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> targets;
        private readonly ICollection<IEvaluation> openFaces;
        private readonly double thickness;
        private readonly double infillIncrement;
        private readonly double infillThickness;
        private readonly MeshInfillType infillType;
        private readonly bool keepOriginal;
        private readonly bool addToNominalBodies;

        /// <summary>Shells the mesh by the thickness (negative: inward), with no infill.</summary>
        public MeshShellCommand(IInteractionWindow window, IMesh mesh, double thickness)
            : this(window, new List<IEvaluation> { mesh }, null, thickness, 0.0, 0.0, 0.0, MeshInfillType.None, false, null, false, false, false)
        {
        }

        public MeshShellCommand(IInteractionWindow window, ICollection<IEvaluation> targets, ICollection<IEvaluation> openFaces, double thickness,
            double infillIncrement, double infillThickness, double filletRadius, MeshInfillType infillType, bool keepOriginal,
            INominalBody customPattern, bool scaleToFit, bool allowVariableInfill, bool addToNominalBodies)
            : base(window)
        {
            this.targets = (targets ?? new List<IEvaluation>()).Where(e => e != null).ToList();
            this.openFaces = (openFaces ?? new List<IEvaluation>()).Where(e => e != null).ToList();
            this.thickness = thickness;
            this.infillIncrement = infillIncrement;
            this.infillThickness = infillThickness;
            this.infillType = infillType;
            this.keepOriginal = keepOriginal;
            this.addToNominalBodies = addToNominalBodies;
            ResultMeshes = new List<IMesh>();
        }

        /// <summary>The shells made, once the command has run.</summary>
        public ICollection<IMesh> ResultMeshes { get; private set; }

        public string Name
        {
            get { return "Shell Facets"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IEvaluation target in targets)
            {
                if (target.IsDeleted)
                    continue;

                IMesh mesh = target as IMesh ?? (target as IMeshPoint)?.Parent;
                if (mesh != null)
                {
                    if (mesh.IsDeleted || ResultMeshes.Contains(mesh))
                        continue;
                    ConnectedMesh shell = Shell(MeshBodyHelper.GetConnectedMesh(mesh), GetOpenFacets(mesh));
                    if (shell != null)
                        ResultMeshes.Add(keepOriginal ? MeshBodyHelper.AddMesh(mesh, shell) : MeshBodyHelper.ReplaceMesh(mesh, shell));
                    continue;
                }

                INominalBody body = target as INominalBody;
                if (body != null && addToNominalBodies)
                {
                    INominalBody master = Occurrence.GetMaster(body);
                    List<Point3D> vertices = new List<Point3D>();
                    List<int> indices = new List<int>();
                    if (!DefaultModeler.Modeler.IndexMeshForBody(master.Form.Body, new TessellationInfo(Accuracy.LinearResolution * 10.0, 15.0, 0.0, 0.0),
                            vertices, indices, new List<int>(), new List<List<int>>()) || indices.Count == 0)
                        continue;
                    ConnectedMesh shell = Shell(ConnectedMesh.Create(indices.Select(i => vertices[i]).ToArray()), null);
                    if (shell == null)
                        continue;
                    IMesh created = GraphicsSceneContext.CreateMesh(master.Parent, shell);
                    string name;
                    if (master.TryGetName(out name))
                        CaptionHelper.SetName(created, name);
                    ResultMeshes.Add(Occurrence.GetEquivalentOccurrence<IMesh>(body, created));
                    if (!keepOriginal)
                        master.Delete();
                }
            }
        }

        /// <summary>The facets of the mesh picked to be open (mesh points on it).</summary>
        private ICollection<int> GetOpenFacets(IMesh mesh)
        {
            IMesh master = mesh.GetMaster();
            return new HashSet<int>(openFaces.OfType<IMeshPoint>()
                .Where(p => p.Parent != null && p.Parent.GetMaster() == master)
                .SelectMany(p => p.GetAllFacets()));
        }

        /// <summary>The shell of the connected mesh; null when the mesh modeler can't make it.</summary>
        private ConnectedMesh Shell(ConnectedMesh connectedMesh, ICollection<int> openFacets)
        {
            if (connectedMesh == null || Accuracy.LengthIsZero(thickness))
                return null;

            using (IMeshModel meshModel = DefaultModeler.MeshModeler.CreateModel())
            {
                if (openFacets != null && openFacets.Count > 0)
                {
                    ConnectedMesh sheet = connectedMesh.Clone(true);
                    if (!sheet.DeleteFacets(openFacets))
                        return null;
                    using (IMeshBody sheetBody = MeshBodyHelper.CreateMeshBodyFromConnectedMesh(meshModel, sheet, Matrix.Identity))
                    {
                        if (sheetBody == null || MeshBodyHelper.Failed(sheetBody.ThickenSheet(thickness, false, Accuracy.FitTolerance)))
                            return null;
                        return MeshBodyHelper.CreateConnectedMesh(sheetBody);
                    }
                }

                using (IMeshBody meshBody = MeshBodyHelper.CreateMeshBodyFromConnectedMesh(meshModel, connectedMesh, Matrix.Identity))
                {
                    if (meshBody == null)
                        return null;
                    IMeshBody offsetBody = null;
                    if (MeshBodyHelper.Failed(meshBody.Clone(ref offsetBody)) || offsetBody == null)
                        return null;
                    using (offsetBody)
                    {
                        if (MeshBodyHelper.Failed(offsetBody.OffsetSolid(thickness, Accuracy.FitTolerance)))
                            return null;

                        // The infill fills the hollow: the lattice is cut to the inner surface
                        // before that surface is turned to face the hollow.
                        IMeshBody inner = thickness < 0.0 ? offsetBody : meshBody;
                        ConnectedMesh infill = CreateInfill(meshModel, inner);

                        if (MeshBodyHelper.Failed(inner.Reverse()))
                            return null;
                        IMeshBody outer = thickness < 0.0 ? meshBody : offsetBody;
                        if (MeshBodyHelper.Failed(outer.Concatenate(inner)))
                            return null;

                        if (infill != null)
                        {
                            using (IMeshBody infillBody = MeshBodyHelper.CreateMeshBodyFromConnectedMesh(meshModel, infill, Matrix.Identity))
                            {
                                if (infillBody != null)
                                    outer.Boolean(infillBody, BooleanOperation.Unite, Accuracy.LinearResolution, null);
                            }
                        }
                        return MeshBodyHelper.CreateConnectedMesh(outer);
                    }
                }
            }
        }

        /// <summary>
        /// The lattice infill inside the closed surface of the body: the cube lattice of the
        /// increment (cell side) and the infill thickness (strut thickness) over the body's box, cut
        /// to the body. Null without infill, without increment or thickness, for infills that are
        /// not lattices (surfaces, walls, custom patterns), or when the lattice can't be made.
        /// </summary>
        private ConnectedMesh CreateInfill(IMeshModel meshModel, IMeshBody inner)
        {
            if (!IsCubeLattice(infillType) || infillIncrement <= 0.0 || infillThickness <= 0.0)
                return null;

            ConnectedMesh innerMesh = MeshBodyHelper.CreateConnectedMesh(inner);
            if (innerMesh == null)
                return null;
            Box box = innerMesh.FacetBodyBoundingBox();
            ConnectedMesh lattice = ConnectedMesh.CreateRegularCubeLattice(box.Min, box.Max, infillIncrement, infillThickness, false);
            if (lattice == null)
                return null;

            using (IMeshBody latticeBody = MeshBodyHelper.CreateMeshBodyFromConnectedMesh(meshModel, lattice, Matrix.Identity))
            using (IMeshBody bounds = MeshBodyHelper.CreateMeshBodyFromConnectedMesh(meshModel, innerMesh, Matrix.Identity))
            {
                if (latticeBody == null || bounds == null || MeshBodyHelper.Failed(latticeBody.Boolean(bounds, BooleanOperation.Intersect, Accuracy.LinearResolution, null)))
                    return null;
                return MeshBodyHelper.CreateConnectedMesh(latticeBody);
            }
        }

        /// <summary>Whether the infill is one of the cube lattices the mesh kernel builds.</summary>
        private static bool IsCubeLattice(MeshInfillType type)
        {
            switch (type)
            {
                case MeshInfillType.Lattice:
                case MeshInfillType.Cube:
                case MeshInfillType.RegularCube:
                case MeshInfillType.StraightLattice:
                case MeshInfillType.StraightWideLattice:
                    return true;
                default:
                    return false;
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
