/*
 * Keeps a snapshot of form preview objects for undo: assigning the collection stores the Clone of
 * each element in a new list, and the state always reports a fixed name.
 */
using System;
using System.Collections.Generic;
namespace OblaLio.UserInterface {
	internal class SmtFormUndoState : IUIState {
		internal ICollection<SmtFormPreviewUIObject> FormPreviewObjects {
			get { return this.formPreviewObjects; }
			set {
				// The new list is sized from value.Count, so assigning null throws here before any
				// element is copied.
				this.formPreviewObjects = new List<SmtFormPreviewUIObject>(value.Count);
				foreach (SmtFormPreviewUIObject source in (value))
					this.formPreviewObjects.Add(source.Clone());
			}
		}
		public string Name { get { return "SmtCreateFormHandler"; } }
		private ICollection<SmtFormPreviewUIObject> formPreviewObjects;
	}
}
