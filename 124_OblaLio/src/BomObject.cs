using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio {

  /// <summary>
  /// The base class of bill of materials table data elements.
  /// </summary>
  [Serializable()]
  public abstract class BomObject : ExtensibleData, ISerializable, ICloneable<BomObject>, ICloneable {

    ulong id;

    /// <summary>
    /// Gets the deep clone of the current instance.
    /// </summary>
    /// <returns>The deep clone of the current instance,</returns>
    public abstract BomObject Clone();

    /// <summary>
    /// Initializes a new instance of the <see cref="BomObject"/> class with
    /// the serialization data stored in a deserialization proxy object.
    /// </summary>
    /// <param name="proxy">The deserialization proxy object.</param>
    protected internal BomObject(IDeserializationProxy proxy) {}

    /// <summary>
    /// Populates a <see cref="SerializationInfo" /> with the data required to serialize the target object.
    /// </summary>
    /// <param name="info">The <see cref="SerializationInfo" /> to populate with data.</param>
    /// <param name="context">The <see cref="StreamingContext" /> source for this serialization.</param>
    public void GetObjectData(SerializationInfo info, StreamingContext context) {
      // Only the id is saved at this level. Each subclass adds its own fields and replaces the
      // proxy type.
      info.AddValue("id", id);
      DeserializationProxy.SetType(info, typeof(Serialization.BomObject_v1));
    }

    internal void SetObjectData(Serialization.BomObject_v1 data) {
      id = data.id;
    }

    /// <summary>
    /// Gets the unique integer identifier of this object within the containing bill of materials definition.
    /// </summary>
    /// <value>The index into the container.</value>
    public ulong Id {
      get {
        return id;
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BomObject"/> class.
    /// </summary>
    public BomObject() {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BomObject"/> class.
    /// </summary>
    /// <param name="bom">The bom definition that will contain this bom object.</param>
    public BomObject(BillOfMaterialsDef bom) {
      // The new object registers itself in the definition and takes the next id there. Only
      // objects built this way get a non-zero id.
      id = bom.MakeBomObject(this);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BomObject"/> class.
    /// </summary>
    /// <param name="other">An object to make a copy of.</param>
    public BomObject(BomObject other) : base(other) {
      // Copies keep the same id, so references between objects stay valid in a cloned definition.
      this.id = other.id;
    }

    /// <summary>
    /// Makes a copy of the given object.
    /// </summary>
    /// <param name="other">The other. Can be <c>null</c>.</param>
    public static BomObject MakeCopy(BomObject other) {
      // A null entry is copied as null rather than throwing.
      if (other == null) {
        return null;
      } else {
        return other.Clone();
      }
    }

    /// <summary>
    /// Clears any extensible data (e.g. custom data, parameter values) associated with this object.
    /// </summary>
    protected virtual void ClearData() {
      // Unknown XML data is dropped when the object's meaning changes, because data kept from an
      // older meaning would no longer apply.
      this.XmlUnknownData = null;
    }

    /// <summary>
    /// Returns a <see cref="T:System.String"/> that represents the current bom object.
    /// </summary>
    /// <returns>
    /// A <see cref="T:System.String"/> that represents the current bom object.
    /// </returns>
    public override string ToString() {
      return string.Format("{0} {1}", base.ToString(), id.ToString());
    }

    object ICloneable.Clone() {
      return this.Clone();
    }
  }
}
