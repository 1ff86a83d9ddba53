namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// A selection whose items are of one kind; ITypedSelection&lt;TItem, TList&gt; names the kind.
	/// </summary>
	public interface ITypedSelection
	{
	}
}
