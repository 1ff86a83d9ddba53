/*
 * Gives INominalBody objects an enhanced-properties panel: each call returns a new
 * MeshBodyOptionsCombinedPanel for the given panel and window.
 */
using System;
using OblaLio;
using OblaLio.UserInterface;

namespace OblaLio
{

  [Extension(typeof(INominalBody))]
  internal class AnalysisMeshBodyEnhancedPropertiesExtension : IEnhancedPropertiesExtension
  {
    public IDisposable CreatePanel(IDynamicToolOptionsPanel panel, IInteractionWindow window)
    {
      return new MeshBodyOptionsCombinedPanel(panel, window);
    }
  }
}
