/*
 * Declares a callback that takes a file name and returns nothing.
 */
namespace OblaLio.Welcome
{
	public delegate void AfterLoadAction(string filename);
}
