/*
 * Three edge categories with implicit values 0 to 2; AllEdges, at 0, is the default.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    public enum EdgeCategoryToProject
    {
        AllEdges,
        AllEdgesExceptExcluded,
        VisibleEdges,
    }
}
