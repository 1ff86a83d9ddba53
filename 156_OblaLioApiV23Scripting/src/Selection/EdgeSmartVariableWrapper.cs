/*
 * Specialises the curve wrapper for design edges. Edge reinterprets Curve as IDesignEdge, and
 * smoothness and concavity are read from the master edge's shape. Faces and Parent build new
 * selection wrappers on each access.
 */
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Private;
using OblaLio.Api.V23.Scripting.Extensions;
using OblaLio.Api.V23.Unsupported;
using Edge = OblaLio.Api.V23.Modeler.Edge;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class EdgeSmartVariableWrapper : CurveSmartVariableWrapper, IEdgeItem
    {
        public bool IsSmooth { get => this.Edge.Master.Shape.IsSmooth; }

        public bool IsConcave { get => this.Edge.Master.Shape.IsConcave; }

        public IFaceSelection Faces { get => new FaceSelection(this.Edge.Faces); }

        public IDesignEdge Edge { get => this.Curve as IDesignEdge; }

        public IBodyItem Parent { get => new BodyItem(this.Edge.Parent); }

        internal EdgeSmartVariableWrapper(IScriptSmartVariable smartVariable) : base(smartVariable)
        {
        }
    }
}
