using System;
using OblaLio.Api.V232.Extensibility;
using OblaLio.Application.Extensions.MelmedexMechanicalMenu;
using OblaLio.Application.Mechanical;
using OblaLio.Application.Mechanical.AMIWrapper;
using OblaLio.Dimensionals;
using OblaLio.Geometry;
using OblaLio.Math;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using OblaLio.Utilities;
using Melmedex.ResourceToolkit.WorkbenchExperienceLibrary.Maintain;
using OblaLio.Api.V232;
using SpcFeatTrackControlsWpf;
using OblaLio.Annotation;
using OblaLio.DirectModeler;
using OblaLio.Topology;
using Melmedex.Mechanical.Application;

namespace OblaLio
{
    /// <summary>
    /// Registered for nominal edges, so selecting an edge shows the enhanced mesh edge panel; each
    /// call makes a new panel that the caller disposes.
    /// </summary>
    [Extension(typeof(INominalEdge))]
    internal class AnalysisMeshEdgeEnhancedPropertiesExtension : IEnhancedPropertiesExtension
    {
        public IDisposable CreatePanel(OblaLio.UserInterface.IDynamicToolOptionsPanel panel, OblaLio.UserInterface.IInteractionWindow window)
        {
            return new MeshEdgeOptionsPanel(panel, window);
        }
    }
}
