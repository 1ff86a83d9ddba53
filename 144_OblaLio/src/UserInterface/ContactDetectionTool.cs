/*
 * Gets all its behaviour from BaseFixTool with ContactDetectionHandler as the handler type.
 */
namespace OblaLio.UserInterface
{
	internal class ContactDetectionTool : BaseFixTool<ContactDetectionHandler>
	{
		public ContactDetectionTool( IInteractionWindow window )
			: base( window )
		{
		}
	}
}
