namespace OblaLio {
  using System;
  
  using AppGeometry = OblaLio.Geometry;

/// <summary>
/// Represents a diameter dimension as it appears in one transformed instance. Thread and hole
/// queries are answered by Master, and setters write to Master, so an edit made here is seen by
/// every occurrence that reads the same Master.
/// </summary>
public class DiameterDimensionOcc : DiaRadDimensionOcc, OblaLio.IDiameterDimensionOcc, IHasMoniker<OblaLio.IDiameterDimension>
{
    public DiameterDimensionOcc(OblaLio.ITransformInstance instance, OblaLio.IDimension original)
        : base(instance, original)
    {
    }

    /// <summary>
    /// Gets the <see cref="IMoniker{T}"/> which can be used to find this <see cref="IDiameterDimensionOcc"/>.
    /// </summary>
    public IMoniker<OblaLio.IDiameterDimension> Moniker {
      get {
        // Bound to this occurrence's own Context; use GetTargetMoniker to resolve from another
        // context.
        return this.GetMoniker<OblaLio.IDiameterDimension>(Context);
      }
    }

    /// <summary>
    /// Creates a new <see cref="IDiameterDimensionOcc"/> with the given instance
    /// as its parent instance.
    /// </summary>
    public override OblaLio.IOccurrence CreateOccurrence(OblaLio.IInstance instance) {
      // The new occurrence wraps this occurrence, not Master, so it nests inside this one. The
      // cast throws InvalidCastException when the instance is not an ITransformInstance.
      return new DiameterDimensionOcc((OblaLio.ITransformInstance)instance, this);
    }
    /// <summary>
    /// Gets the original <see cref="IDiameterDimension"/> associated with this <see cref="IDiameterDimensionOcc"/>.
    /// </summary>
    public new OblaLio.IDiameterDimension Master {
    get {
      return (OblaLio.IDiameterDimension) base.Master;
    }
  }
    /// <summary>
    /// Gets the original <see cref="IDiameterDimension"/> associated with this <see cref="IDiameterDimensionOcc"/>.
    /// </summary>
    public new OblaLio.IDiameterDimension Original {
     get {
      return (OblaLio.IDiameterDimension) base.Original;
    }
  }

    /// <summary>
    /// Gets the definition of the diameter dimension
    /// </summary>
    /// <value>
    /// The definition.
    /// </value>
    public new OblaLio.IDiameterDimensionDef Definition {
      get {
        // Always null through this type. The hiding property does not read base.Definition, which
        // callers still get through a DimensionOcc reference, since hiding with new does not
        // override.
        return null;
      }
    }
    IMoniker<OblaLio.IDiameterDimension> IHasMoniker<OblaLio.IDiameterDimension>.Moniker {
      get { return Moniker; }
    }

    /// <summary>
    /// Return a Moniker which will resolve to the corresponding 
    /// object when passed to a different context.
    /// </summary>
    public IMoniker<OblaLio.IDiameterDimension> GetTargetMoniker(OblaLio.IEvalContext sourceContext) {
      return this.GetMoniker<OblaLio.IDiameterDimension>(sourceContext);
    }
    /// <summary>
    /// Determines if this diameter dimension represents a possible thread designation
    /// </summary>
    /// <value>
    ///   '<c>true</c>' if this diameter dimension represents a possible thread designation, otherwise '<c>false</c>'.
    /// </value>
    public bool IsPossibleThreadDesignation {
      get {
        return Master.IsPossibleThreadDesignation;
      }
    }
    /// <summary>
    /// Determines if this diameter dimension represents a possible thread designation, e.g.
    /// M10x0.7 based upon the design of the nominal thread.  This will include those aspects
    /// which can be determined and ignore those which cannot.  For instance, this method will
    /// return a designation without thread class, since the thread class indicates the accuracy
    /// with which the thread will be made and this is independent of the design.
    /// </summary>
    /// <param name="nomThread">Nominal thread upon which the designation was based.</param>
    /// <param name="designation">Resulting thread designation</param>
    /// <returns>
    /// True if diameter value represents a thread with designation string returned.
    /// </returns>
    public bool GetPossibleDimensionThreadDesignation(out OblaLio.INominalThread nomThread, out System.String designation) {
      // Both out values come from Master unchanged and are not mapped into this instance's
      // coordinates.
      return Master.GetPossibleDimensionThreadDesignation(out nomThread, out designation);
    }
    /// <summary>
    /// Determines if this diameter dimension represents a thread designation with the
    /// specified standard and tolerance type.
    /// </summary>
    /// <param name="std">Established standard for the designation</param>
    /// <param name="units">Units to use to create thread designation</param>
    /// <param name="tolType">Dimension tolerance type to use to create thread designation</param>
    /// <param name="nomThread">Nominal thread upon which the designation was based.</param>
    /// <param name="designation">Resulting thread designation</param>
    /// <returns>
    /// True if diameter dimension represents a thread of the specified standard using the specified tolerance type.
    /// </returns>
    public bool GetDimensionThreadDesignation(OblaLio.ThreadDiameterDimensionDesignationTextOption std,
      OblaLio.Numeric.IUnits units,
      OblaLio.DimensionToleranceType tolType,
      out OblaLio.INominalThread nomThread,
      out System.String designation) {
      return Master.GetDimensionThreadDesignation(std, units, tolType, out nomThread, out designation);
    }
    /// <summary>
    /// Gets or sets a value indicating whether or not this diameter dimension should show thread designation information.
    /// </summary>
    /// <value>
    /// A <see cref="System.Nullable{T}"/> value indicating whether or not thread designation should be displayed. If the value is <c>null</c> this indicates
    /// that the local setting should not be overridden.
    /// </value>
    public System.Nullable<System.Boolean> ShowThreadDiameterDimensionDesignation {
      get {
        return Master.ShowThreadDiameterDimensionDesignation;
      }
      set {
        Master.ShowThreadDiameterDimensionDesignation = value;
      }
    }

    /// <summary>
    /// Determines if this diameter dimension should show hole callout information, assuming 
    /// the diameter value represents a threaded or counterbored hole.
    /// </summary>
    /// <value>
    /// If '<c>true</c>' and the diameter value represents a hole, then hole callout information should be displayed,
    /// using imperial or metric callouts based upon the design units, otherwise '<c>false</c>'.
    /// </value>
    public bool ShowHoleCallout {
      get {
        // Read from Master only; there is no setter, so this cannot be changed through an
        // occurrence.
        return Master.ShowHoleCallout;
      }
    }
    /// <summary>
    /// Gets hole callout for this diameter dimension when the dimension diameter value represents
    /// a hole, otherwise, null.
    /// </summary>
    /// <param name="hole">Resulting hole defined by dimension</param>
    /// <returns>
    /// True if this diameter dimension represents a hole of a known size with a callout defined.
    /// </returns>
    public bool GetStandardHole(out OblaLio.INominalHole hole) {
      return Master.GetStandardHole(out hole);
    }
  }
}
