/*
 * Solution item for combined convection and radiation. It types the film coefficient and both
 * temperatures as UnitsNet quantities, while emissivity stays a unitless double.
 */
using ApolloSolutionDefinitionManaged;
using UnitsNet;

namespace OblaLio
{
    public interface IFullConvectionRadiationSolutionItem : IApolloSolutionItem
    {
        HeatTransferCoefficient FilmCoefficient { get; set; }

        Temperature Temperature { get; set; }

        double Emissivity { get; set; }

        Temperature FarfieldTemperature { get; set; }
    }
}
