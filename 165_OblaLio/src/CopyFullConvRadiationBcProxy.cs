/*
 * Captures a full convection-radiation condition's emissivity and far-field temperature when the
 * proxy is built, then later creates a fresh convection-radiation solution item from those two
 * values and the name, film coefficient and ambient temperature held by the base proxy, all
 * treated as degrees Celsius and W/m²·°C.
 */
using System;
using ApolloSolutionDefinitionManaged;
using UnitsNet;

namespace OblaLio
{
    [Serializable]
    public class CopyFullConvRadiationBcProxy : CopyFullConvBcProxy
    {
        double emissivity = 0.0;
        double farfieldTemp = 0.0;

        protected CopyFullConvRadiationBcProxy()
        {
        }

        public CopyFullConvRadiationBcProxy(INominalBoundaryCondition origBc)
            : base(origBc)
        {
            // Any other condition type leaves both fields at 0.0, so the created item gets zero
            // emissivity and a 0 °C far-field temperature.
            if (origBc is IFullConvectionRadiationCondition fullConvCondition)
            {
                emissivity = fullConvCondition.Emissivity;
                farfieldTemp = fullConvCondition.FarfieldTemperature;
            }
        }

        public override IApolloSolutionItem CreateNewSolutionItem()
        {
            IFullConvectionRadiationSolutionItem solutionItem = FullConvectionRadiationSolutionItem.Create();
            solutionItem.Name = name;
            solutionItem.FilmCoefficient = HeatTransferCoefficient.FromWattsPerSquareMeterCelsius(bcValue.Value);
            solutionItem.Temperature = Temperature.FromDegreesCelsius(ambTemp);
            solutionItem.Emissivity = emissivity;
            solutionItem.FarfieldTemperature = Temperature.FromDegreesCelsius(farfieldTemp);
            return solutionItem;
        }
    }
}
