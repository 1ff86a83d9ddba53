/*
 * Proxy for reading a saved MaterialDef. Deserialize fills the name, density, material properties,
 * fluid flag and gauge table from entries of the same names. GetRealObject then builds the
 * MaterialDef from these fields, and SetObjectData passes them to an existing definition.
 */
using System;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
  class MaterialDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    /// <summary>
    /// Holds the definition built by the first GetRealObject call, so later calls return that same
    /// instance.
    /// </summary>
    MaterialDef def = null;

    //Version 148 data...
    internal string name = null;
    internal double density = 0.0;
    internal PropertyListProxy materialProperties = null;
    internal bool isFluid = false;
    internal MaterialGaugeTable materialGaugeTable = null;
    //...Version 148 data

    #region Serialized Data

    /// <summary>
    /// Gets deserialized data.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public void Deserialize(SerializationInfo info, StreamingContext context)
    {
      GetValue(info, "name", out this.name);
      GetValue(info, "density", out this.density);
      GetValue(info, "materialProperties", out this.materialProperties);
      // A null property list is replaced with an empty one, so after Deserialize the definition
      // always receives a non-null list.
      if (this.materialProperties == null)
        this.materialProperties = new PropertyListProxy();
      GetValue(info, "isFluid", out this.isFluid);
      GetValue(info, "materialGaugeTable", out this.materialGaugeTable);
    }

    #endregion

    /// <summary>
    /// Sets this object.
    /// </summary>
    /// <param name="obj"></param>
    public void SetObjectData(object obj)
    {
      ((MaterialDef)obj).SetObjectData(this);
    }

    /// <summary>
    /// Gets the real object.
    /// </summary>
    /// <returns></returns>
    public object GetRealObject()
    {
      if (def == null)
        def = new MaterialDef(this);
      return def;
    }
  }
}
