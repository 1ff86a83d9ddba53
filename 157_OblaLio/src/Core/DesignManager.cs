using Unity;
using OblaLio.IoC;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using System.Collections.Generic;

namespace OblaLio.Core
{
    /// <summary>
    /// Provides helper methods to search for <see cref="IInteractionContext"/>s within a design
    /// </summary>
    public class DesignManager
    {
        /// <summary>
        /// Singleton instance of <see cref="DesignManager"/>
        /// </summary>
        public static DesignManager Instance
        {
            // Each access resolves from the root Unity container, so whether this is a single
            // shared instance depends on how the type is registered there.
            get { return ContainerRepository.RootContainer.Resolve<DesignManager>(); }
        }

        /// <summary>
        /// Returns the active <see cref="IInteractionWindow"/>
        /// </summary>
        public IInteractionWindow ActiveWindow
        {
            get { return InteractionWindow.ActiveWindow; }
        }

        /// <summary>
        /// Returns the active <see cref="IDocument"/>
        /// </summary>
        public IDocument ActiveDocument
        {
            // These members return null when no window is active, rather than throwing.
            get { return InteractionWindow.ActiveWindow?.Document; }
        }

        /// <summary>
        /// Returns the active root <see cref="IRootContext"/>
        /// </summary>
        public IRootContext ActiveRootContext
        {
            get { return ActiveWindow?.RootContext; }
        }

        /// <summary>
        /// Returns the active context for a particular <typeparamref name="TInteractionContext"/>
        /// </summary>
        /// <typeparam name="TInteractionContext">The type of the <see cref="IInteractionContext"/></typeparam>
        /// <returns>The active context for a particular <typeparamref name="TInteractionContext"/>, null otherwise</returns>
        public TInteractionContext GetActiveContext<TInteractionContext>()
            where TInteractionContext : class, IInteractionContext
        {
            // This returns null when there is no active window or no context of the requested
            // type.
            return ActiveWindow?.GetActiveContext<TInteractionContext>();
        }

        /// <summary>
        /// Returns true if there exists an active context, false otherwise
        /// </summary>
        /// <typeparam name="TInteractionContext">The type of the <see cref="IInteractionContext"/></typeparam>
        /// <returns>True if there exists an active context, false otherwise.</returns>
        public bool HasInteractionContext<TInteractionContext>()
            where TInteractionContext : class, IInteractionContext
        {
            return GetActiveContext<TInteractionContext>() != null;
        }

        /// <summary>
        /// Returns whether the active window has a design context</summary>
        /// <returns>True if the active design context is valid, false otherwise.</returns>
        public bool IsValidDesignContext()
        {
            return HasInteractionContext<IDesignContext>();
        }

        /// <summary>
        /// Active tool
        /// </summary>
        public IInteractionTool ActiveTool
        {
            get { return ActiveWindow?.ActiveTool; }
        }

        /// <summary>
        /// Collection of all the <see cref="IInteractionWindow">windows</see>
        /// </summary>
        public IEnumerable<IInteractionWindow> InteractionWindows
        {
            get
            {
                // This returns GraphicsWindow.AllWindows, not windows tracked by this manager.
                return GraphicsWindow.AllWindows;
            }
        }
    }
}
