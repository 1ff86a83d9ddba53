/*
 * Stores the persistent data of a view expander, namely its minimum half size, and creates the
 * live DrawingViewExpander from it. Changes are recorded with Backup, serialization writes a
 * versioned proxy type, and SetObjectData copies the value back after loading.
 */
using System;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Drawing {
  [Serializable]
  class DrawingViewExpanderDef : Definition, IDrawingViewExpanderDef, System.Runtime.Serialization.ISerializable {
    private Vector minimumSize;
    public DrawingViewExpanderDef(DrawingViewExpanderDef other)
      : base(other) {
      this.minimumSize = other.minimumSize;
    }
    public DrawingViewExpanderDef(IDrawingViewDef parent, Vector minimumSize)
      : base(parent) {
      this.minimumSize = minimumSize;
    }
    /// <summary>
    /// minimumSize stays unset until SetObjectData fills it in from the proxy.
    /// </summary>
    protected internal DrawingViewExpanderDef(IDeserializationProxy proxy)
      : base(proxy) {
    }
    public sealed override IEvaluation CreateEvaluation(IEvalContext context) {
      return new DrawingViewExpander(context, this);
    }
    public IDrawingViewExpander GetEvaluation(IEvalContext context) {
      return (IDrawingViewExpander)base.GetEvaluation(context);
    }

    #region IDrawingViewExpanderDef Members

    public Vector MinimumSize {
      get { return minimumSize; }
      set {
        // Setting an equal value skips Backup; any other value is backed up and then stored with
        // absolute X and Y and Z set to zero. The constructors store their argument as given.
        if(minimumSize == value)
          return;
        Backup();
        minimumSize = new Vector(Math.Abs(value.X), Math.Abs(value.Y), 0);
      }
    }

    #endregion

    #region IDefinition Members

    public sealed override IDefinition Clone() {
      return new DrawingViewExpanderDef(this);
    }

    #endregion

    public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
      base.GetObjectData(info, context);
      info.AddValue("minimumSize", this.minimumSize);
      // Deserialization is directed to DrawingViewExpanderDef_v1, which reads the "minimumSize"
      // entry.
      DeserializationProxy.SetType(info, typeof(DrawingViewExpanderDef_v1));
    }

    internal void SetObjectData(DrawingViewExpanderDef_v1 data) {
      this.minimumSize = data.minimumSize;
    }
  }
}
