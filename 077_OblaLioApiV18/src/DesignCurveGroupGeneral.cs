/*
 * Wraps an occurrence of a sketch curve group (ISketchCurveGroupOcc) as an IDesignCurveGroup, the
 * general counterpart of DesignCurveGroup for a group reached through an instance rather than as
 * the master. Type and Curves are read from the occurrence subject through RemoteObject on any
 * thread, and ReplaceCurves writes to it on the main thread under PermittedWrite access. Name is
 * read and written on the master instead. The nested Creator, tagged with an Extension attribute
 * for ISketchCurveGroupOcc, builds this wrapper from such a subject.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V18
{
  using Collections;
  using Geometry;
  using Sketch;

  internal class DesignCurveGroupGeneral
    : DocObjectGeneral, IDesignCurveGroup
  {
    #region General
    #region General Properties
    public IDesignCurveParent Parent
    {
      // The base parent is cast to IDesignCurveParent, so a parent of any other type raises
      // InvalidCastException here.
      get { return (IDesignCurveParent)base.Parent; }
    }

    public DesignCurveGroupType Type
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          // An internal group type the helper does not list reads as General.
          return DesignCurveGroupOriginHelper.ToExternal(this.Subject.Type);
        });
      }
    }

    public ICollection<IDesignCurve> Curves
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          // Each sketch curve gets the general wrapper, so occurrence curves come back as
          // IDesignCurve and not as the master-only DesignCurve.
          return DesignCurveGeneral.Wrap(this.Subject.SketchCurves);
        });
      }
    }
    #endregion General Properties

    #region General Methods
    public void ReplaceCurves(ICollection<IDesignCurve> desCurves)
    {
      RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () =>
      {
        // Unwrapping happens inside the action, so it runs on the main thread just before the
        // subject's curves are replaced.
        this.Subject.ReplaceSketchCurves(DesignCurveGeneral.Unwrap("desCurves", desCurves));
      });
    }
    #endregion General Methods
    #endregion General

    #region IHasName
    public string Name
    {
      // Both accessors go through Master, so a rename made here changes the master group's name
      // and not a name held by this occurrence alone.
      get { return this.Master.Name; }
      set { this.Master.Name = value; }
    }
    #endregion

    #region IHasTrans
    public void Transform(Matrix trans)
    {
      // Curves is read once into a wrapped collection, then each curve applies the matrix through
      // its own Transform call; no single remote call encloses the loop.
      foreach (IDesignCurve curve in this.Curves)
      {
        curve.Transform(trans);
      }
    }
    #endregion

    #region Construct
    #region Constructors
    internal DesignCurveGroupGeneral(ISketchCurveGroupOcc subject)
      : base(subject)
    {
    }
    #endregion Constructors

    #region Shortcuts
    internal new ISketchCurveGroupOcc RawSubject
    {
      // Hides the base property with a typed one; the cast holds because the constructor accepts
      // only an ISketchCurveGroupOcc.
      get { return (ISketchCurveGroupOcc)base.RawSubject; }
    }

    private ISketchCurveGroupOcc Subject
    {
      // The cast to IDesignCurveGroup selects the interface Unwrap overload; its ISketchCurveGroup
      // result is then cast back to the occurrence type.
      get { return (ISketchCurveGroupOcc)Unwrap("this", (IDesignCurveGroup)this); }
    }
    #endregion Shortcuts

    #region Static
    #region Wrapping
    /// <summary>
    /// The input is typed as ISketchCurveGroup, and whatever wrapper DocObjectGeneral.Wrap returns
    /// is cast to the interface, so a result that is not an IDesignCurveGroup throws.
    /// </summary>
    internal static IDesignCurveGroup Wrap(ISketchCurveGroup subject) // not null
    {
      return (IDesignCurveGroup)DocObjectGeneral.Wrap(subject);
    }
    internal static ICollection<IDesignCurveGroup> Wrap(ICollection<ISketchCurveGroup> subjects)
    {
      return CollectionHelper.ToArray(subjects, Wrap);
    }
    internal static IList<IDesignCurveGroup> Wrap(IList<ISketchCurveGroup> subjects)
    {
      return CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static ISketchCurveGroup Unwrap(string argName, IDesignCurveGroup wrapper) // not null
    {
      return (ISketchCurveGroup)DocObjectGeneral.Unwrap(argName, wrapper);
    }
    internal static ICollection<ISketchCurveGroup> Unwrap(string argName, ICollection<IDesignCurveGroup> wrappers)
    {
      return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
    }
    internal static IList<ISketchCurveGroup> Unwrap(string argName, IList<IDesignCurveGroup> wrappers)
    {
      return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
    }
    #endregion Wrapping

    [Extension(typeof(ISketchCurveGroupOcc))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        return new DesignCurveGroupGeneral((ISketchCurveGroupOcc)subject);
      }
    }
    #endregion Static
    #endregion Construct

    #region Redirect
#pragma warning disable 1591 // ignore missing docs
    public Moniker<IDesignCurveGroup> Moniker
    {
      get { return global::OblaLio.Api.V18.Moniker<IDesignCurveGroup>.GetMoniker(this.Subject); }
    }

    public new IDesignCurveGroup Original
    {
      get { return (IDesignCurveGroup)base.Original; }
    }

    /// <summary>
    /// Master is typed as the concrete DesignCurveGroup, which is what Name relies on.
    /// </summary>
    public new DesignCurveGroup Master
    {
      get { return (DesignCurveGroup)base.Master; }
    }

    public new IDesignCurveGroup GetOccurrence(IList<Instance> instancePath)
    {
      return (IDesignCurveGroup)base.GetOccurrence(instancePath);
    }

    public new IDesignCurveGroup GetOccurrence(Instance instance)
    {
      return (IDesignCurveGroup)base.GetOccurrence(instance);
    }

    public new IDesignCurveGroup GetOccurrence(IDocObject companionOcc)
    {
      return (IDesignCurveGroup)base.GetOccurrence(companionOcc);
    }
#pragma warning restore 1591 // restore "Missing XML comment for publicly visible type or member"
    #endregion Redirect
  }
}
