using System;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Collections;

namespace SyreNor.Processing.Timestamps
{
  /// <summary>
  /// Represents the state of a named selection at the load step it was connected.
  /// This is used to detect if a named selection has changed since the last load.
  /// </summary>
  /// <remarks>
  /// We don't need anything beyond the name and the list of member update states for named selections.
  /// </remarks>
  [System.Xml.Serialization.XmlType(TypeName = "NamedSelection")]
  public struct NamedSelectionTimestamp : IComparable<NamedSelectionTimestamp>, IEquatable<NamedSelectionTimestamp>
  {
    string _name;
    UpdateState[] _memberStates;

    public NamedSelectionTimestamp(string name, System.Collections.Generic.ICollection<IDocObject> members)
    {
      _name = name;
      _memberStates = members.ToArray(member => member.Master.UpdateState);
      // Member states are sorted so that equality and ordering do not depend on the order of the
      // members in the selection.
      System.Array.Sort(_memberStates, UpdateStateHelper.Compare);
    }

    bool IsEmpty
    {
      get { return Name == null; }
    }

    [System.Xml.Serialization.XmlElement(ElementName = "Name")]
    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }

    [System.Xml.Serialization.XmlElement(ElementName = "Members")]
    public string MemberStates
    {
      get { return UpdateStateArray.ToString(_memberStates); }
      set { _memberStates = UpdateStateArray.FromString(value); }
    }

    public int CompareTo(NamedSelectionTimestamp other)
    {
      var value = _name.CompareTo(other._name);
      if (value != 0)
        return value;
      return ListHelper.Compare<UpdateState>(_memberStates, other._memberStates, UpdateStateHelper.Compare);
    }

    public bool Equals(NamedSelectionTimestamp other)
    {
      return _name == other._name && ListHelper.Equals<UpdateState, UpdateState>(_memberStates, other._memberStates, null);
    }
  }
}
