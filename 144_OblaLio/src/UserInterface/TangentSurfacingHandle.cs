/*
 * Blend handle that previews a tangent surface built from the current design selection, rebuilding
 * it whenever the selection or preselection changes. Its window event subscriptions last only
 * while it is enabled. The handle takes no part in picking or dragging: it reports no hit and
 * ignores mouse movement.
 */
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Collections.Generic;
using OblaLio.UserInterface;
using System;

namespace OblaLio.UserInterface
{
    internal class TangentSurfacingHandle : BaseBlendHandle
    {
        public TangentSurfacingHandle(IInteractionWindow window)
            : base(window)
        { }

        #region IInteractionHandler

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // The base setter runs first, so the preview is built or cleared before the
                // subscriptions change. Removing with new delegate instances works because C#
                // delegates compare by target and method.
                base.IsEnabled = value;
                if (value)
                {
                    this.Window.PreselectionChanged += new EventHandler(Window_PreselectionChanged);
                    this.Window.SelectionChanged += new SelectionEventHandler(Window_SelectionChanged);
                }
                else
                {
                    this.Window.PreselectionChanged -= new EventHandler(Window_PreselectionChanged);
                    this.Window.SelectionChanged -= new SelectionEventHandler(Window_SelectionChanged);
                }
            }
        }

        private void Window_PreselectionChanged(object sender, EventArgs e)
        {
            IDesignContext context = GetActiveContext<IDesignContext>();
            if (context == null)
                return;
            // With two or more selected objects, preselection changes are ignored. With zero or
            // one, the preview follows the hovered point unless that point is already selected.
            if (1 < context.Selection.Count)
                return;
            if (context.SelectionPoints.Contains(context.PreselectionPoint))
                return;

            UpdatePreviewBody();
        }

        private void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            UpdatePreviewBody();
        }

        public override void MouseDown(ILine cursorRay) { }

        public override bool MouseMoved(ILine cursorRay) { return true; }

        public override void EndDrag(ILine cursorRay)
        {
            this.Window.ActiveView.UpdateScene(UpdateSceneType.DrawOrderOnly);
        }

        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            return SelectionHit.Empty;
        }
        #endregion

        protected override IDictionary<ISolidBody, BodyDisplay> CreatePreviewBodies()
        {
            Dictionary<ISolidBody, BodyDisplay> previews = new Dictionary<ISolidBody, BodyDisplay>();
            // Previews is null unless a blend puller is active, in which case an empty dictionary
            // is returned. The surface is computed only when there is a place to show it.
            if (Previews != null)
            {
                IDesignContext activeContext = GetActiveContext<IDesignContext>();
                ISolidBody body = TangentSurfaceHelper.MakeTangentSurface(activeContext, null, true);
                if (body != null)
                {
                    var display = new BodyDisplayTmp(body, true);
                    // The body is faceted at the scene's tessellation quality. UpdatePreviewBody
                    // then copies the pair into the shared dictionary, and ClearPreviewBody later
                    // disposes it.
                    display.BuildBodyFaceting(true, GraphicsSceneContext.TessellationQuality, 0, null);
                    previews.Add(body, display);
                }
            }
            return previews;
        }
    }
}
