/*
 * Which kind of operation caused an update: do, undo, or redo.
 */
namespace OblaLio.UserInterface
{
	public enum UpdatedOriginator
	{
		Do,
		Undo,
		Redo,
	}
}
