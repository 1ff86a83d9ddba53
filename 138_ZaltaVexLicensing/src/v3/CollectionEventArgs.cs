/*
 * Carries one element and the collection change action applied to it, as a mutable event argument
 * filled in after construction through its setters.
 */
using System;
using System.ComponentModel;

namespace ZaltaVex.Licensing.v3 {
	
	internal class CollectionEventArgs : EventArgs {

		private object _element;
		private CollectionChangeAction _action;

		public CollectionEventArgs() {
		}

		public Object Element {
			get {
				return _element;
			}
			set {
				_element = value;
			}
		}

		public CollectionChangeAction Action {
			get {
				return _action;
			}
			set {
				_action = value;
			}
		}
	}

}
