/*
 * Creates a calculator over a curve domain that starts at a given point. Construction goes through
 * GetCommand, which builds the domain at once and returns null when that fails, so callers learn
 * of an unusable selection before running the command. The base Apply later asks for the domain
 * again and gets the cached one.
 */
using System.Collections.Generic;
using System.Numerics;
using ApolloAdapter;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation.Properties;
using ApolloSolutionDefinitionManaged;
using Vector3 = System.Numerics.Vector3;

namespace OblaLio.SpecialResultsFoundation.Commands.Calculators
{
    public class CreatePolyLineCalculatorCommand : CreateCalculatorCommandBase
    {
        /// <summary>
        /// Cached by GetCommand; CreateDomain returns it when set, so the domain is built once.
        /// </summary>
        private IApolloCalculatorDomain domain;
        private readonly Point3D startPoint;

        public static CreatePolyLineCalculatorCommand GetCommand(ResultType result,
                                                                 IntegrantType integrantType,
                                                                 ComponentType componentType,
                                                                 Vector3 direction,
                                                                 DiscreteOperatorType discOperType,
                                                                 StatisticalOperatorType statOperType,
                                                                 CalculatorDisplayType displayType,
                                                                 Point3D startPoint,
                                                                 ISpecialResultsSolution parent,
                                                                 ICollection<IEvaluation> evals,
                                                                 string calcName)
        {
            var cmd = new CreatePolyLineCalculatorCommand(result, integrantType, componentType, direction, discOperType, statOperType, displayType, startPoint, parent, evals, calcName);

            cmd.domain = cmd.CreateDomain();

            // A null return means no curve domain could be built from evals and startPoint, so
            // callers must check for null.
            return cmd.domain == null ? null : cmd;
        }

        /// <summary>
        /// Private so that each instance comes from GetCommand with its domain already built.
        /// </summary>
        private CreatePolyLineCalculatorCommand(ResultType result, IntegrantType integrantType, ComponentType componentType, Vector3 direction, DiscreteOperatorType discOperType, StatisticalOperatorType statOperType, CalculatorDisplayType displayType, Point3D startPoint, ISpecialResultsSolution parent, ICollection<IEvaluation> evals, string calcName) :
            base(result, integrantType, componentType, direction, discOperType, statOperType, displayType, parent, evals, calcName)
        {
            this.startPoint = startPoint;
        }
        
        /// <summary>
        /// A None statistical operator is accepted for curve calculators.
        /// </summary>
        protected override bool SupportNoneStatOperator => true;

        protected override IApolloCalculatorDomain CreateDomain()
        {
            // While GetCommand runs, domain is still null, so this builds it from evals and
            // startPoint.
            return domain ?? SpecialResultsCalculationDef.GetNewCalcDomain(parent.Context, evals, startPoint, CalculationDomainType.Curve);
        }
    
        protected override ISpecialResultsCalculation CreateEval()
        {
            return SpecialResultsCalculation.Create(parent, evals, monitor);
        }
        
        public override string Name => Resources.CreateCurveCalculatorCommandName;
    }
}
