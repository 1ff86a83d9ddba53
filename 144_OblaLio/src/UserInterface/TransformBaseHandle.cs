/*
 * Base for axis-bound transform handles. It stores the handle axis and a snapped flag that
 * subclasses set while snapping. It decides which handle survives a rebuild of the handle set and
 * when a handle draws as enabled. It renders the selected faces, edges and reference images moved
 * by the current transformation as a preview. It also registers as a keyboard handler but consumes
 * no key.
 */
using System.Windows.Forms;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal abstract class TransformBaseHandle : TrackTransformHandle, IKeyboardHandler
    {
        private readonly HandleAxis handleAxis;
        private bool snapped;

        public TransformBaseHandle(string handleName, IInteractionWindow window, Point3D location, HandleAxis handleAxis)
            : base(handleName, window, location)
        {
            this.handleAxis = handleAxis;
        }
        
        public HandleAxis HandleAxis
        {
            get { return this.handleAxis; }
        }

        protected bool Snapped
        {
            get { return this.snapped; }
            set { this.snapped = value; }
        }

        /// <summary>
        /// A new handle replaces another only if it has the same concrete type and a direction
        /// parallel to the other's. Any other handle kind never matches.
        /// </summary>
        protected override bool IsSurvivorOf(UIObject other)
        {
            TransformBaseHandle handle = other as TransformBaseHandle;
            if (handle == null)
                return false;
            if (!this.Direction.IsParallelTo(handle.Direction))
                return false;
            return this.GetType() == handle.GetType();
        }

        /// <inheritdoc/>
        protected virtual bool IsHandleEnabled
        {
            // A handle is enabled when no handle is selected or when it is the selected one, so
            // selecting one handle dims all the others.
            get
            {
                IInteractionHandler selectedHandle = this.SelectedHandle;
                return selectedHandle == null || selectedHandle == this;
            }
        }
        
        /// <summary>
        /// Renders the selected faces, edges and reference images as a preview of the transformation
        /// </summary>
        /// <param name="render"></param>
        /// <param name="pixelSize"></param>
        public override void RenderPreview(IGraphics render, double pixelSize)
        {
            // Faces, edges and reference images are each filtered from the current selection and
            // previewed with the same Transformation.
            ToolHelper.RenderPreview(render, CurrentContext.FilterSelection<INominalFace>(), Transformation);
            ToolHelper.RenderPreview(render, CurrentContext.FilterSelection<INominalEdge>(), Transformation);
            render.RenderPreview(CurrentContext.FilterSelection<IRefImage>(), Transformation);
        }

        /// <summary>
        /// Returning false from all three key methods leaves every key event to other handlers.
        /// </summary>
        bool IKeyboardHandler.ProcessKeyDown(KeyEventArgs e)
        {
            return false;
        }

        bool IKeyboardHandler.ProcessKeyPress(KeyPressEventArgs e)
        {
            return false;
        }

        bool IKeyboardHandler.ProcessKeyUp(KeyEventArgs e)
        {
            return false;
        }
    }
}
