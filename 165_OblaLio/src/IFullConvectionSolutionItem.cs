/*
 * Solution item for convection alone, carrying a UnitsNet film coefficient and a UnitsNet
 * temperature.
 */
using ApolloSolutionDefinitionManaged;
using UnitsNet;

namespace OblaLio
{
    public interface IFullConvectionSolutionItem : IApolloSolutionItem
    {
        HeatTransferCoefficient FilmCoefficient { get; set; }

        Temperature Temperature { get; set; }
    }
}
