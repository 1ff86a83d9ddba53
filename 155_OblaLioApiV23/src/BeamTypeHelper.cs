namespace OblaLio.Api.V23 {
  internal static class BeamTypeHelper {
    /// <summary>
    /// Any internal kind not listed here reads as Beam.
    /// </summary>
    public static BeamType ToExternal(this OblaLio.BeamType type) {
      switch (type) {
        case OblaLio.BeamType.Beam: return BeamType.Beam;
        case OblaLio.BeamType.Spring: return BeamType.Spring;
        case OblaLio.BeamType.Link: return BeamType.Link_Truss;
        case OblaLio.BeamType.Cable: return BeamType.Cable;
        case OblaLio.BeamType.Fluid: return BeamType.ThermalFluid;
        case OblaLio.BeamType.Pipe: return BeamType.Pipe;
        default: return BeamType.Beam;
      }
    }

    /// <summary>
    /// Any value outside the enum is written as Beam.
    /// </summary>
    public static OblaLio.BeamType ToInternal(this BeamType type) {
      switch (type) {
        case BeamType.Beam: return OblaLio.BeamType.Beam;
        case BeamType.Spring: return OblaLio.BeamType.Spring;
        case BeamType.Link_Truss: return OblaLio.BeamType.Link;
        case BeamType.Cable: return OblaLio.BeamType.Cable;
        case BeamType.ThermalFluid: return OblaLio.BeamType.Fluid;
        case BeamType.Pipe: return OblaLio.BeamType.Pipe;
        default: return OblaLio.BeamType.Beam;
      }
    }
  }
}
