/*
 * Abstract add-in base whose IExtensibility members do nothing: Connect returns true and
 * Disconnect is empty.
 */
using OblaLio.Api.V13.Internal;

namespace OblaLio.Api.V13.Extensibility;

public abstract class ApiExtension : AddIn, IExtensibility
{
	protected ApiExtension()
	{
	}

	public bool Connect()
	{
		return true;
	}

	public void Disconnect()
	{
	}
}
