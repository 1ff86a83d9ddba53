using System;
using System.Collections;
using System.ComponentModel;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// The base of the library's typed collections: a <see cref="CollectionBase"/> that tells each change before it
	/// is made (OnChanging, which may throw to refuse it) and after (OnChanged, then Changed; OnAdded for an added
	/// element), and refuses every change once it is made read-only.
	/// </summary>
	[Serializable]
	internal abstract class WithEventsCollection : CollectionBase
	{
		private bool _isReadOnly;

		[NonSerialized]
		private CollectionEventHandler _changing;
		[NonSerialized]
		private CollectionEventHandler _changed;

		protected WithEventsCollection()
		{
		}

		public event CollectionEventHandler Changing
		{
			add { _changing += value; }
			remove { _changing -= value; }
		}

		public event CollectionEventHandler Changed
		{
			add { _changed += value; }
			remove { _changed -= value; }
		}

		public bool IsReadOnly
		{
			get { return _isReadOnly; }
		}

		/// <summary>After this call every change throws.</summary>
		public void MakeReadOnly()
		{
			_isReadOnly = true;
		}

		private void AssertNotReadOnly()
		{
			if (_isReadOnly) throw new NotSupportedException("The collection is read-only.");
		}

		protected virtual void OnChanging(CollectionEventArgs e)
		{
			CollectionEventHandler handler = _changing;
			if (handler != null) handler(this, e);
		}

		protected virtual void OnChanged(CollectionEventArgs e)
		{
			CollectionEventHandler handler = _changed;
			if (handler != null) handler(this, e);
		}

		protected virtual void OnAdded(CollectionEventArgs e)
		{
		}

		private static CollectionEventArgs Args(object element, CollectionChangeAction action)
		{
			CollectionEventArgs e = new CollectionEventArgs();
			e.Element = element;
			e.Action = action;
			return e;
		}

		protected override void OnInsert(int index, object value)
		{
			AssertNotReadOnly();
			OnChanging(Args(value, CollectionChangeAction.Add));
		}

		protected override void OnInsertComplete(int index, object value)
		{
			CollectionEventArgs e = Args(value, CollectionChangeAction.Add);
			OnAdded(e);
			OnChanged(e);
		}

		protected override void OnRemove(int index, object value)
		{
			AssertNotReadOnly();
			OnChanging(Args(value, CollectionChangeAction.Remove));
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			OnChanged(Args(value, CollectionChangeAction.Remove));
		}

		/// <summary>A replaced element is told as the old one removed and the new one added.</summary>
		protected override void OnSet(int index, object oldValue, object newValue)
		{
			AssertNotReadOnly();
			OnChanging(Args(oldValue, CollectionChangeAction.Remove));
			OnChanging(Args(newValue, CollectionChangeAction.Add));
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			OnChanged(Args(oldValue, CollectionChangeAction.Remove));
			CollectionEventArgs e = Args(newValue, CollectionChangeAction.Add);
			OnAdded(e);
			OnChanged(e);
		}

		[NonSerialized]
		private object[] _clearing;

		/// <summary>Clearing tells each element as removed, so owners let go of them.</summary>
		protected override void OnClear()
		{
			AssertNotReadOnly();
			_clearing = InnerList.ToArray();
			foreach (object element in _clearing)
				OnChanging(Args(element, CollectionChangeAction.Remove));
		}

		protected override void OnClearComplete()
		{
			object[] cleared = _clearing;
			_clearing = null;
			if (cleared == null) return;
			foreach (object element in cleared)
				OnChanged(Args(element, CollectionChangeAction.Remove));
		}
	}
}
