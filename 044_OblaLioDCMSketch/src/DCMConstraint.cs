/*
 * Holds the shared logic of a sketch constraint: the geometries it ties together and optional 2D
 * help points, one per geometry. A constraint either stands alone, keeping its own copies of the
 * geometries and help points, or wraps an owner proxy, which then supplies the geometry list and
 * stores the help points. The help point and help parameter methods go through these two stores by
 * geometry position, and the parameter variants convert through the geometry's point–parameter
 * mapping.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace OblaLio.DCMSketch
{
  public abstract class DCMConstraint : IDCMConstraint, IHasGenericDCMProxy
  {
    /// <summary>
    /// Fixed at construction, in the same order as the help points, so a geometry's list index is
    /// its help point index.
    /// </summary>
    protected System.Collections.Generic.IList<IDCMGeometry> _constraintGeoms;
    /// <summary>
    /// Only used when there is no owner; may be null or of a different length than the geometry
    /// list, which the accessors treat as no help points.
    /// </summary>
    private System.Collections.Generic.List<OblaLio.Geometry.Point3D?> _helpPoints;

    #region Virtual methods
    public abstract DCMConstraintType Identify();
    #endregion

    #region Non-virtual implementation
    public IDCMConstraintProxy Owner { get; }

    IGenericDCMProxy IHasGenericDCMProxy.Owner => (IGenericDCMProxy) Owner;

    protected DCMConstraint(
      IDCMGeometry[] geoms,
      System.Collections.Generic.IList<OblaLio.Geometry.Point3D?> helpPoints,
      DCMConstraintCreationType constraintCreationType)
    {
      // ToList makes a separate list, so later changes to the caller's array do not reach the
      // constraint.
      this._constraintGeoms = (System.Collections.Generic.IList<IDCMGeometry>) ((System.Collections.Generic.IEnumerable<IDCMGeometry>) geoms).ToList<IDCMGeometry>();
      this._helpPoints = helpPoints?.ToList<OblaLio.Geometry.Point3D?>();
      // With no owner, help points are kept locally; GetStatus would dereference null.
      this.Owner = (IDCMConstraintProxy) null;
      this.ConstraintCreationType = constraintCreationType;
    }

    protected DCMConstraint(IDCMConstraintProxy ownerConstraint)
    {
      this.Owner = ownerConstraint;
      // Snapshot of the owner's selections; help point lookups assume the owner's list keeps this
      // order.
      this._constraintGeoms = (System.Collections.Generic.IList<IDCMGeometry>) this.Owner.DCMGeomSelections.ToList<IDCMGeometry>();
      this.ConstraintCreationType = DCMConstraintCreationType.dcmUserdefined;
    }

    public DCMConstraintCreationType ConstraintCreationType { get; private set; }

    public int GetNumGeoms() => this._constraintGeoms.Count;

    public IDCMGeometry GetGeom(int index) => this._constraintGeoms[index];

    public virtual bool HelpPoint(out double[] hpt, IDCMGeometry dcmGeom)
    {
      // Every false return leaves the caller a zero vector instead of an unassigned array.
      hpt = (double[]) new vec_2d(0.0, 0.0);
      if (this.Owner == null)
      {
        // A help point list that does not match the geometry count one-to-one is treated as
        // absent, not partially used.
        if (this._helpPoints == null || this._helpPoints.Count != this._constraintGeoms.Count)
          return false;
      }
      else if (this.Owner.HelpPoints.Count != this.Owner.DCMGeomSelections.Count)
        return false;
      for (int index = 0; index < this._constraintGeoms.Count; ++index)
      {
        // The first geometry equal to the argument decides the result; an unknown geometry falls
        // through to false.
        if (this._constraintGeoms[index].Equals((object)dcmGeom))
        {
          if (this.Owner == null)
          {
            if (!this._helpPoints[index].HasValue)
              return false;
            hpt = new double[2]
            {
              this._helpPoints[index].Value.X,
              this._helpPoints[index].Value.Y
            };
            return true;
          }
          hpt = new double[2]
          {
            this.Owner.HelpPoints[index].Value.X,
            this.Owner.HelpPoints[index].Value.Y
          };
          return true;
        }
      }
      return false;
    }

    public virtual void SetHelpPoint(double[] hpt, IDCMGeometry dcmGeom)
    {
      if (this.Owner != null)
      {
        this.Owner.SetHelpPoint(new OblaLio.Geometry.Point3D(hpt[0], hpt[1], 0.0), dcmGeom.Owner.GetISketchCurve);
        return;
      }
      // A geometry not in this constraint is ignored silently.
      int index = this._constraintGeoms.IndexOf(dcmGeom);
      if (index < 0)
        return;
      // With three geometries and no valid list, setting the second geometry's point yields [null,
      // point, null].
      if (this._helpPoints == null || this._helpPoints.Count != this._constraintGeoms.Count)
        this._helpPoints = Enumerable.Repeat<OblaLio.Geometry.Point3D?>(null, this._constraintGeoms.Count).ToList<OblaLio.Geometry.Point3D?>();
      this._helpPoints[index] = new OblaLio.Geometry.Point3D(hpt[0], hpt[1], 0.0);
    }

    public virtual double GetHelpParameter(IDCMGeometry g)
    {
      double helpParameter = 0.0;
      double[] hpt;
      if (this.HelpPoint(out hpt, g))
        helpParameter = g.GetParameterFromPoint(hpt);
      return helpParameter;
    }

    public virtual void SetHelpParameter(double hpar, IDCMGeometry g)
    {
      // Round-trips through a point, so the stored value is the point and the parameter is
      // recomputed on read.
      double[] pointFromParameter = g.GetPointFromParameter(hpar);
      this.SetHelpPoint(pointFromParameter, g);
    }

    /// <summary>
    /// The status comes from the provider reached through the first selected geometry's owner.
    /// </summary>
    public bool GetStatus() => ((IGetDCMProvider) this.Owner.DCMGeomSelections[0].Owner).GetProvider.GetConstraintStatus((IDCMConstraint) this);
    #endregion
  }
}
