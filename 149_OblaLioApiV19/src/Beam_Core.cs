/*
 * Defines the Beam wrapper over an OblaLio.IBeam subject and its conversions. The nested Creator,
 * registered for OblaLio.IBeam, builds a new Beam whenever such a subject is wrapped. Wrap and
 * Unwrap go through DocObject and cast the result. Create forwards to a BeamStatic factory that is
 * built lazily.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V19 {

  public partial class Beam : DocObject, IBeam, IHasLayer {
    /// <summary>
    /// Stays null until Static is first read, after which it holds the one factory.
    /// </summary>
    static BeamStatic factory = null;

    #region class Creator
    /// <summary>
    /// The registered creator builds a Beam wrapper whenever a OblaLio.IBeam subject needs
    /// wrapping.
    /// </summary>
    [Extension(typeof(OblaLio.IBeam))]
    internal new class Creator : WrapperCreator<IEvaluation, IDocObject> {
      public override IDocObject CreateWrapper(IEvaluation subject) {
        return new Beam((OblaLio.IBeam)subject);
      }
    }
    #endregion

    internal Beam(OblaLio.IBeam subject) : base(subject) {}
    /// <summary>
    /// Unwraps this wrapper on every access rather than caching the subject.
    /// </summary>
    new OblaLio.IBeam Subject { get { return Unwrap("this", this); } }

    internal new static Beam Wrap(OblaLio.IBeam subject) {
      return (Beam)DocObject.Wrap(subject);
    }

    /// <summary>
    /// Each collection overload converts every element through the single-item overload into an
    /// array.
    /// </summary>
    internal static ICollection<Beam> Wrap(ICollection<OblaLio.IBeam> subjects) {
      return CollectionHelper.ToArray(subjects, delegate (OblaLio.IBeam subject) {
        return Beam.Wrap(subject);
      });
    }

    internal static IList<Beam> Wrap(IList<OblaLio.IBeam> subjects) {
      return CollectionHelper.ToArray(subjects, delegate (OblaLio.IBeam subject) {
        return Beam.Wrap(subject);
      });
    }

    /// <summary>
    /// The cast throws if DocObject.Unwrap returns anything other than an OblaLio.IBeam.
    /// </summary>
    internal static new OblaLio.IBeam Unwrap(string argName, Beam wrapper) {
      return (OblaLio.IBeam)DocObject.Unwrap(argName, wrapper);
    }

    internal static ICollection<OblaLio.IBeam> Unwrap(string argName, ICollection<Beam> wrappers) {
      return CollectionHelper.ToArray(wrappers, delegate (Beam wrapper) {
        return Beam.Unwrap(argName, wrapper);
      });
    }

    internal static IList<OblaLio.IBeam> Unwrap(string argName, IList<Beam> wrappers) {
      return CollectionHelper.ToArray(wrappers, delegate (Beam wrapper) {
        return Beam.Unwrap(argName, wrapper);
      });
    }

    public new Moniker<Beam> Moniker {
      get {
        return Moniker<Beam>.GetMoniker(Subject);
      }
    }

    static BeamStatic Static {
      get {
        // Built with SingleCall.Create on first use and reused afterwards.
        if (factory is null) factory = SingleCall.Create<BeamStatic>();
        return factory;
      }
    }

    public static Beam Create(Part profilePart, DesignCurve desCurve) { return Static.Create(profilePart, desCurve); }
  }
}
