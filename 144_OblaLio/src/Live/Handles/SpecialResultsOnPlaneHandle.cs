using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using OblaLio.VisualizationTool;
using DxWrapper;
using HandleAxis = OblaLio.UserInterface.HandleAxis;

namespace OblaLio.Live.Handles
{
    /// <summary>
    /// Translate handle on a plane
    /// </summary>
    internal class SpecialResultsOnPlaneHandle : TranslateHandleOnPlane, ISpecialResultsHandle, IHasHandleGroup
    {
        /// <summary>
        /// Owning group; its ExpandHandles and Visible flags gate drawing and picking.
        /// </summary>
        private readonly ISpecialResultsHandleGroup handleGroup;

        /// <summary>
        /// Translate handle on a plane
        /// </summary>
        /// <param name="handleGroup"></param>
        /// <param name="window"></param>
        /// <param name="circle"></param>
        /// <param name="handleAxis"></param>
        public SpecialResultsOnPlaneHandle(ISpecialResultsHandleGroup handleGroup, IInteractionWindow window, ICircle circle, HandleAxis handleAxis) 
            : base(window, circle, handleAxis)
        {
            this.handleGroup = handleGroup;
        }

        /// <summary>
        /// Group this handle belongs to
        /// </summary>
        public ISpecialResultsHandleGroup HandleGroup
        {
            get { return handleGroup; }
        }

        /// <summary>
        /// Support tooltip
        /// </summary>
        public bool MouseInHandle { get; set; }

        /// <summary>
        /// Currently always returns false
        /// </summary>
        public bool AllowPreselection
        {
            get { return false; }
        }

        /// <summary>
        /// Renders the handle
        /// </summary>
        /// <param name="render">IGraphics object</param>
        /// <param name="pixelSize">Pixel size</param>
        /// <param name="highLight">If highlighted or not</param>
        /// <returns>True if rendered</returns>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // Same collapsed-or-hidden gate as the other handles, checked before any base drawing.
            if (!HandleGroup.ExpandHandles || !HandleGroup.Visible)
            {
                return false;
            }
            return base.Render(render, pixelSize, highLight);
        }

        /// <summary>
        /// Suppresses selection while the handle group is collapsed or hidden
        /// </summary>
        /// <param name="primaryView">True if in primary view</param>
        /// <returns>True if selection is suppressed</returns>
        protected override bool SuppressHandleSelection(bool primaryView)
        {
            return !HandleGroup.ExpandHandles || !HandleGroup.Visible;
        }
    }
}
