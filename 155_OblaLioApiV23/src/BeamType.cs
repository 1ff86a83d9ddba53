namespace OblaLio.Api.V23 {
  /// <summary>
  /// Link_Truss maps to the internal Link and ThermalFluid maps to Fluid.
  /// </summary>
  public enum BeamType {
    Beam,

    Spring,

    Link_Truss,

    Cable,

    ThermalFluid,

    Pipe,

    // The ship-structure line model types the simulation add-in (SyreNor) sends for beams (a girth,
    // weak and strong axis stiffeners, a side wall, base and link frame), each a kind of its own,
    // numbered after Pipe.
    Girth,

    WeakAxis,

    StrongAxis,

    SideWall,

    Base,

    Link,
  }
}
