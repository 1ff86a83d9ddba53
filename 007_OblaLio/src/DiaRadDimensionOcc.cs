namespace OblaLio {
  using AppGeometry = OblaLio.Geometry;

/// <summary>
/// Shared base for diameter and radius occurrences. Reads and writes go to Master.
/// </summary>
public class DiaRadDimensionOcc : DimensionOcc, OblaLio.IDiaRadDimensionOcc, IHasMoniker<OblaLio.IDiaRadDimension>
{
    public DiaRadDimensionOcc(OblaLio.ITransformInstance instance, OblaLio.IDimension original)
        : base(instance, original)
    {
    }

    /// <summary>
    /// Gets the <see cref="IMoniker{T}"/> which can be used to find this <see cref="IDiaRadDimensionOcc"/>.
    /// </summary>
    public IMoniker<OblaLio.IDiaRadDimension> Moniker {
      get {
        return this.GetMoniker<OblaLio.IDiaRadDimension>(Context);
      }
    }

    /// <summary>
    /// Creates a new <see cref="IDiaRadDimensionOcc"/> with the given instance
    /// as its parent instance.
    /// </summary>
    public override OblaLio.IOccurrence CreateOccurrence(OblaLio.IInstance instance) {
      // Always builds a DiaRadDimensionOcc. A subclass must override this, as DiameterDimensionOcc
      // does, to keep its own type when nested.
      return new DiaRadDimensionOcc((OblaLio.ITransformInstance)instance, this);
    }
    /// <summary>
    /// Gets the original <see cref="IDiaRadDimension"/> associated with this <see cref="IDiaRadDimensionOcc"/>.
    /// </summary>
    public new OblaLio.IDiaRadDimension Master {
    get {
      return (OblaLio.IDiaRadDimension) base.Master;
    }
  }
    /// <summary>
    /// Gets the original <see cref="IDiaRadDimension"/> associated with this <see cref="IDiaRadDimensionOcc"/>.
    /// </summary>
    public new OblaLio.IDiaRadDimension Original {
     get {
      return (OblaLio.IDiaRadDimension) base.Original;
    }
  }

    /// <summary>
    /// Gets the definition of the dia rad dimension
    /// </summary>
    /// <value>
    /// The definition.
    /// </value>
    public new OblaLio.IDiaRadDimensionDef Definition {
      get {
        // Always null through this type. It hides the base Definition only for references typed as
        // DiaRadDimensionOcc or a subclass.
        return null;
      }
    }
    IMoniker<OblaLio.IDiaRadDimension> IHasMoniker<OblaLio.IDiaRadDimension>.Moniker {
      get { return Moniker; }
    }

    /// <summary>
    /// Return a Moniker which will resolve to the corresponding 
    /// object when passed to a different context.
    /// </summary>
    public IMoniker<OblaLio.IDiaRadDimension> GetTargetMoniker(OblaLio.IEvalContext sourceContext) {
      return this.GetMoniker<OblaLio.IDiaRadDimension>(sourceContext);
    }
    public OblaLio.IDerivedGeometry ItemA {
      get {
        // ItemA is returned and stored as Master's object, without mapping it into this instance.
        return Master.ItemA;
      }
      set {
          Master.ItemA = value;
      }
    }
  }
}
