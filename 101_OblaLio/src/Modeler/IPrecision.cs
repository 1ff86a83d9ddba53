/*
 * Read-only linear, angular, fit and maximum-size values, each a double.
 */
namespace OblaLio.Modeler
{
  public interface IPrecision
  {
    double Linear { get; }

    double Angular { get; }

    double Fit { get; }

    double MaxSize { get; }
	}
}
