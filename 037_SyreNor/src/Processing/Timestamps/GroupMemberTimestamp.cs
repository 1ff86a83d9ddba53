using System;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Collections;

namespace SyreNor.Processing.Timestamps
{
  /// <summary>
  /// Represents an element of a group at the load step it was connected.
  /// This is used to detect if group has changed since the last load.
  /// </summary>
  [System.Xml.Serialization.XmlType(TypeName = "GroupMember")]
  public struct GroupMemberTimestamp : IComparable<GroupMemberTimestamp>, IEquatable<GroupMemberTimestamp>
  {
    Moniker<IPart> _moniker;
    PartTimestamp _timestamp;

    public GroupMemberTimestamp(IPart part, PartTimestamp timestamp)
    {
      _moniker = part.Moniker;
      _timestamp = timestamp;
    }

    bool IsEmpty
    {
      // A default-constructed struct has a null moniker, and the Moniker getter would throw on it.
      get { return _moniker == null; }
    }

    [System.Xml.Serialization.XmlElement(ElementName = "Moniker")]
    public string Moniker
    {
      get { return _moniker.ToString(); }
      set { _moniker = Moniker<IPart>.FromString(value); }
    }

    [System.Xml.Serialization.XmlElement(ElementName = "Timestamp")]
    public PartTimestamp PartTimestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    public int CompareTo(GroupMemberTimestamp other)
    {
      if (ReferenceEquals(_timestamp, other._timestamp))
        return 0;
       var value = MonikerHelper.Compare(_moniker, other._moniker);
       if (value != 0)
         return value;
       return 0;
    }

    public bool Equals(GroupMemberTimestamp other)
    {
      return _moniker == other._moniker && _timestamp.Equals(other._timestamp);
    }
  }
}
