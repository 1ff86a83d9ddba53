using System.Collections.Generic;
using ApolloAdapter;
using OblaLio.Geometry;
using System.Numerics;
using OblaLio.SpecialResultsFoundation.Properties;
using System.Linq;

namespace OblaLio.SpecialResultsFoundation.Commands.Calculators
{
	/// <summary>
	/// Command for creating a diff calculator under special results
	/// </summary>
	public class CreateDiffCalculatorCommand : CreateCalculatorCommandBase
	{
		private CalculationDomainType domainType;
		private CalculationDomainType diffDomainType;

		protected ICollection<IEvaluation> auxEvals;

		/// <summary>
		/// Null locations mean the domains come only from the evals.
		/// </summary>
		private Point3D? location = null;
		private Point3D? diffLocation = null;

		/// <summary>
		/// Option to whether to process the selected Eval for point calculator or
		/// to always use the same location for creating the domain.
		/// ShouldProcessSelectedEvalsForPointDomain set to true will allow the selected
		/// location to be used for the point calculator without going to the cached selection
		/// go to ProcessSelectedEvals
		/// </summary>
		public bool ShouldProcessSelectedEvalsForPointDomain {get; set; } = true;

		/// <summary>
		/// Command for creating a diff calculator under special results.
		/// </summary>
		/// <param name="result"> A result to be used by calculator </param>
		/// <param name="integrantType"> An integrant type to be used by calculator </param>
		/// <param name="componentType"> A component type to be used by calculator </param>
		/// <param name="direction"> A direction to be used by calculator </param>
		/// <param name="discOperType"> A discrete operator type to be used by calculator </param>
		/// <param name="statOperType"> A statistical opertor type to be used by calculator </param>
		/// <param name="displayType"> A display type to be used by calculator </param>
		/// <param name="parent"> A parent to be used by calculator </param>
		/// <param name="domainType"> A domain type to be used by calculator </param>
		/// <param name="diffDomainType"> A diff domain type to be used by calculator </param>
		/// <param name="evals"> Evals to be used by calculator </param>
		/// <param name="auxEvals"> Auxiliary evals to be used by calculator </param>
		/// <param name="location"> A location to be used by calculator </param>
		/// <param name="diffLocation"> A diff location to be used by calculator </param>
		/// <param name="calcName"> Name to be used for monitor </param>
		public CreateDiffCalculatorCommand(ResultType result,
			IntegrantType integrantType, ComponentType componentType, Vector3 direction, DiscreteOperatorType discOperType,
			StatisticalOperatorType statOperType, CalculatorDisplayType displayType, ISpecialResultsSolution parent, CalculationDomainType domainType,
			CalculationDomainType diffDomainType, ICollection<IEvaluation> evals, ICollection<IEvaluation> auxEvals,
			Point3D? location, Point3D? diffLocation, string calcName)
			: base(result, integrantType, componentType, direction, discOperType, statOperType, displayType, parent, evals, calcName)
		{
			this.domainType = domainType;
			this.diffDomainType = diffDomainType;
			this.auxEvals = auxEvals;
			this.location = location;
			this.diffLocation = diffLocation;
		}

		protected override bool SupportNoneStatOperator
		{
			get
			{
				// The None statistical operator is allowed only when both domain types support it.
				return CreateCalculatorCommandBase.SupportNoneStatOperatorDomainTypes.Contains(domainType) &&
					CreateCalculatorCommandBase.SupportNoneStatOperatorDomainTypes.Contains(diffDomainType);
			}
		}

		/// <summary>
		/// The first of the two domains; CreateCalculator builds both itself.
		/// </summary>
		protected override IApolloCalculatorDomain CreateDomain()
		{
			return SpecialResultsCalculationDef.GetNewCalcDomain(parent.Context, evals, location, this.domainType);
		}

		protected override IApolloCalculator CreateCalculator()
		{
			// For a point domain with a picked location, the evals are replaced by the geometry at
			// that location before the domain is built.
			if (this.domainType == CalculationDomainType.Point && this.ShouldProcessSelectedEvalsForPointDomain && this.location != null)
			{
				Point3D pt;
				CreatePointCalculatorCommand.ProcessSelectedEvals(parent.GetParent<IPart>(), ref this.evals, (float)this.location.Value.X, (float)this.location.Value.Y, (float)this.location.Value.Z, out pt);
			}

			var newDomain = SpecialResultsCalculationDef.GetNewCalcDomain(parent.Context, evals, location, this.domainType);
			if (newDomain == null)
			{
				// A domain that cannot be built aborts the command before any calculator exists.
				throw CommandException.Create(Resources.CreateCalculatorFailed);
			}

			if (this.diffDomainType == CalculationDomainType.Point && this.ShouldProcessSelectedEvalsForPointDomain && this.diffLocation != null)
			{
				Point3D pt;
				// The second domain uses auxEvals and diffLocation and follows the same rules as
				// the first.
				CreatePointCalculatorCommand.ProcessSelectedEvals(parent.GetParent<IPart>(), ref this.auxEvals, (float)this.diffLocation.Value.X, (float)this.diffLocation.Value.Y, (float)this.diffLocation.Value.Z, out pt);
			}

			var newDiffDomain = SpecialResultsCalculationDef.GetNewCalcDomain(parent.Context, auxEvals, diffLocation, this.diffDomainType);
			if (newDiffDomain == null)
			{
				throw CommandException.Create(Resources.CreateCalculatorFailed);
			}

			return ApolloCalculatorHelper.CreateDiffCalculator(CreateSettings(), newDomain, newDiffDomain);
		}

		protected override ISpecialResultsCalculation CreateEval()
		{
			// Both eval sets are passed so the calculation keeps the selection behind each of its
			// two domains.
			return SpecialResultsDiffCalculation.Create(parent, evals, auxEvals, this.monitor);
		}

		public override string Name
		{
			get { return Resources.CreateDiffCalculatorCommandName; }
		}
	}
}
