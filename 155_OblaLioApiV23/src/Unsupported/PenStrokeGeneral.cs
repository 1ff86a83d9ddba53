/*
 * Wraps an internal sketch pen-stroke occurrence as the API's IPenStroke, building on
 * DocObjectGeneral and narrowing its inherited members to pen-stroke types by casting their
 * results. The static Wrap and Unwrap overloads convert single objects, collections and lists in
 * both directions, and the collection forms map each element through the single-object form. The
 * nested Creator, marked with an ExtensionAttribute naming the occurrence interface, builds the
 * wrapper from an IEvaluation subject.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.Api.V23.Unsupported
{
  internal partial class PenStrokeGeneral : DocObjectGeneral, IPenStroke, IHasVisibility
  {
    internal PenStrokeGeneral(OblaLio.Sketch.IPenStrokeOcc subject)
      : base(subject)
    {
    }

    internal new OblaLio.Sketch.IPenStrokeOcc RawSubject
    {
      get { return (OblaLio.Sketch.IPenStrokeOcc)base.RawSubject; }
    }

    /// <summary>
    /// Resolves to the static Unwrap(string, IPenStroke) overload, so the wrapper is unwrapped
    /// exactly as a caller's argument would be, under the name "this", and the result is then cast
    /// to the occurrence interface.
    /// </summary>
    private OblaLio.Sketch.IPenStrokeOcc Subject
    {
      get { return (OblaLio.Sketch.IPenStrokeOcc)Unwrap("this", this); }
    }

    /// <summary>
    /// The base class produces the wrapper from the subject viewed as IEvaluation; if that wrapper
    /// is not an IPenStroke the cast throws InvalidCastException.
    /// </summary>
    internal static IPenStroke Wrap(OblaLio.Sketch.IPenStroke subject)
    {
      return (IPenStroke)DocObjectGeneral.Wrap((IEvaluation)subject);
    }

    /// <summary>
    /// Each element goes through the single-object Wrap, and CollectionHelper.ToArray collects the
    /// results; the list overload below does the same.
    /// </summary>
    internal static ICollection<IPenStroke> Wrap(ICollection<OblaLio.Sketch.IPenStroke> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.Sketch.IPenStroke, IPenStroke>(subjects, new Converter<OblaLio.Sketch.IPenStroke, IPenStroke>(Wrap));
    }

    internal static IList<IPenStroke> Wrap(IList<OblaLio.Sketch.IPenStroke> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.Sketch.IPenStroke, IPenStroke>(subjects, new Converter<OblaLio.Sketch.IPenStroke, IPenStroke>(Wrap));
    }

    internal static OblaLio.Sketch.IPenStroke Unwrap(string argName, IPenStroke wrapper)
    {
      return (OblaLio.Sketch.IPenStroke)DocObjectGeneral.Unwrap(argName, wrapper);
    }

    /// <summary>
    /// The anonymous delegate captures argName, so every element is unwrapped and reported under
    /// the same argument name.
    /// </summary>
    internal static ICollection<OblaLio.Sketch.IPenStroke> Unwrap(string argName, ICollection<IPenStroke> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<IPenStroke, OblaLio.Sketch.IPenStroke>(wrappers, new Converter<IPenStroke, OblaLio.Sketch.IPenStroke>(
        delegate(IPenStroke wrapper) { return Unwrap(argName, wrapper); }));
    }

    internal static IList<OblaLio.Sketch.IPenStroke> Unwrap(string argName, IList<IPenStroke> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<IPenStroke, OblaLio.Sketch.IPenStroke>(wrappers, new Converter<IPenStroke, OblaLio.Sketch.IPenStroke>(
        delegate(IPenStroke wrapper) { return Unwrap(argName, wrapper); }));
    }

    /// <summary>
    /// The moniker is built from the checked occurrence subject, not from the raw subject.
    /// </summary>
    public Moniker<IPenStroke> Moniker
    {
      get { return OblaLio.Api.V23.Moniker<IPenStroke>.GetMoniker(Subject); }
    }

    public new IPenStroke Original
    {
      get { return (IPenStroke)base.Original; }
    }

    /// <summary>
    /// Casts to the concrete PenStroke class rather than to the interface, so the base master must
    /// be a PenStroke.
    /// </summary>
    public new PenStroke Master
    {
      get { return (PenStroke)base.Master; }
    }

    /// <summary>
    /// The three GetOccurrence overloads only forward to the base class and cast its result to
    /// IPenStroke.
    /// </summary>
    public new IPenStroke GetOccurrence(IList<Instance> instancePath)
    {
      return (IPenStroke)base.GetOccurrence(instancePath);
    }

    public new IPenStroke GetOccurrence(Instance instance)
    {
      return (IPenStroke)base.GetOccurrence(instance);
    }

    public new IPenStroke GetOccurrence(IDocObject companionOcc)
    {
      return (IPenStroke)base.GetOccurrence(companionOcc);
    }

    public new IDesignCurveParent Parent
    {
      get { return (IDesignCurveParent)base.Parent; }
    }

    [ExtensionAttribute(typeof(OblaLio.Sketch.IPenStrokeOcc))]
    internal class Creator : WrapperCreator<OblaLio.IEvaluation, OblaLio.Api.V23.IDocObject>
    {
      public override OblaLio.Api.V23.IDocObject CreateWrapper(IEvaluation subject)
      {
        return new PenStrokeGeneral((OblaLio.Sketch.IPenStrokeOcc)subject);
      }
    }
  }
}
