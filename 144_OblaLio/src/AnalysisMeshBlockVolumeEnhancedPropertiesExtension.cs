/*
 * Gives IBlockVolume objects an enhanced-properties panel: each call builds a new
 * BlockVolumePropertiesOptionsPanel for the given panel and window.
 */
using System;
using OblaLio;
using OblaLio.UserInterface;

namespace OblaLio
{

  [Extension(typeof(IBlockVolume))]
  internal class AnalysisMeshBlockVolumeEnhancedPropertiesExtension : IEnhancedPropertiesExtension
  {
    /// <summary>
    /// The returned panel registers command handlers when it is built, so the receiver must dispose
    /// it to remove them.
    /// </summary>
    public IDisposable CreatePanel(IDynamicToolOptionsPanel panel, IInteractionWindow window)
    {
      return new BlockVolumePropertiesOptionsPanel(panel, window);
    }
  }
}
