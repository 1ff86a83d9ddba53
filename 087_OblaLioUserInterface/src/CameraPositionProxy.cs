/*
 * Treats the scene camera's eye position as an object that can be edited. It reads position,
 * target and up from the scene's camera scene and maps them to world space through the inverse of
 * WorldProjection. From these it builds a frame, a plane, a centre and a point-sized bounding box.
 * Transform sends an edit to the host window, and OnViewProjectionChanged moves the root context's
 * single selection point to the camera. The scene is kept both as a reference and as an index, so
 * after Reset it is found again by index.
 */
using System;
using OblaLio;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public class CameraPositionProxy : ImplicitEvaluation<ICameraPositionProxy>, ICameraPositionProxy
    {
        private int sceneIndex;
        private GraphicsScene scene;
        private IFrame frame;
        /// <summary>
        /// Set only while Transform's host-window call runs, so the projection change that call
        /// causes does not rewrite the selection point.
        /// </summary>
        public bool IgnoreProjectionChanged;

        public GraphicsScene Scene
        {
            get
            {
                // A null field, after Reset or after Update with null, is resolved by the stored
                // index in the active scene's host window, so that index must still be valid
                // there.
                if (scene == null)
                    scene = scene = GraphicsSceneContext.ActiveScene.HostWindow.Scenes[sceneIndex];
                return scene;
            }
        }

        public CameraPositionProxy(IEvaluation parent, GraphicsScene scene)
            : base(parent)
        {
            sceneIndex = scene.SceneIndex;
            this.scene = scene;
        }

        public IFrame CameraPositionFrame
        {
            get
            {
                // Camera values live in the camera scene's projected space; this inverse brings
                // each one back to world coordinates.
                Matrix wpi = Scene.CameraScene.WorldProjection.Inverse;
                Point3D position = wpi * Scene.CameraScene.CameraPosition;
                Point3D target = wpi * Scene.CameraScene.CameraTarget;
                Direction ydir = wpi * Scene.CameraScene.CameraUp.Direction;
                // The z axis is up crossed with the viewing direction (target minus position);
                // Plane below crosses with the reversed direction, so its normal points the other
                // way.
                Direction zdir = Direction.Cross(ydir, (target - position).Direction);
                this.frame = new Frame(position, zdir, ydir);
                return this.frame;
            }
        }

        public void OnViewProjectionChanged(IGraphics scene)
        {
            if (!(this.IgnoreProjectionChanged || this.Scene.CameraScene == null))
            {
                Point3D cameraPosition = this.Scene.CameraScene.WorldProjection.Inverse * this.Scene.CameraScene.CameraPosition;
                SelectionPoint singleSelectionPoint = this.Scene.HostWindow.RootContext.SingleSelectionPoint;
                // Keeps the old selection point's Target and moves the point to the camera's world
                // position.
                SelectionPoint point2 = new SelectionPoint(singleSelectionPoint.Target, cameraPosition, null);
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
            // The index is refreshed only for a non-null scene; with null the old index stays so
            // that Scene can resolve it later.
            if (this.scene != scene)
            {
                this.scene = scene;
                if (scene != null)
                {
                    this.sceneIndex = scene.SceneIndex;
                }
            }
        }

        public override void Delete()
        {
        }

        public bool IsDeleted
        {
            // Deletion state is the parent's, and the parent must implement IDeleteStateProvider
            // for this cast to succeed.
            get => ((IDeleteStateProvider)base.Parent).IsDeleted;
        }

        public void Transform(Matrix trans)
        {
            if (!trans.IsIdentity)
            {
                IInteractionTool tool = this.Scene.HostWindow.ActiveTool;
                // The camera target stays pinned unless the active tool's selected handle is a
                // rotate handle; the tool is cast to IHandleSite for this.
                bool pinCamTarget = !(((IHandleSite)tool).SelectedHandle is IRotateHandle);
                this.IgnoreProjectionChanged = true;
                this.Scene.HostWindow.TransformCameraPosition(this.Scene.CameraScene, trans, pinCamTarget);
                this.IgnoreProjectionChanged = false;
            }
        }

        public Box GetBoundingBox(Matrix trans)
        {
            Point3D worldPoint = trans * this.Center;
            // A box around the single transformed centre, with no extent.
            return new Box(worldPoint);
        }

        public Point3D Center
        {
            get => Scene.CameraScene.WorldProjection.Inverse * Scene.CameraScene.CameraPosition;
        }

        public IPlane Plane
        {
            get
            {
                Matrix wpi = Scene.CameraScene.WorldProjection.Inverse;
                Point3D position = wpi * Scene.CameraScene.CameraPosition;
                Point3D target = wpi * Scene.CameraScene.CameraTarget;
                Direction ydir = wpi * Scene.CameraScene.CameraUp.Direction;
                Direction zdir = Direction.Cross(ydir, (position - target).Direction);
                return new Plane(position, zdir, ydir);
            }
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The moniker ignores sourceContext and is created anew on each call.
            return new CameraPositionProxyMoniker<TEvaluation>();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            throw new NotSupportedException();
        }

        public IMoniker<ICameraPositionProxy> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ICameraPositionProxy>(sourceContext);
        }
    }
}
