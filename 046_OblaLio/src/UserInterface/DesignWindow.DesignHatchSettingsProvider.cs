/*
 * Supplies section hatching settings to generic section code, always returning the default design
 * hatch settings.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
  public partial class DesignWindow : GraphicsWindow
  {
    private struct DesignHatchSettingsProvider : IValueProvider<IHatchSettings>
    {
      public IHatchSettings Value
      {
        get
        {
          return DefaultHatchSettingsProxy.DefaultDesignSettings;
        }
      }
    }
  }
}
