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
  }
}
