using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The sketch-on-solid handler's undo snapshot: the clicked points with what each lies on, the
    /// click count, the target body, the vertex being edited and the mouse operation.
    /// </summary>
    public struct SketchOnSolidHandlerState : IUIState
    {
        public IList<KeyValuePair<Point3D, IEvaluation>> Vertices;
        public int CurrentState;
        public INominalBody TargetNomBody;
        public bool IsEditing;
        public int EditingVertex;
        public MouseOperation MouseOperation;
        public bool IsPeriodic;

        public static SketchOnSolidHandlerState Empty => new SketchOnSolidHandlerState()
        {
            Vertices = Collections.EmptyList<KeyValuePair<Point3D, IEvaluation>>.Default,
            CurrentState = 0,
            TargetNomBody = null,
            IsEditing = false,
            EditingVertex = -1,
            MouseOperation = MouseOperation.None,
            IsPeriodic = false
        };

        /// <summary>
        /// Undo label shown to the user for every state of this type.
        /// </summary>
        public string Name => Resources.UndoEditSpline;
    }
}
