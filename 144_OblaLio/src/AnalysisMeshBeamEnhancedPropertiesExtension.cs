/*
 * Registered as an extension for IBeam; builds a MeshBeamOptionsCombinedPanel from the given panel
 * and window.
 */
using System;
using OblaLio.UserInterface;


namespace OblaLio
{
	[Extension(typeof (IBeam))]

	internal class AnalysisMeshBeamEnhancedPropertiesExtension: IEnhancedPropertiesExtension
	{
		public IDisposable CreatePanel(IDynamicToolOptionsPanel panel, IInteractionWindow window)
		{
			return new MeshBeamOptionsCombinedPanel(panel, window);
		}
	}
}
