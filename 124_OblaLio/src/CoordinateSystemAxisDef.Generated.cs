/*
 * Holds the axis id and optional label of one axis whose parent is a coordinate system definition.
 * Evaluations are built as CoordinateSystemAxis objects from this definition, and Clone copies
 * both fields through the protected copy constructor. Serialization writes both fields under a
 * versioned proxy type, and SetObjectData restores them.
 */
namespace OblaLio
{
  [System.Serializable]
  public class CoordinateSystemAxisDef : Definition, ICoordinateSystemAxisDef, IDefinition, System.ICloneable, System.Runtime.Serialization.ISerializable
  {
    private AxisId axisId;
    private string label;
    public CoordinateSystemAxisDef( ICoordinateSystemDef parent, AxisId axisId)
      : base((IDefinition) parent)
    {
      this.axisId = axisId;
    }

    protected CoordinateSystemAxisDef( CoordinateSystemAxisDef other)
      : base((Definition) other)
    {
      this.axisId = other.axisId;
      this.label = other.Label;
    }

    public ICoordinateSystemAxis GetEvaluation( IEvalContext context) => (ICoordinateSystemAxis) base.GetEvaluation(context);

    public sealed override IEvaluation CreateEvaluation( IEvalContext context) => (IEvaluation) new CoordinateSystemAxis(context, this);

    public sealed override IDefinition Clone() => (IDefinition) new CoordinateSystemAxisDef(this);

    public AxisId AxisId
    {
      get => this.axisId;
    }

    public string Label
    {
      get => this.label;
      set
      {
        // Setting the current label again returns early, so Backup is not called for an unchanged
        // value.
        if (value == this.label)
          return;
        // Backup is called while the field still holds the old label.
        this.Backup();
        this.label = value;
      }
    }

    /// <summary>
    /// Leaves axisId and label unset until SetObjectData fills them.
    /// </summary>
    protected internal CoordinateSystemAxisDef( OblaLio.Serialization.IDeserializationProxy proxy)
      : base(proxy)
    {
    }

    public void GetObjectData( System.Runtime.Serialization.SerializationInfo info,  System.Runtime.Serialization.StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("axisId", (object) this.axisId);
      info.AddValue("label", (object) this.label);
      // Names CoordinateSystemAxisDef_v1 as the type that deserialization produces.
      OblaLio.Serialization.DeserializationProxy.SetType(info, typeof (OblaLio.Serialization.CoordinateSystemAxisDef_v1));
    }

    internal void SetObjectData( OblaLio.Serialization.CoordinateSystemAxisDef_v1 data)
    {
      this.axisId = data.axisId;
      this.label = data.label;
    }
  }
}
