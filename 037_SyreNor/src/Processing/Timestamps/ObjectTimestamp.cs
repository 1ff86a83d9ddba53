using System;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Collections;

namespace SyreNor.Processing.Timestamps
{
  /// <summary>
  /// Represents an object and member at the load step it was connected.
  /// This is used to detect if an object has changed since the last load.
  /// </summary>
  [System.Xml.Serialization.XmlType(TypeName = "Object")]
  public struct ObjectTimestamp : IEquatable<ObjectTimestamp>, IComparable<ObjectTimestamp>
  {
    Moniker<IDocObject> _moniker;
    TransformTimestamp _transformTimestamp;
    UpdateState _updateState;

    public ObjectTimestamp(IDocObject obj)
    {
      _moniker = obj.Moniker;
      _transformTimestamp = new TransformTimestamp(obj.TransformToMaster);
      _updateState = obj.Master.UpdateState;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "State")]
    public string UpdateState
    {
      get { return _updateState.ToString(); }
      set { _updateState = OblaLio.Api.V23.UpdateState.FromString(value); }
    }

    [System.Xml.Serialization.XmlElement(ElementName = "Moniker")]
    public string Moniker
    {
      get { return _moniker.ToString(); }
      set { _moniker = OblaLio.Api.V23.Moniker<IDocObject>.FromString(value); }
    }

    [System.Xml.Serialization.XmlElement(ElementName = "Transform")]
    public TransformTimestamp TransformTimestamp
    {
      get { return _transformTimestamp; }
      set { _transformTimestamp = value; }
    }

    public bool Equals(ObjectTimestamp other)
    {
      return _updateState == other._updateState &&
          this._moniker == other._moniker &&
          this._transformTimestamp.Equals(other._transformTimestamp);
    }

    /// <summary>
    /// Orders first by update state, then by moniker text, then by transform.
    /// </summary>
    public int CompareTo(ObjectTimestamp other)
    {
      var value = UpdateStateHelper.Compare(_updateState, other._updateState);
      if (value != 0)
        return value;
      value = MonikerHelper.Compare(_moniker, other._moniker);
      if (value != 0)
        return value;
      value = _transformTimestamp.CompareTo(other._transformTimestamp);
      if (value != 0)
        return value;
      return 0;
    }
  }
}
