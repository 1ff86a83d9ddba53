using System.Linq;

namespace OblaLio
{
	/// <summary>
	/// A node provider that can generate a partially copied evaluation that is "reoriented" from the opposite side in an undo context.
	/// </summary>
	/// <remarks>A "reoriented" copy is typically most useful for the active context of a document where the opposite is intended to affect parent
	/// contexts without effecting the main document ("working context").</remarks>
	public interface ICopyReorientable<T>
    {
		/// <returns>returns a partial copy partially reoriented to the opposite side in the dag.</returns>
		T GetOppositeCopy();
    }
}
