/*
 * Provides a special-results handle that translates in the plane of the given circle and axis,
 * reusing the base plane-translate behaviour. It is drawn and pickable only when the group both
 * expands handles and renders hover handles, and it never allows preselection.
 */
using OblaLio.UserInterface;

namespace OblaLio.Disco.Handles
{
    internal class SpecialResultsOnPlaneHandle : TranslateHandleOnPlane, ISpecialResultsHandle, IHasHandleGroup
    {
        private SpecialResultsHandleGroup handleGroup;

        public SpecialResultsOnPlaneHandle(SpecialResultsHandleGroup handleGroup,
            IInteractionWindow window, OblaLio.Geometry.ICircle circle, HandleAxis handleAxis)
            : base(window, circle, handleAxis)
        {
            this.handleGroup = handleGroup;
        }

        public SpecialResultsHandleGroup HandleGroup
        {
            get { return handleGroup; }
        }

        public bool MouseInHandle { get; set; }

        #region Preselection

        public bool AllowPreselection
        {
            get { return false; }
        }

        #region IHandle Members

        /// <summary>
        /// Render and SuppressHandleSelection share one condition, so the handle is never pickable
        /// while it is not drawn.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (!HandleGroup.ExpandHandles || !HandleGroup.RenderHoverHandles)
            {
                return false;
            }

            return base.Render(render, pixelSize, highLight);
        }

        protected override bool SuppressHandleSelection(bool primaryView)
        {
            return !HandleGroup.ExpandHandles || !HandleGroup.RenderHoverHandles;
        }

        #endregion   // IHandle Members

        #endregion   // Preselection

    }
}
