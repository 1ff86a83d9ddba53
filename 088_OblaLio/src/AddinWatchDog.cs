/*
 * Two watchers report changes of the current part to a handler supplied by the caller.
 * WatchWindowCurrentPart follows one fixed window, while WatchCurrentPart follows whichever window
 * is active and also reacts when that window changes. Each keeps the design context it last
 * subscribed to. On a context change it detaches from the old window and context, compares the
 * cached part with the one now current, notifies if they differ, then records the new context and
 * subscribes again. Part-change events from the context reach the handler only after the cached
 * part is refreshed.
 */
using System;
using OblaLio.UserInterface;

namespace OblaLio
{
	public class WatchWindowCurrentPart : WatchBase
	{
		/// <summary>
		/// The window is held only through this weak wrapper. CurrentWindow returns null when the
		/// reference is null or its Target is, and the handler methods then skip the window.
		/// </summary>
		private WeakReference<IInteractionWindow> currentWindowRef;
		private IDesignContext currentDesignContext;
		private IPart currentPart;

		private readonly EventHandler handler;

		private IPart CurrentPart
		{
			get { return currentPart; }
			set { currentPart = value; }
		}

		private IInteractionWindow CurrentWindow
		{
			get { return currentWindowRef == null ? null : currentWindowRef.Target; }
			set { currentWindowRef = value == null ? null : new WeakReference<IInteractionWindow>( value ); }
		}

		public WatchWindowCurrentPart( IInteractionWindow window, EventHandler handler )
		{
			CurrentWindow = window;
			this.handler = handler; 

			RecordCurrentContext();
			AddHandler();
		}

		private void AddHandler()
		{
			if (CurrentWindow != null)
				CurrentWindow.ActiveContextChanged += new EventHandler(window_ActiveContextChanged);
			if (currentDesignContext != null)
				currentDesignContext.CurrentPartChanged += new EventHandler<ValueChangedEventArgs<IPart>>(currentContext_CurrentPartChanged);
		}

		/// <summary>
		/// A new delegate over the same method and target compares equal to the one that was added,
		/// so -= removes the earlier subscription.
		/// </summary>
		protected override void RemoveHandler()
		{
			if (CurrentWindow != null)
				CurrentWindow.ActiveContextChanged -= new EventHandler(window_ActiveContextChanged);
			if (currentDesignContext != null)
				currentDesignContext.CurrentPartChanged -= new EventHandler<ValueChangedEventArgs<IPart>>(currentContext_CurrentPartChanged);
		}

		void window_ActiveContextChanged(object sender, EventArgs e)
		{
			OnContextChange( sender, e );
		}

		void currentContext_CurrentPartChanged(object sender, EventArgs e)
		{
			CurrentPart = CurrentPartHelper.GetCurrentPart( InteractionWindow.ActiveWindow );	//Be careful -- the CurrentPart is not valid until the command that changed the current part has completed.  Typically this occurs in an OnIdle event, so do any work to a ProxyObject in OnIdle event.
			// The cached part is refreshed before the handler runs, and the handler is called even
			// when the part is unchanged.
			handler( sender, e );
		}

		private void OnContextChange( object sender, EventArgs e )
		{
			if (CurrentWindow == null)
				return;

			// Handlers are removed before RecordCurrentContext overwrites currentDesignContext; in
			// the other order the old context would stay subscribed with no reference left to
			// detach it.
			RemoveHandler();
			
			// The part is read from InteractionWindow.ActiveWindow, not from CurrentWindow, so
			// this comparison follows the active window.
			if ( CurrentPart != CurrentPartHelper.GetCurrentPart( InteractionWindow.ActiveWindow) )
			{
				//Issue the context changed event
				handler( sender, e );
			}

			RecordCurrentContext();
			AddHandler();
		}

		private void RecordCurrentContext()
		{
			currentDesignContext = CurrentWindow == null ? null : CurrentWindow.GetActiveContext<IDesignContext>();
			currentPart = CurrentPartHelper.GetCurrentPart( InteractionWindow.ActiveWindow  );
		}
	}

	public class WatchCurrentPart : WatchBase
	{
		private IInteractionWindow currentWindow;
		private IDesignContext currentDesignContext;
		private IPart currentPart;
		private readonly EventHandler<ValueChangedEventArgs<IPart>> handler;

		private IPart CurrentPart
		{
			get { return currentPart; }
			set { currentPart = value; }
		}

		public WatchCurrentPart(EventHandler<ValueChangedEventArgs<IPart>> handler)
		{
			this.handler = handler;

			RecordCurrentContext();
			AddHandler();
		}

		private void AddHandler()
		{
			InteractionWindow.ActiveWindowChanged += new EventHandler<ActiveWindowChangedEventArgs>(InteractionWindow_ActiveWindowChanged);
			AddSpecificWindowHandlers();
		}

		protected override void RemoveHandler()
		{
			RemoveSpecificWindowHandlers();
			InteractionWindow.ActiveWindowChanged -= new EventHandler<ActiveWindowChangedEventArgs>(InteractionWindow_ActiveWindowChanged);
		}

		void InteractionWindow_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
		{
			if (e.WindowChanged)
                OnContextChange( sender, e );
		}

		void window_ActiveContextChanged(object sender, EventArgs e)
		{
			OnContextChange( sender, e );
		}

		void currentContext_CurrentPartChanged(object sender, ValueChangedEventArgs<IPart> e)
		{
			CurrentPart = CurrentPartHelper.GetCurrentPart( InteractionWindow.ActiveWindow );	//Be careful -- the CurrentPart is not valid until the command that changed the current part has completed.  Typically this occurs in an OnIdle event, so do any work to a ProxyObject in OnIdle event.
			handler( sender, e );
		}

		private void OnContextChange(object sender, EventArgs e)
		{
			RemoveSpecificWindowHandlers();

			// The part is read and the handler called while a Skeleton traversal lock on Document
			// is held; the lock is released when the using block ends.
			using (new Document.TraversalLock(LockType.Skeleton))
			{
				IPart part = CurrentPartHelper.GetCurrentPart(InteractionWindow.ActiveWindow);
				if ((CurrentPart != part) || (currentWindow != InteractionWindow.ActiveWindow))
				{
					// The args carry the old cached part and the freshly read one, e.g. (A, B)
					// when the part went from A to B. CurrentPart still holds A here because
					// RecordCurrentContext runs afterwards. Switching between two windows that
					// show the same part still notifies, since currentWindow no longer matches.
					handler(sender, new ValueChangedEventArgs<IPart>(CurrentPart, part));
				}
			}

			RecordCurrentContext();
			AddSpecificWindowHandlers();
		}

		private void AddSpecificWindowHandlers()
		{
			if (currentWindow != null)
				currentWindow.ActiveContextChanged += new EventHandler(window_ActiveContextChanged);

			if (currentDesignContext != null)
				currentDesignContext.CurrentPartChanged += new EventHandler<ValueChangedEventArgs<IPart>>(currentContext_CurrentPartChanged);
		}

		private void RemoveSpecificWindowHandlers()
		{
			if (currentWindow != null)	//InteractionWindow.ActiveWindow can be null at this point
				currentWindow.ActiveContextChanged -= new EventHandler(window_ActiveContextChanged);

			if (currentDesignContext != null)	//If ActiveWindow has changed, this will be null at this point
				currentDesignContext.CurrentPartChanged -= new EventHandler<ValueChangedEventArgs<IPart>>(currentContext_CurrentPartChanged);
		}

		private void RecordCurrentContext()
		{
			currentWindow = InteractionWindow.ActiveWindow;
			currentDesignContext = currentWindow == null ? null : currentWindow.GetActiveContext<IDesignContext>();
			CurrentPart = CurrentPartHelper.GetCurrentPart( currentWindow );
		}
	}

}
