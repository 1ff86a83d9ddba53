using System;
using System.Collections;
using System.ComponentModel;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>Represents the arguments for collection-changing events.</summary>
	internal class ChangeEventArgs : EventArgs 
	{
		/// <summary>
		/// Name identifies the changed part and is rewritten as the event bubbles; SuperFormTheme
		/// replaces it with "Colors", "Images" or "Properties".
		/// </summary>
		private string _name;
		private object _element;
		private object _collectionItem;
		private CollectionChangeAction _collectionAction;

		private Stack _bubbleStack = new Stack();

		public ChangeEventArgs()
		{
		}

		public ChangeEventArgs(string name, object element)
		{
			_name = name;
			_element = element;
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public object Element
		{
			get { return _element; }
			set { _element = value; }
		}

		/// <summary>
		/// SuperFormTheme.EndUpdate sets "[ALL]" here, together with
		/// CollectionChangeAction.Refresh, to mean every member changed.
		/// </summary>
		public object CollectionItem
		{
			get { return _collectionItem; }
			set { _collectionItem = value; }
		}

    /// <summary>Gets or sets the <see cref="System.ComponentModel.CollectionChangeAction">action</see> for a collection-changing event.</summary>
		public CollectionChangeAction CollectionAction
		{
			get { return _collectionAction; }
			set { _collectionAction = value; }
		}

    public Stack BubbleStack
    {
      get { return _bubbleStack; }
    }
	}

	/// <summary>Represents the arguments for item-related events in a collection.</summary>
	internal class CollectionEventArgs : EventArgs
	{
    /// <summary>
    /// SecureLicenseCollection.OnAdded reads Element to attach its license file to the added
    /// license.
    /// </summary>
    public CollectionEventArgs() { }

    private object _element;
		private CollectionChangeAction _action;

    /// <summary>Gets or sets the item associated with the event.</summary>
    public object Element
    {
      get { return _element; }
      set { _element = value; }
    }

    /// <summary>Gets or sets the <see cref="CollectionChangeAction">action</see> for a collection-changing event.</summary>
    public CollectionChangeAction Action
    {
      get { return _action; }
      set { _action = value; }
    }
  }

}
