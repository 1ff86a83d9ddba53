using System;

namespace OblaLio.Modeler
{
  /// <summary>
  /// No explicit values, so the members are 0, 1 and 2; HasUnknownType is zero and only matches by
  /// equality, never as a set bit.
  /// </summary>
  [Flags]
  public enum GroupFaceType
  {
    HasUnknownType,

    HasToolFaces,

    HasTargetFaces,

    /// <summary>
    /// No bit set; the same value as HasUnknownType, for mask tests.
    /// </summary>
    NotSet = 0,
  }
}
