/*
 * Supplies the enhanced-properties panel for the INominalFace type named in its Extension
 * attribute: CreatePanel wraps the given panel and window in a new MeshFaceOptionsCombinedPanel.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using OblaLio.Annotations;

namespace OblaLio
{
    [Extension(typeof(INominalFace))]
    internal class AnalysisMeshFaceEnhancedPropertiesExtension : IEnhancedPropertiesExtension
    {
        public IDisposable CreatePanel(OblaLio.UserInterface.IDynamicToolOptionsPanel panel, OblaLio.UserInterface.IInteractionWindow window)
        {
            return new MeshFaceOptionsCombinedPanel(panel, window);
        }
    }
}
