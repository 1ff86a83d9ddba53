/*
 * Treats the scene camera as a whole as an object that can be edited. It follows the same pattern
 * as the position and target proxies: a lazily resolved scene, world-space values taken through
 * the inverse of WorldProjection, and a flag that mutes OnViewProjectionChanged while Transform
 * runs. It differs in two ways. Transform always passes true as the last argument of
 * TransformCamera, and the bounding box sits at the midpoint between eye and target instead of at
 * the eye.
 */
using System;
using OblaLio;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public class CameraProxy : ImplicitEvaluation<ICameraProxy>, ICameraProxy
    {
        private int sceneIndex;
        private GraphicsScene scene;
        private IFrame frame;
        /// <summary>
        /// While true, OnViewProjectionChanged leaves the selection point alone; only Transform
        /// sets it, and only around its host-window call.
        /// </summary>
        public bool IgnoreProjectionChanged;

        public GraphicsScene Scene
        {
            get
            {
                // After Reset the scene is looked up again by sceneIndex in the active scene's
                // host window.
                if (scene == null)
                    scene = scene = GraphicsSceneContext.ActiveScene.HostWindow.Scenes[sceneIndex];
                return scene;
            }
        }

        public CameraProxy(IEvaluation parent, GraphicsScene scene)
            : base(parent)
        {
            sceneIndex = scene.SceneIndex;
            this.scene = scene;
        }

        public IFrame CameraFrame
        {
            get
            {
                Matrix wpi = Scene.CameraScene.WorldProjection.Inverse;
                Point3D position = wpi * Scene.CameraScene.CameraPosition;
                Point3D target = wpi * Scene.CameraScene.CameraTarget;
                Direction ydir = wpi * Scene.CameraScene.CameraUp.Direction;
                // The frame's origin is the eye, its y axis is up, and its z axis is up crossed
                // with the eye-to-target direction.
                Direction zdir = Direction.Cross(ydir, (target - position).Direction);
                this.frame = new Frame(position, zdir, ydir);
                return this.frame;
            }
        }

        public void OnViewProjectionChanged(IGraphics scene)
        {
            if (!(this.IgnoreProjectionChanged || this.Scene.CameraScene == null))
            {
                Point3D position = this.Scene.CameraScene.WorldProjection.Inverse * this.Scene.CameraScene.CameraPosition;
                SelectionPoint singleSelectionPoint = this.Scene.HostWindow.RootContext.SingleSelectionPoint;
                // The new selection point keeps the previous Target but sits at the camera's world
                // position.
                SelectionPoint point2 = new SelectionPoint(singleSelectionPoint.Target, position, null);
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
            // A null scene leaves sceneIndex unchanged, so the Scene getter can still find it.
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
            get => ((IDeleteStateProvider)base.Parent).IsDeleted;
        }

        public void Transform(Matrix trans)
        {
            if (!trans.IsIdentity)
            {
                this.IgnoreProjectionChanged = true;
                // Unlike the other proxies, this does not depend on the active tool's handle.
                this.Scene.HostWindow.TransformCamera(this.Scene.CameraScene, trans, true);
                this.IgnoreProjectionChanged = false;
            }
        }

        public Box GetBoundingBox(Matrix trans)
        {
            // Applying trans after the inverse projection maps the camera values straight from
            // camera-scene space into the caller's space.
            Matrix transform = trans * this.Scene.CameraScene.WorldProjection.Inverse;
            Point3D position = transform * this.Scene.CameraScene.CameraPosition;
            Point3D target = transform * this.Scene.CameraScene.CameraTarget;
            // Example: an eye at (0,0,10) and a target at (0,0,0) give a box at the single point
            // (0,0,5).
            position = (position + target) * 0.5;
            return new Box(position);
        }

        public IPlane CameraPlane
        {
            get
            {
                Matrix wpi = Scene.CameraScene.WorldProjection.Inverse;
                Point3D position = wpi * Scene.CameraScene.CameraPosition;
                Point3D target = wpi * Scene.CameraScene.CameraTarget;
                Direction ydir = wpi * Scene.CameraScene.CameraUp.Direction;
                // The normal uses target-to-eye, opposite to CameraFrame's z axis.
                Direction zdir = Direction.Cross(ydir, (position - target).Direction);
                return new Plane(position, zdir, ydir);
            }
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new CameraProxyMoniker<TEvaluation>();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // These proxies cannot be instanced.
            throw new NotSupportedException();
        }

        public IMoniker<ICameraProxy> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ICameraProxy>(sourceContext);
        }
    }
}
