/*
 * Declares a document-wide units setting as an evaluation/definition pair.
 * IDocumentPhysicsUnitsDef returns its IDocumentPhysicsUnits through GetEvaluation for a given
 * IEvalContext, and the evaluation exposes Definition and DeletedDefinition in return. Both sides
 * carry the same five unit choices: speed, force, pressure, temperature and heat flux.
 */
using System;
using OblaLio.PhysicsUnits;

namespace OblaLio
{
    public interface IDocumentPhysicsUnits : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDocumentPhysicsUnits>, ISpecialResultsEvaluation
    {
        IMoniker<IDocumentPhysicsUnits> Moniker { get; }

        IMoniker<IDocumentPhysicsUnits> GetTargetMoniker(IEvalContext sourceContext);

        IDocumentPhysicsUnitsDef Definition { get; }

        IDocumentPhysicsUnitsDef DeletedDefinition { get; }

        IPart Parent { get; set; }

        /// <summary>
        /// The evaluation's unit types are qualified with UnitsNet.Units. The definition's are
        /// unqualified and resolve through the namespaces in scope in this file.
        /// </summary>
        UnitsNet.Units.SpeedUnit SpeedUnit { get; set; }

        UnitsNet.Units.ForceUnit ForceUnit { get; set; }

        UnitsNet.Units.PressureUnit PressureUnit { get; set; }

        UnitsNet.Units.TemperatureUnit TemperatureUnit { get; set; }

        UnitsNet.Units.HeatFluxUnit HeatFluxUnit { get; set; }
    }

    public interface IDocumentPhysicsUnitsDef : IDefinition, ICloneable, ISpecialResultsDef
    {
        IDocumentPhysicsUnits GetEvaluation(IEvalContext context);

        SpeedUnit SpeedUnit { get; set; }

        ForceUnit ForceUnit { get; set; }

        PressureUnit PressureUnit { get; set; }

        TemperatureUnit TemperatureUnit { get; set; }

        HeatFluxUnit HeatFluxUnit { get; set; }
    }
}
