using OblaLio.Api.V19.Geometry;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Geom = OblaLio.Geometry;
using IU = OblaLio.UserInterface;

namespace OblaLio.Api.V19.Unsupported
{
    ///<summary>Utilities for working with <see cref="Window"/>s.</summary>
    public class WindowMethods
    {
        /// <summary>
        /// The add and remove accessors wrap each handler in a new shim. Removing a handler
        /// therefore relies on the shim comparing equal to the one that was added.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1003")]
        // UsingEventHandlerCS: These are evil events, users should not be able to abuse our API.
        public static event EventHandler<SubjectEventArgs<Window>> WindowMouseDoubleClick
        {
            // Forwarded to the server-side forwarder, which creates its mouse watcher only while
            // handlers are attached.
            add { Static.Add_WindowMouseDoubleClick(new EventHandlerShim<SubjectEventArgs<Window>>(value)); }
            remove { Static.Remove_WindowMouseDoubleClick(new EventHandlerShim<SubjectEventArgs<Window>>(value)); }
        }


        static UnsupportedWindowMethodsStatic factory;

        static UnsupportedWindowMethodsStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<UnsupportedWindowMethodsStatic>()); }
        }

        ///<summary>
        /// Temporarily overrides the display transforms of design bodies.
        ///</summary>
        ///<param name="window">The window, used to update the Window.</param>
        ///<param name="desBodyTransforms">The transform for design body.</param>
        public static void SetTemporaryDesignBodyTransform(Window window, IDictionary<IDesignBody, Matrix> desBodyTransforms)
        {
            Static.SetTemporaryDesignBodyTransform(window, desBodyTransforms);
        }

        ///<summary>
        /// Resets the temporary display transforms of design bodies.
        ///</summary>
        ///<param name="window">The window, used to update the Window.</param>
        ///<param name="desBodies">The design bodies to update.</param>
        public static void ResetTemporaryDesignBodyTransform(Window window, ICollection<IDesignBody> desBodies)
        {
            Static.ResetTemporaryDesignBodyTransform(window, desBodies);
        }
    }
}
