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
        Drawing = 1 << 3,

        // The window's section display: Off is the 3D mode (no section shown), the one a tool
        // falls back to; Surface and SurfaceHatching show the section plain or hatched; Closed
        // changes nothing in the window; Sections shows cross sections.
        Off = ThreeD,
        Surface = 1 << 4,
        SurfaceHatching = 1 << 5,
        Closed = 1 << 6,
        Sections = 1 << 7
  };
}
