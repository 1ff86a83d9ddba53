namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Marks an item of a selection; typed selections enumerate items of this kind.
	/// </summary>
	public interface ISelectionItemBase
	{
	}
}
