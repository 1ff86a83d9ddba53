/*
 * Extends a special-results calculation definition with a second set of reference monikers and a
 * second calculation domain on the monitor's diff calculator. The primary domain is built from
 * Location and the base references, and the secondary one from DiffLocation and the diff
 * references. Both paths go through UpdateDomain, which hands the calculator manager the two
 * domains as a pair. DiffLocation and DiffPlaneFrame read their values back from the calculator's
 * second domain. The diff monikers are saved as an array and restored through SetObjectData.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using ApolloAdapter;
using ApolloSolutionDefinitionManaged;


namespace OblaLio
{
  /// <summary>
  /// Special Results definition for calculations using two reference values, FEA and a comparison eval.
  /// </summary>
  [Serializable]
  public class SpecialResultsDiffCalculationDef : SpecialResultsCalculationDef, ISerializable, ISpecialResultsDiffCalculationDef
  {
    /// <summary>
    /// Starts empty so that an instance built by the deserialization constructor has a usable list
    /// before SetObjectData replaces it.
    /// </summary>
    private ICollection<IMoniker> diffRefMonikers = new Collection<IMoniker>();

    protected internal SpecialResultsDiffCalculationDef(IDeserializationProxy proxy) : base(proxy) { }

    public new void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      // The monikers are saved as an array under the same name that SetObjectData reads from the
      // restored data object.
      info.AddValue("auxRefMonikers", diffRefMonikers.ToArray());
      // Records SpecialResultsDiffCalculationDef_v1 as the type to rebuild from, which is the type
      // SetObjectData accepts.
      DeserializationProxy.SetType(info, typeof(SpecialResultsDiffCalculationDef_v1));
    }

    internal void SetObjectData(SpecialResultsDiffCalculationDef_v1 data)
    {
      // Builds a new list and copies the monikers in their stored order.
      diffRefMonikers = new List<IMoniker>();
      for (int i = 0; i < data.auxRefMonikers.Length; i++)
      {
        diffRefMonikers.Add(data.auxRefMonikers[i]);
      }
    }

    public SpecialResultsDiffCalculationDef(ISpecialResultsSolutionDef parent, ICollection<IEvaluation> evals,
        ICollection<IEvaluation> auxEvals, IApolloMonitor monitor) : base(parent, evals, monitor)
    {
      // The base constructor has already run when this check throws on a null monitor.
      if (monitor == null) throw new ArgumentNullException("monitor");
      // auxEvals must not be null; each evaluation's moniker is upcast to IMoniker and the order
      // is kept.
      diffRefMonikers = auxEvals.Select(e => (IMoniker)e.Moniker).ToList();
    }

    protected SpecialResultsDiffCalculationDef(SpecialResultsDiffCalculationDef other) : base(other)
    {
      if (other == null) throw new ArgumentNullException("other");
      // The list is copied so that a clone and its source can change their diff references
      // independently.
      this.diffRefMonikers = new List<IMoniker>(other.diffRefMonikers);
    }

    public new ISpecialResultsDiffCalculation GetEvaluation(IEvalContext context)
    {
      return (ISpecialResultsDiffCalculation)base.GetEvaluation(context);
    }

    public sealed override IEvaluation CreateEvaluation(IEvalContext context)
    {
      return new SpecialResultsDiffCalculation(context, this);
    }

    public sealed override IDefinition Clone()
    {
      return new SpecialResultsDiffCalculationDef(this);
    }

    /// <summary>
    /// The references (a.k.a application quantity) this calculation is evaluated on.
    /// </summary>
    public ICollection<IMoniker> DiffEvals
    {
      get { return this.diffRefMonikers; }
    }

    /// <summary>
    /// The element domain type of the calc evaluation.
    /// </summary>
    public ExtensibleEnum<CalculationDomainType> DiffDomainType
    {
      get
      {
        // Without a monitor there is no calculator to ask, so the type is Undefined.
        if (this.monitor == null)
        {
          return CalculationDomainType.Undefined;
        }

        var type =
            GetDiffDomainType(this.monitor.Calculator as IApolloDataCalculator,
                this.region);

        // A Surface type becomes FacesOfBody when every diff reference resolves to an
        // INominalBody. All is true on an empty list, so with no diff references a Surface also
        // becomes FacesOfBody, while a moniker that resolves to null keeps it Surface.
        if (type == CalculationDomainType.Surface)
        {
          IEvalContext context = DocManager.GetEvalContext(Document);
          var bodies = diffRefMonikers.Select(m => m.Resolve(context)).All(b => b is INominalBody);

          if (bodies)
          {
            return CalculationDomainType.FacesOfBody;
          }
        }

        return type;
      }
    }

    /// <summary>
    /// The clicked point on the display.
    /// </summary>
    public Point3D? DiffLocation
    {
      get
      {
        if (this.monitor == null)
        {
          return null;
        }

        var diffCalculator = this.monitor.Calculator as IApolloDiffCalculator;
        if (diffCalculator == null)
        {
          return null;
        }

        // Only the calculator's second domain is read: a point domain gives its point, a polyline
        // gives its first point, and any other domain gives null.
        var auxCalculatorDomain = diffCalculator.GetCalculationDomain2();
        var pointDomain = auxCalculatorDomain as IApolloPointDomain;
        if (pointDomain != null)
        {
          return new Point3D(pointDomain.Point.X, pointDomain.Point.Y, pointDomain.Point.Z);
        }

        var polylineDomain = auxCalculatorDomain as IApolloPolylineDomain;
        if (polylineDomain != null)
        {
          var points = polylineDomain.GetPoints().ToArray();
          // An empty polyline has no first point, so null is returned.
          if (points.Length == 0)
          {
            return null;
          }

          var first = points[0];
          return new Point3D(first.X, first.Y, first.Z);
        }

        return null;
      }
    }

    /// <summary>
    /// The plane frame if the location is a plane.
    /// </summary>
    public IFrame DiffPlaneFrame
    {
      get
      {
        // Like DiffLocation, this getter checks for a null monitor before reading its
        // calculator.
        if (this.monitor == null)
        {
          return null;
        }

        var diffCalculator = this.monitor.Calculator as IApolloDiffCalculator;
        if (diffCalculator == null)
        {
          return null;
        }

        var auxCalculatorDomain = diffCalculator.GetCalculationDomain2();
        // Only a plane domain yields a frame, placed at the plane's point with its normal.
        var planeDomain = auxCalculatorDomain as IApolloPlaneDomain;

        if (planeDomain != null)
        {
          var normal = new Direction(planeDomain.Normal.X, planeDomain.Normal.Y,
            planeDomain.Normal.Z);

          return new Frame(new Point3D(planeDomain.Point.X, planeDomain.Point.Y, planeDomain.Point.Z), normal);
        }

        return null;
      }
    }

    /// <summary>
    /// Updates the calculation domain on the adapter based on the location.
    /// </summary>
    public override void UpdateCalcDomain()
    {
      // The primary domain is updated first. Each UpdateDomain call reads both current domains
      // from the calculator again and reassigns them together.
      this.UpdateCalcDomainImpl(this.Location);
      this.UpdateDiffCalcDomainImpl(this.DiffLocation);
    }

    protected override void UpdateCalcDomainImpl(Point3D? clickedPoint)
    {
      var context = DocManager.Instance.GetContext(this.Document);
      var calcManager = ApolloInputManager.Instance.CurrentDocument.CalculatorManager;

      var calculator = this.monitor == null ? null : this.monitor.Calculator as IApolloDiffCalculator;
      if (calculator == null)
      {
        // Without a diff calculator nothing is updated.
        return;
      }

      UpdateDomain(context, calcManager, calculator, clickedPoint, false);
    }


    public void UpdateDiffLocation(ICollection<IEvaluation> newDiffRefEvals, Point3D? secondaryClickedPoint = null)
    {
      // The state is backed up before the references change and marked modified afterwards.
      this.Backup();

      // The old list object is emptied before it is replaced, so anyone still holding the
      // collection returned earlier by DiffEvals sees it empty.
      diffRefMonikers.Clear();
      diffRefMonikers = newDiffRefEvals.Select(e => (IMoniker)e.Moniker).ToList();

      // If secondaryClickedPoint is null, UpdateDomain falls back to the primary Location, not to
      // DiffLocation.
      UpdateDiffCalcDomainImpl(secondaryClickedPoint);

      SetModified();
    }

    protected void UpdateDiffCalcDomainImpl(Point3D? secondaryClickedPoint)
    {
      var context = DocManager.Instance.GetContext(this.Document);
      var calcManager = ApolloInputManager.Instance.CurrentDocument.CalculatorManager;

      var calculator = this.monitor == null ? null : this.monitor.Calculator as IApolloDiffCalculator;
      if (calculator == null)
      {
        return;
      }

      UpdateDomain(context, calcManager, calculator, secondaryClickedPoint, true);
    }

    private void UpdateDomain(IEvalContext evalContext, IApolloCalcManager calculatorManager, IApolloDiffCalculator calculator,
      Point3D? clickedPoint, bool updateAuxDomain)
    {
      // The flag selects the diff domain type and diff monikers, or the primary ones.
      CalculationDomainType domainType = updateAuxDomain ? this.DiffDomainType : this.DomainType;
      ICollection<IMoniker> refMonikers = updateAuxDomain ? this.DiffEvals : this.EvalMonikers;

      var calculatorDomain = calculator.GetCalculationDomain();
      var auxCalculatorDomain = calculator.GetCalculationDomain2();

      var currentDomain = updateAuxDomain ? auxCalculatorDomain : calculatorDomain;
      var evalMonikers = refMonikers;

      // The clicked point falls back to Location when it is null.
      var newDomain = GetNewCalcDomain(evalContext, evalMonikers, clickedPoint ?? this.Location, domainType);

      ICollection<LocationBase> newMonikers;
      bool domainChanged = ShouldUpdateDomain(domainType, currentDomain, newDomain, out newMonikers);

      if (domainChanged)
      {
        // AssignDiffDomains always receives both domains. Only the one being updated is replaced
        // and the other is passed through unchanged: a secondary update sends the current primary
        // domain plus the new one.
        if (updateAuxDomain)
        {
          calculatorManager.AssignDiffDomains(calculator, calculatorDomain, newDomain);
        }
        else
        {
          calculatorManager.AssignDiffDomains(calculator, newDomain, auxCalculatorDomain);
        }
      }
    }
  }
}
