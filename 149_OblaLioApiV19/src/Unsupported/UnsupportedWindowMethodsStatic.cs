/*
 * Backs WindowMethods with a double-click event forwarder and temporary display transforms for
 * design bodies. Handlers are added and removed through one lazily created static forwarder. It
 * owns a mouse double-click watcher and reports the active window as the event subject. The
 * transform methods set or reset override transforms on each body's display, then refresh the
 * active window's scenes.
 */
using OblaLio.Api.V19.Geometry;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Geom = OblaLio.Geometry;

namespace OblaLio.Api.V19.Unsupported
{
    /// <summary>
    /// Custom api static class
    /// </summary>
    internal class UnsupportedWindowMethodsStatic : RemoteStatic
    {
        #region Event Forwarders
        public void Add_WindowMouseDoubleClick(EventHandlerShim<SubjectEventArgs<Window>> handler)
        {
            // Every shim, from any caller, goes to the same static forwarder instance.
            WindowMouseDoubleClick.AddShim(handler);
        }

        public void Remove_WindowMouseDoubleClick(EventHandlerShim<SubjectEventArgs<Window>> handler)
        {
            WindowMouseDoubleClick.RemoveShim(handler);
        }

        static WindowMouseDoubleClickForwarder windowMouseDoubleClickForwarder;
        static WindowMouseDoubleClickForwarder WindowMouseDoubleClick
        {
            // The forwarder is created on first access and then reused by both add and remove.
            get { return windowMouseDoubleClickForwarder ?? (windowMouseDoubleClickForwarder = new WindowMouseDoubleClickForwarder()); }
        }


        class WindowMouseDoubleClickForwarder : EventForwarder<Window, EventHandlerArgs<SubjectEventArgs<Window>>>
        {
            WatchMouseDoubleClick watcher;

            protected override void AddHandler()
            {
                // The watcher calls HandleEvent. RemoveHandler disposes it and clears the field,
                // so a later AddHandler creates a new one.
                watcher = new WatchMouseDoubleClick(HandleEvent);
            }

            protected override void RemoveHandler()
            {
                watcher.Dispose();
                watcher = null;
            }

            void HandleEvent(object sender, EventArgs args)
            {
                // The sender and args are ignored, and the subject is whichever interaction window
                // is active when the double-click arrives.
                Window window = InteractionWindow.ActiveWindow.Wrap();
                this.ForwardEvent(new EventHandlerArgs<SubjectEventArgs<Window>>(typeof(Window),
                                                                                 new SubjectEventArgs<Window>(window)));
            }
        }
        #endregion
        

        public void SetTemporaryDesignBodyTransform(Window window, IDictionary<IDesignBody, Matrix> desBodyTransforms)
        {
            // This call only checks the window argument, because the redraw below goes to the
            // active window.
            Window.Unwrap("window", window);

            try
            {
                foreach (KeyValuePair<IDesignBody, Matrix> desBodyTransform in desBodyTransforms)
                {
                    OblaLio.INominalBody nomBody = desBodyTransform.Key.Unwrap("desBody");
                    // Only the body's display receives the unwrapped matrix, as its override
                    // transform.
                    OblaLio.Geometry.Matrix geomTrans = Matrix.Unwrap("trans", desBodyTransform.Value);

                   
                    ((BodyDisplay)GraphicsSceneContext.GetBodyDisplay(nomBody)).SetOverrideTransform(geomTrans);
                }
             
                // Scenes are updated once after all bodies are handled. If an unwrap or cast
                // throws, bodies handled before it keep their new transform and the rest are
                // skipped without a redraw.
                InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.General, false, true);
            }
            catch
            {
                // swallow any exceptions
            }
        }


        public void ResetTemporaryDesignBodyTransform(Window window, ICollection<IDesignBody> desBodies)
        {
            Window.Unwrap("window", window);

            try
            {
                foreach (IDesignBody desBody in desBodies)
                {
                    OblaLio.INominalBody sceneDesBody = desBody.Unwrap("desBody");
                    var bd = (BodyDisplay)GraphicsSceneContext.GetBodyDisplay(sceneDesBody);
                    // Reset means setting the identity matrix as the override, so each listed body
                    // is shown with no override offset.
                    bd.SetOverrideTransform(Geom.Matrix.Identity);
                }
                
                InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.General, false, true);
            }
            catch
            {
                // swallow any exceptions
            }
        }
    }
}
