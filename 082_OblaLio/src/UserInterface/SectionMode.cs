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
        Plane = Section,
        Section = 1 << 1,
        Solid = ThreeD,
        ThreeD = 1 << 2,
        Drawing = 1 << 3
  };
}
