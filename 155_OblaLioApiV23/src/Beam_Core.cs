using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V23 {

  public partial class Beam : DocObject, IBeam, IHasLayer {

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
    /// Unwrap is given "this" as the argument name, so an unwrap failure reports it against the
    /// wrapper itself.
    /// </summary>
    new OblaLio.IBeam Subject { get { return Unwrap("this", this); } }

    /// <summary>
    /// The cast assumes DocObject.Wrap produced the wrapper through the Creator registered above.
    /// </summary>
    internal new static Beam Wrap(OblaLio.IBeam subject) {
      return (Beam)DocObject.Wrap(subject);
    }

    internal static IList<Beam> Wrap(IList<OblaLio.IBeam> subjects) {
      return CollectionHelper.ToArray(subjects, delegate (OblaLio.IBeam subject) {
        return Beam.Wrap(subject);
      });
    }

    internal static new OblaLio.IBeam Unwrap(string argName, Beam wrapper) {
      return (OblaLio.IBeam)DocObject.Unwrap(argName, wrapper);
    }

    public new Moniker<Beam> Moniker {
      get {
        return Moniker<Beam>.GetMoniker(Subject);
      }
    }
  }
}
