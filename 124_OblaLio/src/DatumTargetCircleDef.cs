/*
 * Holds the editable data of a circular datum target: a face moniker, a UV parameter on that face,
 * a rotation, a circle type and an optional show-points flag. CreateEvaluation builds a
 * DatumTargetCircle from this definition, and GetEvaluation casts the base lookup result to
 * IDatumTargetCircle. Every property setter calls Backup before it changes its field, and all
 * except FaceMoniker return early when the new value equals the current one. GetObjectData writes
 * the five fields under fixed keys, and SetObjectData copies them back from a
 * DatumTargetCircleDef_v1 instance.
 */
using System;
using System.Security.Permissions;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
  [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
  [Serializable]
  public class DatumTargetCircleDef : DatumTargetDef, IDatumTargetCircleDef
  {
    /// <summary>
    /// Kept as the ExtensibleEnum wrapper; the Type property casts to and from
    /// DatumTargetCircleType on each get and set.
    /// </summary>
    private ExtensibleEnum<DatumTargetCircleType> type;
    private IMoniker<INominalFace> faceMoniker;
    private ParamUV paramUV;
    private double rotation;
    /// <summary>
    /// Null means no explicit show-points choice has been made, which is the state after the first
    /// constructor.
    /// </summary>
    private bool? showPoints;

    public DatumTargetCircleDef(IDefinition parent, IMoniker<INominalFace> nomFace, ParamUV param, double rotation, DatumTargetCircleType type)
      : base(parent)
    {
      this.faceMoniker = nomFace;
      this.paramUV = param;
      this.rotation = rotation;
      this.type = (ExtensibleEnum<DatumTargetCircleType>) type;
      // An empty bool? is null, so a newly built target starts with no show-points setting.
      this.showPoints = new bool?();
    }

    /// <summary>
    /// Reads the values through the interface, so the source can be any IDatumTargetCircleDef,
    /// while the copy is attached to the given parent.
    /// </summary>
    public DatumTargetCircleDef(IDefinition parent, IDatumTargetCircleDef other)
      : base(parent)
    {
      this.type = (ExtensibleEnum<DatumTargetCircleType>) other.Type;
      this.rotation = other.Rotation;
      this.faceMoniker = other.FaceMoniker;
      this.paramUV = other.ParamUV;
      this.showPoints = other.ShowPoints;
    }

    /// <summary>
    /// Used by Clone; the moniker reference is shared with the source, not copied.
    /// </summary>
    protected DatumTargetCircleDef(DatumTargetCircleDef other)
      : base(other)
    {
      this.type = other.type;
      this.rotation = other.rotation;
      this.faceMoniker = other.faceMoniker;
      this.paramUV = other.paramUV;
      this.showPoints = other.showPoints;
    }

    public new IDatumTargetCircle GetEvaluation(IEvalContext context)
    {
      return (IDatumTargetCircle) base.GetEvaluation(context);
    }

    public override sealed IEvaluation CreateEvaluation(IEvalContext context)
    {
      return (IEvaluation) new DatumTargetCircle(context, (IDatumTargetCircleDef) this);
    }

    public override sealed IDefinition Clone()
    {
      return (IDefinition) new DatumTargetCircleDef(this);
    }

    /// <summary>
    /// Leaves all fields at their defaults; SetObjectData is what fills them from a
    /// DatumTargetCircleDef_v1.
    /// </summary>
    protected internal DatumTargetCircleDef(IDeserializationProxy proxy)
      : base(proxy)
    {
    }

    [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
    public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("type", (object) this.type);
      info.AddValue("faceMoniker", (object) this.faceMoniker);
      info.AddValue("paramUV", (object) this.paramUV);
      info.AddValue("rotation", this.rotation);
      info.AddValue("showPoints", (object) this.showPoints);
      // Tags the stream with DatumTargetCircleDef_v1, the type SetObjectData reads its fields
      // from, so the keys written above are tied to that type.
      DeserializationProxy.SetType(info, typeof (DatumTargetCircleDef_v1));
    }

    internal void SetObjectData(DatumTargetCircleDef_v1 data)
    {
      this.type = data.type;
      this.faceMoniker = data.faceMoniker;
      this.paramUV = data.paramUV;
      this.rotation = data.rotation;
      this.showPoints = data.showPoints;
    }

    public bool? ShowPoints
    {
      get
      {
        return this.showPoints;
      }
      set
      {
        bool? nullable1 = value;
        bool? nullable2 = this.showPoints;
        // Equal only when both are null or both hold the same value; for example null against
        // false gives equal defaults but different HasValue, so Backup runs and false is stored.
        if (nullable1.GetValueOrDefault() == nullable2.GetValueOrDefault() && nullable1.HasValue == nullable2.HasValue)
          return;
        this.Backup();
        this.showPoints = value;
      }
    }

    public double Rotation
    {
      get
      {
        return this.rotation;
      }
      set
      {
        // Exact double comparison, so any change, however small, triggers Backup.
        if (value == this.rotation)
          return;
        this.Backup();
        this.rotation = value;
      }
    }

    public DatumTargetCircleType Type
    {
      get
      {
        return (DatumTargetCircleType) this.type;
      }
      set
      {
        if ((ExtensibleEnum<DatumTargetCircleType>) value == this.type)
          return;
        this.Backup();
        this.type = (ExtensibleEnum<DatumTargetCircleType>) value;
      }
    }

    public override IMoniker<INominalFace> FaceMoniker
    {
      get
      {
        return this.faceMoniker;
      }
      set
      {
        // No equality check here, so assigning the same moniker again still calls Backup.
        this.Backup();
        this.faceMoniker = value;
      }
    }

    public override ParamUV ParamUV
    {
      get
      {
        return this.paramUV;
      }
      set
      {
        if (value == this.paramUV)
          return;
        this.Backup();
        this.paramUV = value;
      }
    }
  }
}
