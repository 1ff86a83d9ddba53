/*
 * Supplies the enhanced-properties panel for the INominalEdge type named in its Extension
 * attribute: CreatePanel wraps the given panel and window in a new MeshEdgeOptionsPanel.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using OblaLio.Annotations;

namespace OblaLio
{
    [Extension(typeof(INominalEdge))]
    internal class AnalysisMeshEdgeEnhancedPropertiesExtension : IEnhancedPropertiesExtension
    {
        public IDisposable CreatePanel(OblaLio.UserInterface.IDynamicToolOptionsPanel panel, OblaLio.UserInterface.IInteractionWindow window)
        {
            return new MeshEdgeOptionsPanel(panel, window);
        }
    }
}
