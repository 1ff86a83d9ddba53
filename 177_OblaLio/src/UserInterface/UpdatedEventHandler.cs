/*
 * Handler signature for events that pass UpdatedEventArgs.
 */
namespace OblaLio.UserInterface
{
	public delegate void UpdatedEventHandler(object sender, UpdatedEventArgs e);
}
