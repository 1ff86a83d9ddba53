/*
 * Defines the two event forwarders used by the window methods, and each one turns an internal
 * notification into an API event through ForwardEvent. The double-click forwarder owns a
 * WatchMouseDoubleClick watcher from AddHandler until RemoveHandler disposes it. It reports the
 * window that is active when the click arrives. The datum forwarder attaches to whichever window
 * is active when AddHandler runs, remembers that window, and later detaches from that same window.
 * It wraps each created datum as a DatumPlane.
 */
using System;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Unsupported;
using OblaLio.UserInterface;
using System.Windows.Forms;
using OblaLio.Drawing;

namespace OblaLio.Api.V23.Unsupported
{
  internal partial class UnsupportedWindowMethodsStatic : RemoteStatic
  {
    private class WindowMouseDoubleClickForwarder : EventForwarder<Window, EventHandlerArgs<SubjectEventArgs<Window>>>
    {
      private OblaLio.UserInterface.WatchMouseDoubleClick watcher;
      protected override void AddHandler()
      {
        watcher = new OblaLio.UserInterface.WatchMouseDoubleClick(this.HandleEvent);
      }

      protected override void RemoveHandler()
      {
        // Requires AddHandler to have run first; with no watcher, Dispose throws
        // NullReferenceException.
        watcher.Dispose();
        watcher = null;
      }

      private void HandleEvent(object sender, EventArgs args)
      {
        Window subject = Window.Wrap(InteractionWindow.ActiveWindow);
        this.ForwardEvent(new EventHandlerArgs<SubjectEventArgs<Window>>(
          typeof(Window),
          new SubjectEventArgs<Window>(subject)));
      }
    }
    private class WindowActiveToolDatumCreatedForwarder : EventForwarder<DatumPlane, EventHandlerArgs<SubjectEventArgs<DatumPlane>>>
    {
      private IInteractionWindow attachedWindow;
      protected override void AddHandler()
      {
        // With no active window, nothing is subscribed, and no datum events arrive until the
        // handler is removed and added again.
        attachedWindow = InteractionWindow.ActiveWindow;
        if ( attachedWindow != null )
          attachedWindow.ActiveToolDatumCreated += new EventHandler<OblaLio.IDatum>(HandleEvent);
      }
      protected override void RemoveHandler()
      {
        // Removal works with a new delegate because delegate equality compares target and method;
        // it detaches from the window it was attached to.
        if (attachedWindow != null)
          attachedWindow.ActiveToolDatumCreated -= new EventHandler<OblaLio.IDatum>(HandleEvent);
        attachedWindow = null;
      }
      private void HandleEvent(object sender, IDatum args)
      {
        ForwardEvent(new EventHandlerArgs<SubjectEventArgs<DatumPlane>>(typeof(Window), new SubjectEventArgs<DatumPlane>(DatumPlane.Wrap(args))));
      }
    }
  }
}
