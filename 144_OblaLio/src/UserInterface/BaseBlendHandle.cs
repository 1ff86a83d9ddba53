/*
 * Shared base for handles that show blend previews. The preview dictionary is not owned here: it
 * is fetched on every access from the blend puller of the active pull tool, so all preview work
 * does nothing when another tool or puller is active. Enabling the handle rebuilds the previews
 * through the overridable CreatePreviewBodies, and disabling disposes and empties them.
 * RenderPreview draws whatever the dictionary holds into the underlying graphics scene.
 */
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Collections.Generic;
namespace OblaLio.UserInterface
{
    internal abstract class BaseBlendHandle : AbstractHandle, ICustomRender, IPreviewRender
    {
        /// <summary>
        /// Backs IsPreview. It starts true, and this class only stores it and never reads it.
        /// </summary>
        private bool isPreview=true;
        public BaseBlendHandle(IInteractionWindow window)
            : base(window)
        { }

        #region IInteractionHandler

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            // Enabling builds the previews at once and disabling disposes them, so previews exist
            // only while the handle is on.
            set
            {
                base.IsEnabled = value;
                if (value)
                    UpdatePreviewBody();
                else
                    ClearPreviewBody();
            }
        }

        public override void GetDragThresholdParameters(ref int pixels, ref int milliseconds)
        {
            // Only the time threshold is set to zero, so a drag starts at once. The pixel
            // threshold keeps the value the caller passed in.
            milliseconds = 0;
        }

        public override bool AbortMouseOperation()
        {
            return false;
        }

        #endregion IInteractionHandler

        #region ICustomRender

        public virtual bool Render(IGraphics render, double pixelSize, bool highLight) { return true; }

        public virtual void RenderPreview(IGraphics render, double pixelSize)
        {
            IDictionary<ISolidBody, BodyDisplay> previews = Previews;
            if ((previews == null) || (previews.Count == 0))
                return;
            // A transformed wrapper is unwrapped to its original scene, because only a
            // GraphicsScene can draw preview bodies. Any other renderer draws nothing.
            TransformedGraphics newRender = render as TransformedGraphics;
            if (newRender != null)
                render = newRender.OriginalScene;
            GraphicsScene scene = render as GraphicsScene;
            if (scene == null)
                return;
            scene.DrawPreviewBodies(Previews, ColorHsv.GetColor(LayerHue.Blue), 40, true, true);
        }

        #endregion ICustomRender

        #region IPreviewRender

        public virtual bool IsPreview
        {
            get { return this.isPreview; }
            set
            {
                this.isPreview = value;
            }
        }

        #endregion IPreviewRender

        #region Previews

        protected void UpdatePreviewBody()
        {
            // Old previews are disposed first, so the dictionary holds only this rebuild's bodies.
            // The scenes are refreshed only when new bodies were added.
            ClearPreviewBody();
            IDictionary<ISolidBody, BodyDisplay> previews = Previews;
            if (previews != null)
            {
                IDictionary<ISolidBody, BodyDisplay> newBodies = this.CreatePreviewBodies();
                if ((newBodies != null) && (newBodies.Count > 0))
                {
                    foreach (KeyValuePair<ISolidBody, BodyDisplay> keyValue in newBodies)
                        previews[keyValue.Key] = keyValue.Value;
                    Window.UpdateScenes();
                }
            }
        }

        /// <summary>
        /// The default returns an empty dictionary, which leaves the previews cleared. Subclasses
        /// override it to supply bodies and their displays.
        /// </summary>
        protected virtual IDictionary<ISolidBody, BodyDisplay> CreatePreviewBodies()
        {
            return Collections.EmptyDictionary<ISolidBody, BodyDisplay>.Default;
        }

        protected void ClearPreviewBody()
        {
            IDictionary<ISolidBody, BodyDisplay> previews = Previews;
            if (previews == null)
                return;
            foreach (KeyValuePair<ISolidBody, BodyDisplay> keyValue in previews)
            {
                // Bodies that are already deleted are skipped, and null keys or values are
                // allowed. After disposal the shared dictionary is emptied in place.
                if ((keyValue.Key != null) && !keyValue.Key.IsDeleted)
                    keyValue.Key.Dispose();
                if (keyValue.Value != null)
                    keyValue.Value.Dispose();
            }
            previews.Clear();
        }

        protected IDictionary<ISolidBody, BodyDisplay> Previews
        {
            get
            {
                // This is looked up on each access rather than cached, so it follows tool and
                // puller changes. It is null when the active tool is not a PullTool or its puller
                // is not a BlendPuller.
                PullTool pull = Window.ActiveTool as PullTool;
                if (pull == null)
                    return null;
                BlendPuller blender = pull.ActivePuller as BlendPuller;
                if (blender == null)
                    return null;
                return blender.Previews;
            }
        }

        #endregion Previews
    }
}
