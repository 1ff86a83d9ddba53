/*
 * Declares a difference calculation that extends the plain calculation with a second set of
 * references, its own domain type and an optional location, plus a plane frame on the definition
 * side. Moniker, Definition, DeletedDefinition and GetEvaluation are redeclared here with Diff
 * types. They stand beside the inherited members of the same names, so a caller sees the narrower
 * types only through these interfaces.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    public interface ISpecialResultsDiffCalculation : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISpecialResultsDiffCalculation>, ISpecialResultsCalculation, IHasMoniker<ISpecialResultsCalculation>, IHasName, ISpecialResultsEvaluation
    {
        IMoniker<ISpecialResultsDiffCalculation> Moniker { get; }

        IMoniker<ISpecialResultsDiffCalculation> GetTargetMoniker(IEvalContext sourceContext);

        ISpecialResultsDiffCalculationDef Definition { get; }

        ISpecialResultsDiffCalculationDef DeletedDefinition { get; }

        ICollection<IEvaluation> DiffEvals { get; }

        CalculationDomainType DiffDomainType { get; }

        Point3D? DiffLocation { get; }
    }

    public interface ISpecialResultsDiffCalculationDef : IDefinition, ICloneable, ISpecialResultsCalculationDef, ISpecialResultsDef
    {
        ISpecialResultsDiffCalculation GetEvaluation(IEvalContext context);

        /// <summary>
        /// Like EvalMonikers on the base definition, the second reference set is stored as
        /// monikers, while the evaluation's DiffEvals holds IEvaluation objects.
        /// </summary>
        ICollection<IMoniker> DiffEvals { get; }

        ExtensibleEnum<CalculationDomainType> DiffDomainType { get; }

        Point3D? DiffLocation { get; }

        IFrame DiffPlaneFrame { get; }

        void UpdateDiffLocation(ICollection<IEvaluation> newDiffRefEvals, Point3D? secondaryClickedPoint = null);
    }
}
