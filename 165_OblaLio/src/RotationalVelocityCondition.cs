/*
 * Provides an evaluation-side view of a rotational velocity condition. Origin reads and writes are
 * forwarded to the definition, and the view reports whether the velocity or its origin is set to
 * the solution item's Automatic value. The copy proxy stores the origin alongside the captured
 * vector. It rebuilds a rotational velocity item with angular velocity in radians per second and
 * the same origin, and refuses a paste into a solution that already has such a condition.
 */
using System;
using System.Linq;

using OblaLio.Geometry;

using ApolloSolutionDefinitionManaged;

namespace OblaLio
{
  public class RotationalVelocityCondition: NominalBoundaryCondition, IRotationalVelocityCondition
  {
    public static double RotationalVelocityAutomatic
    {
      get { return RotationalVelocitySolutionItem.Automatic; }
    }

    protected internal RotationalVelocityCondition(IEvalContext context, IRotationalVelocityConditionDef def)
      : base(context, def)
    { }

    /// <summary>
    /// Gets the definition.
    /// </summary>
    /// <value>The definition - returns the cast value of the definition.</value>
    public new IRotationalVelocityConditionDef Definition
    {
      get { return (IRotationalVelocityConditionDef)base.Definition; }
    }

    public Point3D Origin
    {
      // Reading goes through IHasOrigin, which the definition class implements, while writing uses
      // the definition interface's SetOrigin.
      get { return ((IHasOrigin)Definition).Origin; }
      private set { Definition.SetOrigin(value); }
    }

    public void SetOrigin(Point3D value)
    {
      this.Origin = value;
    }

    public Boolean IsRotationalVelocityAutomatic
    {
      get
      {
        // Only the X component is compared with Automatic; Y and Z are not checked.
        return this.VectorValue.X.Equals(RotationalVelocitySolutionItem.Automatic);
      }
    }

    public Boolean IsRotationalVelocityOriginAutomatic
    {
      get
      {
        // The origin check likewise looks at X alone.
        return this.Origin.X.Equals(RotationalVelocitySolutionItem.Automatic);
      }
    }

    public override ICopyBcProxy GetCopyBcProxy()
    {
      return new CopyRotVelBcProxy(this);
    }
  }

  [Serializable]
  public class CopyRotVelBcProxy : CopyBcProxy
  {
    private Point3D origin;

    // protected constructor for deserialization purposes
    protected CopyRotVelBcProxy()
    { }

    /// <summary>
    /// Initializes proxy from a boundary condition, which can be copied
    /// </summary>
    /// <param name="origBc"></param>
    public CopyRotVelBcProxy(INominalBoundaryCondition origBc)
      : base(origBc)
    {
      IRotationalVelocityCondition origRotVel = origBc as IRotationalVelocityCondition;
      // The source must implement IRotationalVelocityCondition, because Origin is read from the
      // cast result directly.
      this.origin = origRotVel.Origin;
    }

    public override bool CanPaste(IPart rootPart, ISpecialResultsSolution targetSolution)
    {
      // Returns false when any rotational velocity condition under the root part already belongs
      // to the target solution, so that solution cannot receive another through this proxy.
      return !rootPart.GetChildren<IRotationalVelocityCondition>().Any(r => r.ParentSolution == targetSolution);
    }

    public override IApolloSolutionItem CreateNewSolutionItem()
    {
      IRotationalVelocitySolutionItem vector = RotationalVelocitySolutionItem.Create();
      vector.Name = this.name;
      vector.AngularVelocity = new UnitsNet.RotationalSpeed[]
      {
        UnitsNet.RotationalSpeed.FromRadiansPerSecond(this.bcVector.Value.X),
        UnitsNet.RotationalSpeed.FromRadiansPerSecond(this.bcVector.Value.Y),
        UnitsNet.RotationalSpeed.FromRadiansPerSecond(this.bcVector.Value.Z)
      };

      vector.Origin = new double[] { this.origin.X, this.origin.Y, this.origin.Z };

      return vector;
    } 
  }
}
