using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.ElroNia;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Blocks bodies and meshes for hexa meshing: the blocking of the first body (or mesh) that has one is
    /// blocked anew, else a new blocking of the bodies and meshes is made in their part and given its block
    /// modeler (HexaBlocking, registered with the document's block modeler). The init type says how the
    /// blocking starts: loaded from a blocking file (the external file), a box around the part, or the block
    /// modeler's multizone blocking (HexaBlocking.CreateMultiZoneBlocking: 2D for MultiZone2D, with the mapping
    /// type, the faces, the sweep source faces, the mapped faces, the defeaturing tolerance, incremental or
    /// full, with an O-grid inflation when the annulus mesh is asked for, the thickness and the sweep
    /// divisions). The blocking then refreshes its block entities and block mesh; createLogFile has the block
    /// modeler write its log.
    /// </summary>
    public class CreateBlockingCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalBody> bodies;
        private readonly ICollection<IMesh> meshes;
        private readonly ICollection<INominalFace> faces;
        private readonly ICollection<INominalFace> sweepSourceFaces;
        private readonly BlockingInitType initType;
        private readonly MappingType mappingType;
        private readonly bool generateAnnulusMesh;
        private readonly bool createLogFile;
        private readonly string externalFilePath;
        private readonly double defeatureTolerance;
        private readonly bool incremental;
        private readonly ICollection<INominalFace> mappedFaces;
        private readonly bool mappedFacesSetByUser;
        private readonly double thickness;
        private readonly int sweepNumDivisions;
        private readonly bool sweptFacesSetByUser;

        public CreateBlockingCommand(IInteractionWindow window, ICollection<INominalBody> bodies, ICollection<IMesh> meshes, ICollection<INominalFace> faces,
            ICollection<INominalFace> sweepSourceFaces, BlockingInitType initType, MappingType mappingType, bool generateAnnulusMesh, bool createLogFile,
            string externalFilePath, double defeatureTolerance = 0.0, bool incremental = false, ICollection<INominalFace> mappedFaces = null,
            bool mappedFacesSetByUser = false, double thickness = 0.0, int sweepNumDivisions = 0, bool sweptFacesSetByUser = false)
            : base(window)
        {
            this.bodies = (bodies ?? new List<INominalBody>()).Where(b => b != null).ToList();
            this.meshes = (meshes ?? new List<IMesh>()).Where(m => m != null).ToList();
            this.faces = (faces ?? new List<INominalFace>()).Where(f => f != null).ToList();
            this.sweepSourceFaces = (sweepSourceFaces ?? new List<INominalFace>()).Where(f => f != null).ToList();
            this.initType = initType;
            this.mappingType = mappingType;
            this.generateAnnulusMesh = generateAnnulusMesh;
            this.createLogFile = createLogFile;
            this.externalFilePath = externalFilePath;
            this.defeatureTolerance = defeatureTolerance;
            this.incremental = incremental;
            this.mappedFaces = mappedFaces == null ? null : mappedFaces.Where(f => f != null).ToList();
            this.mappedFacesSetByUser = mappedFacesSetByUser;
            this.thickness = thickness;
            this.sweepNumDivisions = sweepNumDivisions;
            this.sweptFacesSetByUser = sweptFacesSetByUser;
        }

        /// <summary>The blocking made or blocked anew, once the command has run.</summary>
        public IBlocking CreatedBlocking { get; private set; }

        public string Name
        {
            get { return "Create Blocking"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalBody> liveBodies = bodies.Where(b => !b.IsDeleted).ToList();
            List<IMesh> liveMeshes = meshes.Where(m => !m.IsDeleted).ToList();
            if (liveBodies.Count == 0 && liveMeshes.Count == 0)
                throw CommandException.Create(Name);

            IBlockModeler blockModeler = BlockingHelper.GetBlockModeler(Window);
            ICyroTra modelManager = AmiMeshHelper.GetModelManager(Window);
            ILorlaLin meshModeler = AmiMeshHelper.GetMeshModeler(Window);
            if (blockModeler == null || modelManager == null || meshModeler == null)
                throw CommandException.Create(Name);

            IBlocking blocking = liveBodies.Select(b => Blocking.GetBlocking(b)).Concat(liveMeshes.Select(m => Blocking.GetBlocking(m)))
                .FirstOrDefault(b => b != null && !b.IsDeleted);
            if (blocking == null)
            {
                IPart parent = liveBodies.Count > 0 ? liveBodies[0].Parent : liveMeshes[0].Parent;
                blocking = Blocking.Create(parent, liveBodies, liveMeshes);
            }
            else if (incremental)
            {
                HexaBlocking existing = blocking.GetHexaBlocking() as HexaBlocking;
                if (existing != null)
                    existing.AddGeometry(liveBodies, liveMeshes);
            }

            HexaBlocking hexaBlocking = blocking.GetHexaBlocking() as HexaBlocking;
            if (hexaBlocking == null)
            {
                IBlockingDef definition = Occurrence.GetMaster(blocking).Definition;
                hexaBlocking = HexaBlocking.Create(definition, modelManager, meshModeler, () => false, BlockingServerType.OnCadDoc);
                blockModeler.SetHexaBlocking(new SCObjectId(definition.Id.VersionIndex, definition.Id.Value), hexaBlocking);
            }
            hexaBlocking.WriteLogFile(createLogFile);

            switch (initType)
            {
                case BlockingInitType.InsertExternal:
                    if (string.IsNullOrEmpty(externalFilePath) || !hexaBlocking.LoadBlocking(externalFilePath))
                        throw CommandException.Create(Name);
                    break;
                case BlockingInitType.BoundingBox:
                    Box box = Box.Empty;
                    foreach (INominalBody body in liveBodies)
                        box = box + body.GetBoundingBox(Matrix.Identity);
                    foreach (IBounded mesh in liveMeshes.OfType<IBounded>())
                        box = box + mesh.GetBoundingBox(Matrix.Identity);
                    if (box.IsEmpty)
                        throw CommandException.Create(Name);
                    hexaBlocking.CreateBoxBlocking(box);
                    break;
                default:
                    int status = 0;
                    if (!hexaBlocking.CreateMultiZoneBlocking(ref status, initType == BlockingInitType.MultiZone2D, mappingType, faces, sweepSourceFaces,
                            sweptFacesSetByUser, mappedFaces, mappedFacesSetByUser, defeatureTolerance, 0.0, incremental, generateAnnulusMesh,
                            ElementShapeType.Quad, null, thickness, sweepNumDivisions))
                        throw CommandException.Create(Name);
                    break;
            }

            hexaBlocking.AddUndoAction();
            blocking.UpdateBlockEntities();
            hexaBlocking.SetBlockMeshModified(-1);
            hexaBlocking.UpdateBlockMesh();
            CreatedBlocking = blocking;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
