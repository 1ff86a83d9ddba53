namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// A typed selection whose items are faces.
	/// </summary>
	public interface ITypedFaceSelection<TItem, TList> : ITypedSelection<TItem, TList>
		where TItem : IFaceItem
		where TList : ITypedFaceSelection<TItem, TList>
	{
	}
}
