using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Drags a block point with the cursor: it moves by the offset between the cursor ray where the drag starts and
    /// where it ends, measured at the point; a block vertex is moved by the block modeler
    /// (IHexaBlocking.SetVertexLocation, its dependents with it), another block point takes the new position. The
    /// blocking then refreshes its block entities and block mesh.
    /// </summary>
    public class DragBlockVertexCommand : WindowCommand, ICommand
    {
        private readonly IBlockPoint point;
        private readonly ILine startLine;
        private readonly ILine endLine;

        public DragBlockVertexCommand(IInteractionWindow window, IBlockPoint point, ILine startLine, ILine endLine)
            : base(window)
        {
            Argument.IsNotNull("point", point);
            Argument.IsNotNull("startLine", startLine);
            Argument.IsNotNull("endLine", endLine);
            this.point = point;
            this.startLine = startLine;
            this.endLine = endLine;
        }

        public string Name
        {
            get { return "Drag Block Vertex"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IBlocking blocking = point.IsDeleted ? null : BlockingHelper.GetBlocking(new IEvaluation[] { point });
            IHexaBlocking hexaBlocking = blocking != null && !blocking.IsDeleted ? blocking.GetHexaBlocking() : null;
            if (hexaBlocking == null)
                throw CommandException.Create(Name, point);
            Point3D position = point.Position;
            Point3D moved = position + (Project(endLine, position) - Project(startLine, position));
            if (point is IBlockVertex vertex)
                hexaBlocking.SetVertexLocation(vertex, moved);
            else
                point.Position = moved;
            hexaBlocking.AddUndoAction();
            blocking.UpdateBlockEntities();
            hexaBlocking.SetBlockMeshModified();
            hexaBlocking.UpdateBlockMesh();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        private static Point3D Project(ILine line, Point3D position)
        {
            Vector along = new Vector(line.Direction);
            return line.Origin + along * Vector.Dot(position - line.Origin, along);
        }
    }
}
