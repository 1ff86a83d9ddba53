/*
 * Exposes a special-results handle group through its interface type.
 */
using OblaLio.VisualizationTool;

namespace OblaLio.Live.Handles
{
    internal interface IHasHandleGroup
    {
        ISpecialResultsHandleGroup HandleGroup { get; }
    }
}
