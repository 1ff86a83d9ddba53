using System;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Events for specific type of subject in the document.
    /// </summary>
    public static class ModelerEvents
    {
        /// <summary>
        /// ThreadStatic: suppression only affects the thread doing the dispose, so bodies deleted
        /// at the same time on other threads still raise the event. The initializer runs only once,
        /// but a default bool is false on every thread anyway.
        /// </summary>
        [ThreadStatic]
        static private bool suppressDeleteEvent = false;

        /// <summary>
        /// This event gets fired after some ISolidBody is deleted
        /// </summary>
        public static event EventHandler<SubjectEventArgs<Key<ISolidBody>>> ModelerBodyDeleted;

        /// <summary>
        /// Called when the ModelerBodyDeleted event should be fired.
        /// </summary>
        /// <param name="key"> The body that was deleted.</param>
        public static void OnModelerBodyDeleted(Key<ISolidBody> key)
        {
            // Both checks are needed: a null event means no subscribers, and the flag is set while
            // a temporary body is being disposed.
            var handler = ModelerBodyDeleted;
            if (!suppressDeleteEvent && handler != null)
                handler(DefaultModeler.Modeler, new SubjectEventArgs<Key<ISolidBody>>(key));
        }

        /// <summary>
        /// Creates a disposable temporary body wrapper that is exempt from the "ModelerBodyDeleted" event
        ///   this should be reserved for one shot generated bodies that are not intended to be used directly.
        /// </summary>
        public class TemporaryBodyWrapper : Disposable
        {
            /// <summary>
            /// Creates a temporary body wrapper.
            /// </summary>
            public TemporaryBodyWrapper(ISolidBody body)
            {
                this.body = body;
            }

            /// <summary>
            /// The body associated with this temporary wrapper.
            /// </summary>
            public ISolidBody Body
            {
                get { return body; }
            }

            /// <inheritdoc/>
            protected override void Dispose(bool disposing)
            {
                try
                {
                    if (disposing)
                    {
                        // The previous value is saved and restored rather than reset to false, so
                        // nested temporary wrappers disposed inside one another leave suppression
                        // on until the outermost one finishes.
                        bool prevValue = suppressDeleteEvent;
                        try
                        {
                            suppressDeleteEvent = true;
                            // A wrapper built around a null body still disposes cleanly.
                            if (body != null)
                                body.Dispose();
                        }
                        finally
                        {
                            suppressDeleteEvent = prevValue;
                        }
                    }
                }
                finally
                {
                    // The base dispose runs even if disposing the body throws.
                    base.Dispose(disposing);
                }
            }

            private readonly ISolidBody body;
        }
    }
}
