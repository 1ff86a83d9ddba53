using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// Registry for the mini toolbars shown above the context menus in the main ribbon form. Extensions should be added
    /// via <see cref="AddExtension"/>.
    /// </summary>
    public class MiniToolbarManager
    {
        /// <summary>
        /// Lookup by object goes through ExtensionManager; which registered extension matches an
        /// object is decided there.
        /// </summary>
        private readonly ExtensionManager<object, IMiniToolbarExtension> extensionManager = new ExtensionManager<object, IMiniToolbarExtension>();

        /// <summary>
        /// Private so that Instance is the only entry point.
        /// </summary>
        private MiniToolbarManager() { }

        /// <summary>
        /// Access to the singleton registration for mini toolbars.
        /// </summary>
        public static MiniToolbarManager Instance => Singleton<MiniToolbarManager>.Instance;

        /// <summary>
        /// Registers the specified extension for the given object type.
        /// </summary>
        /// <param name="extension">Extension to add.</param>
        public void AddExtension(IMiniToolbarExtension extension)
        {
            extensionManager.AddExtension(extension);
        }

        /// <summary>
        /// Is there a <see cref="MiniToolbarBase"/> for the given <see cref="IEvaluation"/>
        /// </summary>
        /// <param name="eval">The <see cref="IEvaluation"/> to check against.</param>
        /// <returns><c>true</c> if an extension has been created for this.</returns>
        public bool HasExtension(IEvaluation eval)
        {
            return extensionManager.GetExtension(eval) != null;
        }

        /// <summary>
        /// Creates the toolbar control (for subsequent hosting) for the specified object.
        /// </summary>
        /// <param name="eval">The evaluation being targeted.</param>
        /// <returns>An instance of the control to show within the mini toolbar.</returns>
        public MiniToolbarBase Create(IEvaluation eval)
        {
            IMiniToolbarExtension toolbar = extensionManager.GetExtension(eval);

            // Null means no extension matched. Callers should handle a null toolbar instead of an
            // exception.
            if (toolbar == null)
                return null;

            return toolbar.Create(eval);
        }

        /// <summary>
        /// Creates the toolbar control (for subsequent hosting) for the specified collection of objects. If there are more
        /// than one object, then the controls are only created for the first.
        /// </summary>
        /// <param name="evals">The objects being targeted.</param>
        /// <returns>An instance of the control to show within the context toolbar.</returns>
        public MiniToolbarBase Create(ICollection<IEvaluation> evals)
        {
            // An empty collection gives null, the same as an object that has no extension.
            if (!evals.Any())
                return null;

            IEvaluation first = evals.GetFirstMember();
            return Create(first);
        }
    }
}
