/*
 * Supplies the options panel for IBlocking objects. The extension class carries the Extension
 * attribute for IBlocking, and each CreatePanel call builds a new BlockingPropertiesOptionsPanel.
 * That panel keeps the interaction window it was made for and, on Dispose, disposes its mesh
 * statistics group if there is one.
 */
using System;
using OblaLio.UserInterface;

namespace OblaLio
{
    [Extension(typeof(IBlocking))]
    internal class AnalysisMeshBlockingEnhancedPropertiesExtension : IEnhancedPropertiesExtension
    {
        public IDisposable CreatePanel(IDynamicToolOptionsPanel panel, IInteractionWindow window)
        {
            return new BlockingPropertiesOptionsPanel(panel, window);
        }
    }

    internal partial class BlockingPropertiesOptionsPanel : IDisposable, IHasIsActive
    {
        private readonly IInteractionWindow _window;
        private readonly MeshStatisticsOptionsGroup _basicMeshStatisticsGroup;


        public BlockingPropertiesOptionsPanel(IDynamicToolOptionsPanel panel, IInteractionWindow window)
        {
            _window = window;
        }

        /// <summary>
        /// True only when some window is active and that window is the one passed to the
        /// constructor.
        /// </summary>
        public bool IsActive => InteractionWindow.ActiveWindow != null && InteractionWindow.ActiveWindow == _window;

        public void Dispose()
        {
            if (_basicMeshStatisticsGroup != null)
                _basicMeshStatisticsGroup.Dispose();
        }
    }

}
