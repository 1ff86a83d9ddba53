namespace OblaLio.Commands
{
	/// <summary>
	/// Implemented by commands that move objects by a transform (move, rotate, copy). While such a
	/// command runs, a body's display can keep its mesh and show it moved by the pending transform
	/// instead of rebuilding it.
	/// </summary>
	public interface ITransformCommand
	{
	}
}
