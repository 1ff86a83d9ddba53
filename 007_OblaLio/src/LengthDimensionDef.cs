/*
 * Defines a length dimension measured on one derived geometry item, with an optional alignment
 * direction, on top of a planar linear dimension definition. CreateEvaluation builds a
 * LengthDimension from this definition, and GetEvaluation casts the base result to the
 * length-specific interface. Both property setters ignore unchanged values and call Backup before
 * writing a new one. Serialization writes both fields and tags the data with
 * LengthDimensionDef_v1, whose fields SetObjectData copies back in.
 */
using OblaLio.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio
{
  [Serializable]
  public class LengthDimensionDef : PlanarLinearDimensionDef, ILengthDimensionDef, ISerializable
  {
    public LengthDimensionDef(IDefinition parent, IDerivedGeometry itemA, AlignmentDirection? alignmentDirection)
      : base(parent)
    {
      this.itemOne = itemA;
      this.alignmentDirection = (ExtensibleEnum<AlignmentDirection>?)alignmentDirection;
    }

    public LengthDimensionDef(IDefinition parent, ITwoPickLinearDimensionDef other)
      : base(parent)
    {
      this.itemOne = other.ItemOne;
      // Casts to the nullable form, so a null AlignmentDirection on the source stays empty.
      this.alignmentDirection = (ExtensibleEnum<AlignmentDirection>?)other.AlignmentDirection;
    }

    /// <summary>
    /// Copy constructor used by Clone; the clone holds the same itemOne instance as the source.
    /// </summary>
    protected LengthDimensionDef(LengthDimensionDef other)
      : base(other)
    {
      this.itemOne = other.itemOne;
      this.alignmentDirection = other.alignmentDirection;
    }

    public new ILengthDimension GetEvaluation(IEvalContext context)
    {
      // The cast expects the base result to be a LengthDimension like the one CreateEvaluation
      // builds; any other type throws InvalidCastException.
      return (ILengthDimension)base.GetEvaluation(context);
    }

    public sealed override IEvaluation CreateEvaluation(IEvalContext context)
    {
      return (IEvaluation)new LengthDimension(context, (ILengthDimensionDef)this);
    }

    public sealed override IDefinition Clone()
    {
      return (IDefinition)new LengthDimensionDef(this);
    }

    /// <summary>
    /// Leaves itemOne and alignmentDirection unset; SetObjectData is the member here that fills
    /// them from LengthDimensionDef_v1 data.
    /// </summary>
    protected internal LengthDimensionDef(IDeserializationProxy proxy)
      : base(proxy)
    {
    }

    public new void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue(nameof(itemOne), (object)this.itemOne);
      info.AddValue(nameof(alignmentDirection), (object)this.alignmentDirection);
      // Names LengthDimensionDef_v1 as the type that reading this data goes through, matching the
      // fields SetObjectData expects.
      DeserializationProxy.SetType(info, typeof(LengthDimensionDef_v1));
    }

    internal void SetObjectData(LengthDimensionDef_v1 data)
    {
      this.itemOne = data.itemOne;
      this.alignmentDirection = data.alignmentDirection;
    }

    public AlignmentDirection? AlignmentDirection
    {
      set
      {
        ExtensibleEnum<AlignmentDirection>? nullable = this.alignmentDirection;
        ExtensibleEnum<AlignmentDirection>? newValue = (ExtensibleEnum<AlignmentDirection>?)value;
        // Equal values return early, so a no-op assignment does not trigger Backup.
        if (nullable == newValue)
          return;
        // Backup is called while the old value is still in place.
        this.Backup();
        this.alignmentDirection = newValue;
      }
      get
      {
        return (AlignmentDirection?)this.alignmentDirection;
      }
    }

    public IDerivedGeometry ItemOne
    {
      get
      {
        return this.itemOne;
      }
      set
      {
        IDerivedGeometry itemOne = this.itemOne;
        // Null-aware check: null to null counts as unchanged; otherwise itemOne.Equals decides
        // whether Backup runs.
        if (itemOne == null ? value == null : itemOne.Equals(value))
          return;
        this.Backup();
        this.itemOne = value;
      }
    }

    private IDerivedGeometry itemOne;
    private ExtensibleEnum<AlignmentDirection>? alignmentDirection;
  }
}
