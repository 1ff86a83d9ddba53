/*
 * Draws a preview of one pattern member that is a coordinate system, and provides the base class
 * for such previews, which draw nothing and ignore picking and mouse input. Render first resolves
 * a GraphicsScene from the graphics it is given. It then derives a scale factor from the view, so
 * axes keep a usable size while zoomed or roaming. It composes the member's transform with the
 * coordinate system's transform from its master and draws the axes at the master's origin, without
 * selection styling. The base constructor attaches each preview to its parent when one is given,
 * and Clone builds a detached copy.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class CoordinateSystemPatternMemberPreview: BasePatternMemberPreview
    {
        /// <summary>
        /// Coordinate system being previewed; its handedness, axis labels and master supply
        /// everything drawn except the pattern offset.
        /// </summary>
        private readonly ICoordinateSystem coordinateSystem;
        /// <summary>
        /// Pattern offset for this member, applied before the master transform when the axes are
        /// drawn.
        /// </summary>
        private readonly Matrix transform;

        public CoordinateSystemPatternMemberPreview(UIObject parent, ICoordinateSystem coordinateSystem, Matrix transform):
            base(parent)
        {
            this.coordinateSystem = coordinateSystem;
            this.transform = transform;
        }
        
        public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
        {
            // calculate pixel size adjustment, necessary to minimize issues with z buffer resolution while roaming
            GraphicsScene scene = GetScene(graphics);
            // Without a resolvable scene there is nothing to draw into, but true is still
            // returned.
            if (scene == null)
                return true;
            double pixelSizeAdjust = GetPixelSizeAdjust(scene);
            // update label values
            bool isLeftHanded = this.coordinateSystem.IsLeftHanded;
            string xAxisLabel = CoordinateSystemDrawMethods.GetAxisLabel(this.coordinateSystem, AxisId.X);
            string yAxisLabel = CoordinateSystemDrawMethods.GetAxisLabel(this.coordinateSystem, AxisId.Y);
            string zAxisLabel = CoordinateSystemDrawMethods.GetAxisLabel(this.coordinateSystem, AxisId.Z);
            ICoordinateSystem parent = this.coordinateSystem.GetMaster<ICoordinateSystem>();
            Matrix parentTransform = this.coordinateSystem.GetTransformFromMaster();

            // Composition order matters: the member transform is multiplied on the left of the
            // master transform, and the result is drawn around the master's origin, not this
            // system's own origin.
            CoordinateSystemDrawMethods.DrawRoot(
                parent.Origin, 
                transform * parentTransform, 
                scene, 
                SelectionStyle.None, 
                false, 
                pixelSize, 
                pixelSizeAdjust, 
                false, 
                false, 
                isLeftHanded, 
                xAxisLabel, 
                yAxisLabel, 
                zAxisLabel);
                
                  
            return true;
        }

        /// <summary>
        /// Returns a factor of at most 1.0; it stays 1.0 unless a threshold is passed. Perspective
        /// fly-through with far minus near = 100 gives 5/100 = 0.05. Perspective orbit at zoom 8
        /// gives 2/8 = 0.25. Orthographic at zoom 10 gives 5/10 = 0.5. Orthographic at zoom 3 stays
        /// 1.0.
        /// </summary>
        private static double GetPixelSizeAdjust(GraphicsScene scene)
        {
            // scale all coordinate systems by the minimum of either 2x zoom or 5 meters so it works
            // reasonably in most scenarios. We could compute this based off the scene size, but that
            // doesn't help when roaming as we may be zoomed out but not looking at the entire scene
            double pixelSizeAdjust = 1.0;
            if (scene.IsPerspectiveView)
            {
                // for perspective view, use clip planes
                if (scene.FlyThrough)
                {
                    // clip to 5 meters
                    double max = scene.farPlane - scene.nearPlane;
                    // Depth ranges of 5 or less keep the full size, so the factor can only shrink
                    // the axes.
                    if (max > 5.0)
                    {
                        pixelSizeAdjust = 5.0 / max;
                    }
                }
                else if (scene.Zoom > 2.0)
                {
                    // scale to about 2x zoom
                    pixelSizeAdjust = 2.0 / scene.Zoom;
                }
            }
            else if (scene.Zoom > 5.0)
            {
                // scale to about 5 meters
                pixelSizeAdjust = 5.0 / scene.Zoom;
            }
            return pixelSizeAdjust;
        }
        /// <summary>
        /// Accepts either a scene directly or a TransformedGraphics whose OriginalScene is a scene;
        /// any other graphics yields null.
        /// </summary>
        private static GraphicsScene GetScene(IGraphics graphics)
        {
            GraphicsScene scene = graphics as GraphicsScene;
            if (scene != null)
                return scene;

            TransformedGraphics transformed = graphics as TransformedGraphics;
            if (transformed == null)
                return null;

            scene = transformed.OriginalScene as GraphicsScene;
            return scene;
        }

        public override BasePatternMemberPreview Clone()
        {
            // A null parent makes the base constructor skip parent.Add, so the copy is not
            // attached anywhere until its caller adds it.
            return new CoordinateSystemPatternMemberPreview(null, this.coordinateSystem, this.transform);
        }
    }
    /// <summary>
    /// Inert preview base: it contributes no hits, box selections or mouse handling, so previews
    /// are only visual and never take input from the active tool.
    /// </summary>
    internal abstract class BasePatternMemberPreview: UIObject
    {
        public abstract BasePatternMemberPreview Clone();

        protected BasePatternMemberPreview(UIObject parent):base(parent)
        {
            // Only attaches when a parent exists, which lets Clone create free-standing copies.
            if(parent != null)
                parent.Add(this);
        }

        public virtual bool IsBoxSelected(PickBoxInfo pickBoxInfo)
        {
            return false;
        }

        /// <summary>
        /// Prefers the context reported by the window's active tool, so previews resolve positions
        /// in the same space the tool works in. It falls back to the base context when there is no
        /// active tool or the tool reports null.
        /// </summary>
        public override IInteractionContext CurrentContext
        {
            get
            {
                if (Window.ActiveTool == null)
                    return base.CurrentContext;
                return ((IHasCurrentContext)Window.ActiveTool).CurrentContext ?? base.CurrentContext;
            }
        }

        public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
        {
            return SelectionHit.Empty;
        }

        public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
        {
            // do nothing
            return true;
        }

        public override bool AbortMouseOperation()
        {
            // do nothing
            return false;
        }

        public override MouseOperation MouseOperation
        {
            get { return MouseOperation.None; }
        }

        public override void MouseDown(ILine cursorRay)
        {
            // do nothing
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            // do nothing
            return false;
        }

        public override void EndDrag(ILine cursorRay)
        {
            // do nothing
        }
    }
}
