/*
 * Treats the point the scene camera looks at as an object that can be edited. The frame, plane,
 * centre and bounding box are all built at the world-space target, which is taken through the
 * inverse of WorldProjection. Transform calls the host window's TransformCameraTarget while
 * OnViewProjectionChanged is muted, and at other times a projection change moves the root
 * context's single selection point to the target. The scene is resolved lazily by index, as in the
 * other camera proxies.
 */
using System;
using OblaLio;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public class CameraTargetProxy : ImplicitEvaluation<ICameraTargetProxy>, ICameraTargetProxy
    {
        private int sceneIndex;
        private GraphicsScene scene;
        private IFrame frame;
        /// <summary>
        /// Raised only around Transform's host-window call, so the change it causes does not move
        /// the selection point back.
        /// </summary>
        public bool IgnoreProjectionChanged;

        public GraphicsScene Scene
        {
            get
            {
                // A null field is resolved by the stored index in the active scene's host window.
                if (scene == null)
                    scene = GraphicsSceneContext.ActiveScene.HostWindow.Scenes[sceneIndex];
                return scene;
            }
        }

        public CameraTargetProxy(IEvaluation parent, GraphicsScene scene)
            : base(parent)
        {
            sceneIndex = scene.SceneIndex;
            this.scene = scene;
        }

        public IFrame CameraTargetFrame
        {
            get
            {
                Matrix wpi = Scene.CameraScene.WorldProjection.Inverse;
                Point3D target = wpi * Scene.CameraScene.CameraTarget;
                Point3D position = wpi * Scene.CameraScene.CameraPosition;
                Direction ydir = wpi * Scene.CameraScene.CameraUp.Direction;
                // Both the frame and Plane use position minus target here, so their normals agree
                // and point from the target toward the eye.
                Direction zdir = Direction.Cross(ydir, (position - target).Direction);
                // The origin is the target, not the eye.
                this.frame = new Frame(target, zdir, ydir);
                return this.frame;
            }
        }

        public void OnViewProjectionChanged(IGraphics scene)
        {
            // Nothing happens while the flag is set or when the scene has no camera scene.
            if (!(this.IgnoreProjectionChanged || this.Scene.CameraScene == null))
            {
                Point3D target = this.Scene.CameraScene.WorldProjection.Inverse * this.Scene.CameraScene.CameraTarget;
                SelectionPoint singleSelectionPoint = this.Scene.HostWindow.RootContext.SingleSelectionPoint;
                // The previous Target object is kept, and only the point's location moves to the
                // camera target in world coordinates.
                SelectionPoint point2 = new SelectionPoint(singleSelectionPoint.Target, target, null);
                this.Scene.HostWindow.RootContext.SingleSelectionPoint = point2;
            }
        }

        public void Reset()
        {
            this.scene = null;
        }

        public void Update(IEvaluation parent, GraphicsScene scene)
        {
            base.SetParent(parent);
            // The comparison goes through the Scene property, so a null field is first resolved
            // from the active window before being compared with the argument.
            if (this.Scene != scene)
            {
                this.scene = scene;
                if (scene != null)
                {
                    // A null argument keeps the previous index.
                    this.sceneIndex = scene.SceneIndex;
                }
            }
        }

        public override void Delete()
        {
        }

        public bool IsDeleted
        {
            get => ((IDeleteStateProvider)base.Parent).IsDeleted;
        }

        public void Transform(Matrix trans)
        {
            if (!trans.IsIdentity)
            {
                IInteractionTool tool = this.Scene.HostWindow.ActiveTool;
                // The eye position stays pinned unless the active tool's selected handle is a
                // rotate handle; the tool must implement IHandleSite.
                bool pinCamPosition = !(((IHandleSite)tool).SelectedHandle is IRotateHandle);
                this.IgnoreProjectionChanged = true;
                this.Scene.HostWindow.TransformCameraTarget(this.Scene.CameraScene, trans, pinCamPosition);
                this.IgnoreProjectionChanged = false;
            }
        }

        public Box GetBoundingBox(Matrix trans)
        {
            Point3D worldPoint = trans * this.Center;
            // A zero-size box at the transformed target.
            return new Box(worldPoint);
        }

        public Point3D Center
        {
            get => Scene.CameraScene.WorldProjection.Inverse * Scene.CameraScene.CameraTarget;
        }

        public IPlane Plane
        {
            get
            {
                Matrix wpi = Scene.CameraScene.WorldProjection.Inverse;
                Point3D target = wpi * Scene.CameraScene.CameraTarget;
                Point3D position = wpi * Scene.CameraScene.CameraPosition;
                Direction ydir = wpi * Scene.CameraScene.CameraUp.Direction;
                Direction zdir = Direction.Cross(ydir, (position - target).Direction);
                return new Plane(target, zdir, ydir);
            }
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // sourceContext is not used.
            return new CameraTargetProxyMoniker<TEvaluation>();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            throw new NotSupportedException();
        }

        public IMoniker<ICameraTargetProxy> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ICameraTargetProxy>(sourceContext);
        }
    }
}
