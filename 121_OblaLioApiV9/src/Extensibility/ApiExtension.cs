/*
 * Joins AddIn with IExtensibility; Connect always returns true and Disconnect does nothing.
 */
namespace OblaLio.Api.V9.Extensibility
{
  public abstract class ApiExtension : AddIn, IExtensibility
  {
    protected ApiExtension() : base() { }

    public bool Connect()
    {
      return true;
    }

    public void Disconnect()
    {
    }
  }
}
