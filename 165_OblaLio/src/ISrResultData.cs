/*
 * Declares result visualization data: an int result type, cut plane and max/min toggles, render
 * method, component, composite band settings, isovalue, modal set, and stored legend settings
 * keyed by int.
 */
using System.Collections.Generic;
using OblaLio.VisualizationTool;

namespace OblaLio
{
    public interface ISrResultData : ISrVisualizationToolData, IVisualizationToolData, IResultData
    {
        int ResultType { get; set; }
        bool CutPlaneOn { get; set; }
        new VisualizationTool.ResultsRenderMethod RenderMethod { get; set; }
        new VisualizationTool.ScComponentType Component { get; set; }
        bool ShowMaxMin { get; set; }
        new double CompositeBandwidth { get; set; }
        new double CompositeCenter { get; set; }
        new double Isovalue { get; set; }
        new int ModalSet { get; set; }
        IDictionary<int, StoredLegendSettings> LegendSettings { get; }
    }
}
