using System;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
    #region Camera

    /// <summary>
    /// Represents the camera of a <see cref="GraphicsWindow"/>.
    /// </summary>
    [Serializable]
    public struct Camera
    {
        /// <summary>
        /// Takes a copy of the selected view's camera state at construction time. Later changes to
        /// the view do not show in this struct.
        /// </summary>
        internal Camera(IInteractionWindow window)
        {
            GraphicsScene sceneView = window.SelectedView;
            this.position = sceneView.CameraPosition;
            this.direction = sceneView.CameraDirection;
            // Only the direction of CameraUp is kept. Its position is dropped.
            this.upDirection = sceneView.CameraUp.Direction;
            this.isPerspectiveView = sceneView.IsPerspectiveView;
            this.zoom = sceneView.Zoom;
        }

        readonly OblaLio.Geometry.Point3D position;

        /// <summary>
        /// Position of the camera.
        /// </summary>
        public OblaLio.Api.V23.Geometry.Point Position
        {
            get { return OblaLio.Api.V23.Geometry.Point.Wrap(position); }
        }

        readonly OblaLio.Geometry.Direction direction;

        /// <summary>
        /// Direction the camera is pointing.
        /// </summary>
        public Direction LookDirection
        {
            get { return Direction.Wrap(direction); }
        }

        readonly OblaLio.Geometry.Direction upDirection;

        /// <summary>
        /// Camera's notion of up
        /// </summary>
        public Direction UpDirection
        {
            get { return Direction.Wrap(upDirection); }
        }

        /// <summary>
        /// Gets the type of view this camera produces.
        /// </summary>
        public CameraType Type
        {
            // Derived from the stored flag. Any view that is not perspective is reported as
            // orthographic.
            get { return this.isPerspectiveView ? CameraType.Perspective : CameraType.Orthographic; }
        }

        readonly bool isPerspectiveView;

        readonly double zoom;

        /// <summary>
        /// Gets how close or far the camera is from the object.
        /// </summary>
        public double Zoom
        {
            get { return this.zoom; }
        }
    }
    #endregion Camera
}
