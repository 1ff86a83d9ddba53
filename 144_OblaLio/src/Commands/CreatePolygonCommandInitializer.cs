using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a CreatePolygonCommand: the centre, the end point, whether it gives the
    /// internal radius, the number of picked vertices, the number of sides and the normal.
    /// </summary>
    public class CreatePolygonCommandInitializer : ContextCommandInitializer, ISketchCommandInitializer
    {
        private readonly IInteractionContext interactionContext;
        private CreatePolygonCommand command;

        public CreatePolygonCommandInitializer(IRootContext rootContext, IInteractionContext context, Point3D startVertex, Point3D endVertex, bool useInternalRadius,
            int vertexCount, int polygonSides, Direction dirZ)
            : base(rootContext)
        {
            interactionContext = context;
            StartVertex = startVertex;
            EndVertex = endVertex;
            UseInternalRadius = useInternalRadius;
            VertexCount = vertexCount;
            PolygonSides = polygonSides;
            DirZ = dirZ;
        }

        public Point3D StartVertex { get; private set; }

        public Point3D EndVertex { get; private set; }

        public bool UseInternalRadius { get; private set; }

        public int VertexCount { get; private set; }

        public int PolygonSides { get; private set; }

        public Direction DirZ { get; private set; }

        public bool AddToPreScript
        {
            get { return false; }
        }

        /// <summary>The sketch curves made, once the command has run; null before.</summary>
        public ICollection<ISketchCurve> CreatedOrModifiedCurves
        {
            get { return command == null ? null : command.CreatedOrModifiedCurves; }
        }

        public override ICommand GetCommand()
        {
            command = new CreatePolygonCommand(Context, interactionContext, StartVertex, EndVertex, UseInternalRadius, VertexCount, PolygonSides, DirZ);
            return command;
        }
    }
}
