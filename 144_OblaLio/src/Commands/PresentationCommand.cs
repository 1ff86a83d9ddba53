using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// The base of the commands that change only how objects are presented (their layer, color, line style and
    /// weight) and not their geometry: tools that track body changes pass these commands over. It also finds the
    /// layers of a window's presentation by name.
    /// </summary>
    public abstract class PresentationCommand : ICommand
    {
        private readonly IInteractionWindow window;

        protected PresentationCommand(IInteractionWindow window)
        {
            this.window = window;
        }

        /// <summary>
        /// The window whose presentation the command changes.
        /// </summary>
        protected IInteractionWindow Window
        {
            get { return window; }
        }

        /// <summary>
        /// The root context of the window: its presentation, current layer, selection and visual overrides.
        /// </summary>
        protected IRootContext RootContext
        {
            get { return window == null ? null : window.RootContext; }
        }

        /// <summary>
        /// The visual overrides that the window reads colors and styles under (may be null).
        /// </summary>
        protected IHasVisualOverride VisualOverrides
        {
            get
            {
                IRootContext rootContext = RootContext;
                return rootContext == null ? null : rootContext.VisualOverrides;
            }
        }

        /// <summary>
        /// The layer of the window's presentation that has the name (as it is shown, case-sensitive); null when
        /// there is no window or no such layer.
        /// </summary>
        public static ILayer FindLayerByName(IInteractionWindow window, string name)
        {
            IPresentation presentation = GetPresentation(window);
            if (presentation == null || name == null)
                return null;
            return LayerHelper.GetLayer(presentation, name);
        }

        /// <summary>
        /// The layer of the active window's presentation that has the name; null when there is none.
        /// </summary>
        public static ILayer FindLayerByName(string name)
        {
            return FindLayerByName(InteractionWindow.ActiveWindow, name);
        }

        /// <summary>
        /// The layers of the active window's presentation (empty when no window is active).
        /// </summary>
        public static ICollection<ILayer> GetAllLayers()
        {
            IPresentation presentation = GetPresentation(InteractionWindow.ActiveWindow);
            if (presentation == null)
                return new List<ILayer>();
            return new List<ILayer>(presentation.Layers);
        }

        private static IPresentation GetPresentation(IInteractionWindow window)
        {
            if (window == null)
                return null;
            IRootContext rootContext = window.RootContext;
            return rootContext == null ? null : rootContext.Presentation;
        }

        public abstract string Name { get; }

        public virtual void Prepare()
        {
        }

        public abstract void Apply();

        public virtual void Complete()
        {
        }

        public virtual void Finally(bool succeeded)
        {
        }

        public virtual bool IsAborted
        {
            get { return false; }
        }
    }
}
