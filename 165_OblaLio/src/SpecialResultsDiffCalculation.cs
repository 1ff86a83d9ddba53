using System.Collections.Generic;
using System.Collections.ObjectModel;
using OblaLio.Geometry;
using ApolloAdapter;

namespace OblaLio
{
  public class SpecialResultsDiffCalculation : SpecialResultsCalculation,
      ISpecialResultsDiffCalculation
  {
    /// <summary>
    /// Create a instance of the definition and put it into the tree.
    /// </summary>
    public static ISpecialResultsCalculation Create(ISpecialResultsSolution parent, 
        ICollection<IEvaluation> evals,
        ICollection<IEvaluation> auxEvals,
        IApolloMonitor monitor)
    {
      Argument.IsNotNull("parent", parent);
      // A null evals collection becomes empty, while auxEvals is passed through as given.
      evals = evals ?? new Collection<IEvaluation>();

      ISpecialResultsCalculation calc =
          (ISpecialResultsCalculation)new SpecialResultsDiffCalculationDef(parent.Definition, evals, auxEvals, monitor)
              .GetEvaluation(parent.Context);

      // The calculator domains are set right away, so that the new calculation does not start with
      // stale domains.
      calc.UpdateCalcDomain();

      return calc;
    }

    protected internal SpecialResultsDiffCalculation(IEvalContext context, ISpecialResultsCalculationDef def) : base(context, def) { }

    public IMoniker<ISpecialResultsDiffCalculation> GetTargetMoniker(IEvalContext sourceContext)
    {
      return base.GetMoniker<ISpecialResultsDiffCalculation>(sourceContext);
    }

    /// <summary>
    /// Returns the moniker of the evaluation in current context.
    /// </summary>
    public new IMoniker<ISpecialResultsDiffCalculation> Moniker
    {
      get { return base.GetMoniker<ISpecialResultsDiffCalculation>(Context); }
    }

    #region New methods & properties
    /// <summary>
    /// Get the definition object.
    /// </summary>
    public new ISpecialResultsDiffCalculationDef Definition
    {
      get { return (ISpecialResultsDiffCalculationDef) base.Definition; }
    }

    /// <summary>
    /// Get the definition object when the <see cref="IEvaluation"/> is deleted.
    /// </summary>
    public new ISpecialResultsDiffCalculationDef DeletedDefinition
    {
      get { return (ISpecialResultsDiffCalculationDef) base.DefinitionEvenIfDeleted; }
    }

    /// <summary>
    /// The references (a.k.a comparison eval) this calc is evaluated on.
    /// </summary>
    public ICollection<IEvaluation> DiffEvals
    {
      get
      {
        // References that no longer resolve or are no longer alive are skipped. The HashSet
        // collapses duplicates, so the count can be lower than the number of stored monikers.
        ICollection<IEvaluation> refEvals = new HashSet<IEvaluation>();
        foreach (var m in this.Definition.DiffEvals)
        {
          var eval = m.Resolve(this.Context);
          if (NominalHelper.IsAlive(eval))
          {
            refEvals.Add(eval);
          }
        }

        return refEvals;
      }
    }

    /// <summary>
    /// The element domain type of the comparison eval.
    /// </summary>
    public CalculationDomainType DiffDomainType
    {
      get { return Definition.DiffDomainType; }
    }

    public override bool HasNoReference
    {
      get
      {
        // Volume, Region and Undefined domains need no references. Any other domain type on either
        // side with no live references means the reference is missing.
        if (this.DomainType != CalculationDomainType.Undefined &&
            this.DomainType != CalculationDomainType.Volume &&
            this.DomainType != CalculationDomainType.Region &&
            this.Evals.Count == 0)
        {
          return true;
        }
        if (this.DiffDomainType != CalculationDomainType.Undefined &&
            this.DiffDomainType != CalculationDomainType.Volume &&
            this.DiffDomainType != CalculationDomainType.Region &&
            this.DiffEvals.Count == 0)
        {
          return true;
        }

        return false;
      }
    }

    /// <summary>
    /// The clicked point on the display.
    /// </summary>
    public Point3D? DiffLocation
    {
      get { return this.Definition.DiffLocation; }
    }
    #endregion
  }
}
