using System.Collections.Generic;
using System.Linq;
using BriveVik.MeshModeler;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an AmiSetFaceMeshTypeCommand: the faces, the mapped mesh method (as its number) and the
    /// number of divisions, the corner, end and side points (as script selections; no corner selection when none was
    /// given) and the auto-mesh flag. The element shape comes from the method: the mixed and fill methods give the
    /// mixed and fill shapes, every other method a mapped mesh.
    /// </summary>
    public class AmiSetFaceMeshTypeCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<INominalFace> faces;
        private readonly ICollection<IEdgePoint> corners;
        private readonly ICollection<IEdgePoint> ends;
        private readonly ICollection<IEdgePoint> sides;

        public AmiSetFaceMeshTypeCommandInitializer(IInteractionWindow window, ICollection<INominalFace> faces, int method, int numberDivisions,
            ICollection<IEdgePoint> corners, ICollection<IEdgePoint> ends, ICollection<IEdgePoint> sides, bool autoMesh, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.faces = faces ?? new List<INominalFace>();
            this.corners = corners;
            this.ends = ends ?? new List<IEdgePoint>();
            this.sides = sides ?? new List<IEdgePoint>();
            Method = (MapMeshMethod)method;
            NumberDivisions = numberDivisions;
            AutoMesh = autoMesh;
            if (Method == MapMeshMethod.MapMeshTriMixed)
                ElementShape = ElementShapeType.Mixed;
            else if (Method == MapMeshMethod.MeshedTriFill)
                ElementShape = ElementShapeType.Fill;
            else
                ElementShape = ElementShapeType.Mapped;

            var generator = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger;
            FaceSelection = generator.GenerateSelection(this.faces.Cast<IEvaluation>().ToList());
            CornerPoints = corners == null ? null : generator.GenerateSelection(corners.Cast<IEvaluation>().ToList());
            EndPoints = generator.GenerateSelection(this.ends.Cast<IEvaluation>().ToList());
            SidePoints = generator.GenerateSelection(this.sides.Cast<IEvaluation>().ToList());
        }

        public MapMeshMethod Method { get; private set; }

        public int NumberDivisions { get; private set; }

        public ElementShapeType ElementShape { get; private set; }

        public bool AutoMesh { get; private set; }

        /// <summary>The faces, as the script selects them.</summary>
        public IScriptSelectionObject FaceSelection { get; private set; }

        /// <summary>The corner points, as the script selects them; null when no corners were given.</summary>
        public IScriptSelectionObject CornerPoints { get; private set; }

        public IScriptSelectionObject EndPoints { get; private set; }

        public IScriptSelectionObject SidePoints { get; private set; }

        public override ICommand GetCommand()
        {
            var inputs = new FaceStyleInputs
            {
                ConstrainBoundary = MapMeshConstrainBoundary.No,
                NumberDivision = NumberDivisions,
                Method = Method,
                ElementSize = 0d,
                ActiveSize = ActiveMapSize.None,
                MeshType = MapMeshType.MappedMesh
            };
            return new AmiSetFaceMeshTypeCommand(window ?? InteractionWindow.ActiveWindow, faces, ElementShape, inputs, corners, ends, sides, AutoMesh);
        }
    }
}
