/*
 * Undoable UI state for a sketch handler holding vertices, the current mouse operation and an
 * integer state; Empty builds a fresh value on each access, and Name supplies the undo caption.
 */
using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    ///\ingroup Group_Custom
    public struct SketchHandlerState : IUIState
    {
        public IList<Point3D> Vertices;
        public MouseOperation MouseOperation;
        public int CurrentState;

        public static SketchHandlerState Empty => new SketchHandlerState()
        {
            Vertices = Collections.EmptyList<Point3D>.Default,
            MouseOperation = MouseOperation.None,
            CurrentState = 0
        };

        public string Name => Resources.UndoEditSpline;
    }

}
