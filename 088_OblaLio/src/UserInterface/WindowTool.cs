/*
 * Base for tools tied to one interaction window. The tool stores only the window's Id and looks
 * the window up through InteractionWindow.FindWindow on every access. Adding, removing or clearing
 * handles refreshes that window's scenes, and the current context comes from a context factory
 * that subclasses can override. Dynamic plane work goes to a DynamicGridSketchToolPlugin
 * registered at construction, and rendering draws the window's custom render before the base
 * render.
 */
using OblaLio;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public abstract class WindowTool : CoreTool, IWindowTool, IHasIsActive
    {
        private readonly DynamicGridSketchToolPlugin dynamicPlanePlugin;
        private readonly int windowId;
        private readonly Flag avoidDynamicPlaneSetting = (Flag)false;

        /// <summary>
        /// The plugin is created and registered before the Id is read, and the window must
        /// implement IHostWindow or the cast throws.
        /// </summary>
        protected WindowTool(IInteractionWindow window)
        {
            this.dynamicPlanePlugin = new DynamicGridSketchToolPlugin(this);
            this.RegisterPlugin(this.dynamicPlanePlugin);
            this.windowId = ((IHostWindow)window).Id;
        }

        public virtual bool Require3DContext
        {
            get { return false; }
        }

        public IInteractionWindow Window
        {
            // Because the window is looked up by Id each time, the tool holds no reference to it;
            // the handle methods below check the result for null.
            get { return InteractionWindow.FindWindow(this.windowId); }
        }
        /// <summary>
        /// Returns true if this window is active; false if not.
        /// </summary>
        public bool IsActive
        {
            get { return InteractionWindow.ActiveWindow == this.Window; }
        }

        public override bool AddHandle(IInteractionHandler handle)
        {
            // Scenes are refreshed only when the base accepted the handle and the window can still
            // be found.
            bool result = base.AddHandle(handle);
            IHostWindow window = (IHostWindow)this.Window;
            if (result && window != null)
            {
                window.UpdateScenes();
            }
            return result;
        }

        public override bool RemoveHandle(IInteractionHandler handle)
        {
            bool result = base.RemoveHandle(handle);
            IHostWindow window = (IHostWindow)this.Window;
            if (result && window != null)
            {
                window.UpdateScenes();
            }

            return result;
        }

        /// <summary>
        /// Overriding this changes how CurrentContext and TryConvertToPreferredContext resolve;
        /// both are sealed, so they always go through this factory with the current window.
        /// </summary>
        protected virtual IContextFactory CurrentContextFactory
        {
            get { return DefaultCurrentContextFactory.Instance; }
        }

        public sealed override IInteractionContext CurrentContext
        {
            get { return this.CurrentContextFactory.GetCurrentContext(this.Window); }
        }

        public sealed override bool TryConvertToPreferredContext(IEvaluation windowObj, out IEvaluation contextObj,
                                                                 out IInteractionContext context)
        {
            return this.CurrentContextFactory.TryConvertToPreferredContext(this.Window, windowObj, out contextObj, out context);
        }

        protected override void ClearHandles()
        {
            base.ClearHandles();
            IHostWindow window = (IHostWindow)this.Window;
            if (window != null)
            {
                window.UpdateScenes();
            }
        }

        protected DynamicGridSketchToolPlugin DynamicPlanePlugin
        {
            get { return this.dynamicPlanePlugin; }
        }

        public bool DynamicPlaneMode
        {
            get { return this.dynamicPlanePlugin.DynamicPlaneMode; }
        }

        public virtual void StartDynamicPlaneHunting(bool explicitSectionSite)
        {
            // Hunting is skipped when the legacy check passes, when the avoid flag is set, or when
            // an explicit section site was given.
            if (LegacyBehavior.IsLegacy(1.151)) return;
            if ((bool)avoidDynamicPlaneSetting) return;
            if (explicitSectionSite) return;
            this.dynamicPlanePlugin.StartDynamicPlaneHunting();
        }

        public void SetCurrentPreviewPlane()
        {
            // These are the same legacy and flag guards as in StartDynamicPlaneHunting, without
            // the section-site check.
            if (LegacyBehavior.IsLegacy(1.151)) return;
            if ((bool)avoidDynamicPlaneSetting) return;
            this.dynamicPlanePlugin.SetCurrentPreviewPlane();
        }

        public void CancelDynamicPlaneMode(bool forceEscapeOn3D = false)
        {
            this.dynamicPlanePlugin.CancelDynamicPlaneMode(forceEscapeOn3D);
        }

        public override void SelectNewPlane()
        {
            this.dynamicPlanePlugin.SelectNewPlane();
        }

        /// <summary>
        /// The window's own custom render runs first, then the base render, whose result is
        /// returned; the window must implement ICustomRender or the cast throws.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            ((ICustomRender)Window).Render(render, pixelSize, highLight);

            return base.Render(render, pixelSize, highLight);
        }
    }
}
