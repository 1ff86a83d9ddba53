/*
 * Base for text objects that adds an origin point, a width and a height to the parent link in
 * TextBaseChild. Serialization writes these three values under fixed names and points the stream
 * at TextBase_v1; SetObjectData copies them back from such an object. The copy constructors copy
 * all three, while the parameterless and parent constructors start at Point3D.Origin with zero
 * size.
 */
using System.Runtime.Serialization;
using System;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Annotations
{
  [Serializable]
  public class TextBase
    : TextBaseChild
    , ISerializable
  {
    Point3D origin;
    double width;
    double height;

    /// <summary>
    /// Leaves all three fields at their defaults; SetObjectData fills them in.
    /// </summary>
    protected internal TextBase(IDeserializationProxy proxy)
    {
    }

    #region ISerializable Members

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("origin", this.origin);
      info.AddValue("width", this.width);
      info.AddValue("height", this.height);
      DeserializationProxy.SetType(info, typeof(TextBase_v1));
    }

    internal void SetObjectData(TextBase_v1 data)
    {
      this.origin = data.origin;
      this.width = data.width;
      this.height = data.height;
    }
    #endregion

    protected TextBase()
    {
      this.origin = Point3D.Origin;
    }

    protected TextBase(object parent)
      : base(parent)
    {
      this.origin = Point3D.Origin;
    }

    protected TextBase(TextBase other)
      : base(other)
    {
      this.origin = other.origin;
      this.width = other.width;
      this.height = other.height;
    }

    protected TextBase(TextBase other, object parent)
      : base(other, parent)
    {
      this.origin = other.origin;
      this.width = other.width;
      this.height = other.height;
    }

    protected Point3D Origin
    {
      get => this.origin;
      set => this.origin = value;
    }

    protected double Width
    {
      get => this.width;
      set => this.width = value;
    }

    protected double Height
    {
      get => this.height;
      set => this.height = value;
    }
  }
}
