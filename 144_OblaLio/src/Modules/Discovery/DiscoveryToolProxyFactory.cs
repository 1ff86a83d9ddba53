/*
 * Builds streamline tool proxies tied to the document of the active interaction window, getting
 * the tool, and where needed the data, from the injected dependency factory. Generic proxy
 * creation is not supported and throws NotSupportedException.
 */
using OblaLio.UserInterface;
using OblaLio.VisualizationTool;

namespace OblaLio.Modules.Discovery
{
	public class DiscoveryToolProxyFactory : IToolProxyFactory
	{
		private readonly IToolProxyDependencyFactory _factory;

		public DiscoveryToolProxyFactory(IToolProxyDependencyFactory factory)
		{
			_factory = factory;
		}

		public IVisualizationToolProxy CreateToolProxy(IVisualizationToolData toolData)
		{
			throw new System.NotSupportedException();
		}

		public IStreamlineToolProxy CreateStreamlineProxy()
		{
			return new SpecialResultsModule.StreamlineToolProxy(_factory.CreateStreamlineData(), _factory.CreateStreamlineTool(), ((IHostWindow)InteractionWindow.ActiveWindow).Document);
		}

		/// <summary>
		/// Wraps the given data instead of creating new streamline data.
		/// </summary>
		public IStreamlineToolProxy CreateStreamlineProxy(IStreamlineToolData data)
		{
			return new SpecialResultsModule.StreamlineToolProxy(data, _factory.CreateStreamlineTool(), ((IHostWindow)InteractionWindow.ActiveWindow).Document);
		}
	}
}
