namespace OblaLio.Api.V23 {

  public partial class Beam : IBeam {
    Moniker<IBeam> IBeam.Moniker {
      get { return Moniker<IBeam>.GetMoniker(Subject); }
    }

    /// <summary>
    /// This wrapper is itself the master, so the explicit interface returns this instance.
    /// </summary>
    Beam IBeam.Master { get { return this; } }

    /// <summary>
    /// A master beam has no original, so this is always null.
    /// </summary>
    IBeam IBeam.Original { get { return null; } }

    /// <summary>
    /// These overloads narrow the base occurrence result to IBeam, and the cast throws if the base
    /// returns another type.
    /// </summary>
    public new IBeam GetOccurrence(System.Collections.Generic.IList<Instance> instancePath) {
      return (IBeam)base.GetOccurrence(instancePath);
    }

    public new IBeam GetOccurrence(Instance instance) {
      return (IBeam)base.GetOccurrence(instance);
    }

    public new IBeam GetOccurrence(IDocObject companionOcc) {
      return (IBeam)base.GetOccurrence(companionOcc);
    }
  }
}
