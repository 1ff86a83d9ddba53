using System;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Flags with no zero member, so an empty combination has no name.
  /// </summary>
  [Flags]
  public enum SectionMode
  {
        Sketch = 1,
        Section = 1 << 1,
        ThreeD = 1 << 2,
        Plane = Section,
        Solid = ThreeD
  };
}
