namespace OblaLio
{
  /// <summary>
  /// The <see cref="BeamType"/> enumeration defines the Analysis type of a <see cref = "OblaLio.IBeam" /> object.
  /// </summary>
  /// 
  public enum BeamType
  {
    /// <summary>
    /// Beam type used to represent structural elements.
    /// </summary>
    Beam = 0,
    /// <summary>
    /// Beam type used to represent structural elements which only work in tension of compression
    /// </summary>
    Spring = 1,
    /// <summary>
    /// Beam type used to represent structural elements which only work in tension || compression
    /// </summary>
    Truss = 2,
    /// <summary>
    /// Beam type used to simulate cable, that allows, in nonlinear static analysis, to produce geometric nonlinearities through its weight as well as sag and stretch phenomena under static loads.
    /// </summary>
    Cable = 3,
    /// <summary>
    /// Beam type used to simulate tube.
    /// </summary>
    Pipe = 4,
    /// <summary>
    /// Beam type used to simulate a hydraulic conduite for "1D + T" thermo-fluid simulation.
    /// </summary>
    ThermalFluid = 5,
    /// <summary>
    /// A link works in tension or compression only, as <see cref="Truss"/> (149 BeamTypeHelper).
    /// </summary>
    Link = Truss,
    /// <summary>
    /// The thermo-fluid conduit, as <see cref="ThermalFluid"/> (149 BeamTypeHelper).
    /// </summary>
    Fluid = ThermalFluid,
    /// <summary>
    /// The kinds CyroTra (035) sends as the simulation's wire body types: no valid type, and beams of
    /// elliptic, rectangular, annular and circular section; numbered after ThermalFluid.
    /// </summary>
    Invalid = -1,
    Ellipse = 6,
    Rectangular = 7,
    Annular = 8,
    Circular = 9,
    /// <summary>
    /// The V23 scripting's spelling of <see cref="Cable"/>.
    /// </summary>
    Hawser = Cable,
    /// <summary>
    /// A beam whose section changes along it (from its section source to the next), a kind of its
    /// own, numbered after Circular.
    /// </summary>
    TransitionBeam = 10
  }
}
