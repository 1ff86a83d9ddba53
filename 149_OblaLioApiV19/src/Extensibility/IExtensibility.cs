/*
 * Add-in connection contract: Connect returns a bool, and Disconnect returns nothing.
 */
namespace OblaLio.Api.V19.Extensibility
{
	public interface IExtensibility
	{
		bool Connect();
		void Disconnect();
	}
}
