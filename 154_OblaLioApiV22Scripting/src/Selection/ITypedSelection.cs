namespace OblaLio.Api.V22.Scripting.Selection
{
	using OblaLio.Unsupported;

	/// <summary>
	/// Allows the enumeration of items in a typed selection object.
	/// </summary>
	/// <typeparam name="TItem">
	/// The type of items enumerated in the selection object.
	/// </typeparam>
	/// <example>
	/// For example, to test whether a selection object contains a particular type of object:
	/// <br/>
	/// <code language="C#">
	/// // OblaLio.Api.V22.Scripting.Selection.ITypedPointSelection selection = ...
	/// if( selection.IsValid() )
	/// {
	///		if( selection.Head is Edge )
	/// 	{
	/// 	}
	/// }
	/// </code>
	/// </example>
	/// <code language="IronPython">
	/// selection = selection # replace this statement with the selection
	/// if selection is not None:
	///     if selection.Head is not None:
	///         if type(selection.Head) is Edge
	/// 		    pass
	/// </code>
	public partial interface ITypedSelection<TItem, TList> : ITypedSelection, ISelection, OblaLio.Api.V22.Unsupported.IScriptSelection, OblaLio.IScriptSelectionBase, System.Collections.Generic.IEnumerator<TItem>
		where TItem : ISelectionItemBase
		where TList : ITypedSelection<TItem, TList>
	{
		/// <summary>
		/// The head item of a selection object, or null if the selection is empty.
		/// </summary>
		TItem Head { get; }

		/// <summary>
		/// The remainder of the selection after removing the head item, or null if the selection is empty.
		/// </summary>
		TList Tail { get; }
	}
}
