/*
 * Holds one external mouse handler, created on request by an initializer delegate, together with
 * the drag state that goes with it. Callers set DraggerPreselection before calling Initialize,
 * because Initialize passes it to the initializer. Initialize can leave the handler null, so
 * callers check Handler afterwards. Remove disables the handler, drops it and clears every flag,
 * so the next Initialize starts again.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Contains all information and behaviors to control an external interaction handler.
    /// </summary>
    internal partial class ExternalHandlerData<T>: IExternalHandlerData
        where T: AbstractMouseInteractionHandler
    {
        private T handler;
        private bool instantiateDragger;
        private IEvaluation draggerPreselection;
        private bool isHandlerDragging;
        /// <summary>
        /// Called only from Initialize, with the window, the stored preselection and both rays.
        /// </summary>
        private readonly ExternalHandlerInitializer<T> initializer;
        /// <summary>
        /// Fixed when the object is built; nothing here changes it.
        /// </summary>
        private readonly bool doHandleSelectionOnClick;

        public ExternalHandlerData(ExternalHandlerInitializer<T> initializer, bool doHandleSelectionOnClick)
        {
            this.initializer = initializer;
            this.doHandleSelectionOnClick = doHandleSelectionOnClick;
        }

        /// <summary>
        /// Provides an endpoint to get and set the underlying handler with the required type.
        /// </summary>
        public T TypedHandler
        {
            get => this.handler;
            set => this.handler = value;
        }

        /// <inheritdoc />
        public AbstractMouseInteractionHandler Handler => handler;

        /// <inheritdoc />
        public bool InstantiateDragger
        {
            get => instantiateDragger;
            set => instantiateDragger = value;
        }

        /// <inheritdoc />
        public IEvaluation DraggerPreselection
        {
            get => draggerPreselection;
            set => draggerPreselection = value;
        }

        /// <inheritdoc />
        public bool IsHandlerDragging
        {
            get => isHandlerDragging;
            set => isHandlerDragging = value;
        }

        /// <inheritdoc />
        public bool DoHandleSelectionOnClick => doHandleSelectionOnClick;

        /// <inheritdoc />
        public void Remove()
        {
            // When there is no handler, nothing is reset, so a second call does nothing.
            if (handler != null)
            {
                // The handler is disabled before its reference is dropped.
                handler.IsEnabled = false;
                handler = default(T);
                isHandlerDragging = false;
                instantiateDragger = false;
                draggerPreselection = null;
            }
        }
        
        /// <inheritdoc /> 
        public void Initialize(IInteractionWindow window, Geometry.ILine ray, Geometry.ILine firstRay)
        {
            // Replaces any handler already held; the initializer may return null.
            handler = initializer(window, draggerPreselection, ray, firstRay);
        }
    }
}
