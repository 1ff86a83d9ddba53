using System;
using System.Collections.Generic;

namespace OblaLio.Api.V13 {
	/// <summary>
	/// A helper class that helps wrappers bind the the same event
	/// once even if there are multiple listeners.
	/// </summary>
	internal class EventForwarderTable<TSubject, TEventArgs, TEventForwarder>
		where TSubject : class
		where TEventArgs : EventArgs
		where TEventForwarder : EventForwarder<TSubject, TEventArgs>, new() {
		private Dictionary<TSubject, TEventForwarder> subjectToForwarder;

		public void AddShim(TSubject subject, EventHandlerShim<TEventArgs> shim) {
			// The dictionary exists only while some subject has listeners; it is created on demand
			// here.
			if (subjectToForwarder == null) {
				subjectToForwarder = new Dictionary<TSubject, TEventForwarder>();
			}
			TEventForwarder forwarder;
			if (!subjectToForwarder.TryGetValue(subject, out forwarder)) {
				// There is one forwarder per subject, and its Subject is set before AddShim, so
				// AddHandler binds to the right object.
				subjectToForwarder[subject] = forwarder = new TEventForwarder();
				forwarder.Subject = subject;
			}
			forwarder.AddShim(shim);
		}

		public void RemoveShim(TSubject subject, EventHandlerShim<TEventArgs> shim) {
			TEventForwarder forwarder;
			if (subjectToForwarder != null && subjectToForwarder.TryGetValue(subject, out forwarder)) {
				forwarder.RemoveShim(shim);
				if (forwarder.IsEmpty) {
					// A forwarder is dropped once it has no listeners, and the dictionary is
					// released when the last one goes.
					subjectToForwarder.Remove(subject);
					if (subjectToForwarder.Count == 0) {
						subjectToForwarder = null;
					}
				}
			}
		}
	}
}
