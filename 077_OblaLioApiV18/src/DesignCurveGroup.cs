using System.Collections.Generic;

namespace OblaLio.Api.V18
{
  using Collections;
  using Geometry;
  using Sketch;

  /// <summary>
  /// Represents an arrangement of curves, such as a group of connected lines and arcs or an ellipse.
  /// </summary>
  public class DesignCurveGroup :
    DocObject, IDesignCurveGroup
  {
    #region Static
    #region Factory
    /// <summary>
    /// Built lazily on first use; two threads racing here may each create one, and the last
    /// assignment wins.
    /// </summary>
    private static DesignCurveGroupStatic factory;
    private static DesignCurveGroupStatic Static
    {
      get 
      { 
        return factory 
          ?? (factory = SingleCall.Create<DesignCurveGroupStatic>());
      }
    }
    
    /// <summary>
    /// Creates a design curve group inside a part.
    /// </summary>
    /// <param name="name">The name of the group.</param>
    /// <param name="desCurves">The curves to include in the group. Currently only
    /// <see cref="DesignLine">DesignLines</see>, <see cref="DesignArc">DesignArcs</see> and 
    /// <see cref="DesignEllipse">DesignEllipses</see> are supported.</param>
    /// <returns>The new design curve group.</returns>
    public static DesignCurveGroup Create(string name, ICollection<DesignCurve> desCurves)
    {
      // Always makes a General group; use the overload with a type to get a rectangle or polyline.
      return Static.Create(name, desCurves);
    }

    /// <summary>
    /// Creates a design curve group inside a part.
    /// </summary>
    /// <param name="type">The type of group to create.</param>
    /// <param name="name">The name of the group.</param>
    /// <param name="desCurves">The curves to include in the group. Currently only
    /// <see cref="DesignLine">DesignLines</see>, <see cref="DesignArc">DesignArcs</see> and 
    /// <see cref="DesignEllipse">DesignEllipses</see> are supported.</param>
    /// <returns>The new design curve group.</returns>
    public static DesignCurveGroup Create(string name, DesignCurveGroupType type, ICollection<DesignCurve> desCurves)
    {
      // A Rectangle type is checked for four chained curves with equal opposite lengths before the
      // group is created.
      return Static.Create(name, type, desCurves);
    }
    #endregion Factory
    #endregion Static

    #region IDesignCurveGroup
    #region Properties
    /// <summary>
    /// Gets the parent.
    /// The part containing this design curve group.
    /// </summary>
    /// <value>The parent.</value>
    public Part Parent
    {
      get { return (Part)base.Parent; }
    }

    IDesignCurveParent IDesignCurveGroup.Parent
    {
      get { return this.Parent; }
    }

    /// <summary>
    /// Gets the type .
    /// Points to at the type of design curve group represented by this object. 
    /// </summary>
    /// <value>The type.</value>
    public DesignCurveGroupType Type
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          return DesignCurveGroupOriginHelper.ToExternal(this.Subject.Type);
        });
      }
    }

    /// <summary>
    /// Gets the curves.
    /// A collection of <see cref="DesignCurve"/> objects. 
    /// </summary>
    /// <value>The curves.</value>
    public ICollection<DesignCurve> Curves
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          return DesignCurve.Wrap(this.Subject.SketchCurves);
        });
      }
    }
    /// <summary>
    /// Explicit interface version returns the general curve wrappers, so callers through
    /// IDesignCurveGroup see the same element type as occurrences.
    /// </summary>
    ICollection<IDesignCurve> IDesignCurveGroup.Curves
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          return DesignCurveGeneral.Wrap(this.Subject.SketchCurves);
        });
      }
    }
    #endregion Properties

    #region Replacements
    /// <summary>
    /// Replaces the design curves that make up this group.
    /// </summary>
    /// <param name="desCurves">The design curves.</param>
    public void ReplaceCurves(ICollection<DesignCurve> desCurves)
    {
      // Needs PermittedWrite on the main thread, unlike the Name setter, which uses plain Write on
      // any thread.
      RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () =>
      {
        this.Subject.ReplaceSketchCurves(DesignCurve.Unwrap("desCurves", desCurves));
      });
    }
    void IDesignCurveGroup.ReplaceCurves(ICollection<IDesignCurve> desCurves)
    {
      RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () =>
      {
        this.Subject.ReplaceSketchCurves(DesignCurveGeneral.Unwrap("desCurves", desCurves));
      });
    }
    #endregion Replacements
    #endregion IDesignCurveGroup

    #region IHasName
    /// <summary>
    /// Gets or sets the name of the design curve group.
    /// </summary>
    /// <value>The name of the the design curve group.</value>
    public string Name
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          return this.Subject.Name;
        });
      }
      // Write access on any thread; the master here is this object, so occurrences read the same
      // name.
      set
      {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
        {
          this.Subject.Name = value;
        });
      }
    }
    #endregion

    #region IHasTrans
    /// <summary>
    /// Transforms this object.
    /// </summary>
    /// <param name="trans">The transformation.</param>
    public void Transform(Matrix trans)
    {
      // Enumerates a snapshot collection taken in one read, then transforms each curve separately.
      foreach (DesignCurve curve in this.Curves)
      {
        curve.Transform(trans);
      }
    }
    #endregion

    #region Construct
    #region Constructors
    internal DesignCurveGroup(ISketchCurveGroup subject)
      : base(subject)
    {
    }
    #endregion Constructors

    #region Shortcuts
    /// <summary>
    /// Unwrap is passed "this" as the argument name, so errors for a stale wrapper name the object
    /// itself.
    /// </summary>
    private ISketchCurveGroup Subject
    {
      get { return Unwrap("this", this); }
    }
    #endregion Shortcuts

    #region Static
    #region Wrapping
    /// <summary>
    /// The subject must not be null; the cast relies on the Creator below registered for
    /// ISketchCurveGroup.
    /// </summary>
    internal static DesignCurveGroup Wrap(ISketchCurveGroup subject) // not null
    {
      return (DesignCurveGroup)DocObject.Wrap(subject);
    }
    internal static ICollection<DesignCurveGroup> Wrap(ICollection<ISketchCurveGroup> subjects)
    {
      return CollectionHelper.ToArray(subjects, Wrap);
    }
    internal static IList<DesignCurveGroup> Wrap(IList<ISketchCurveGroup> subjects)
    {
      return CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static ISketchCurveGroup Unwrap(string argName, DesignCurveGroup wrapper) // not null
    {
      return (ISketchCurveGroup)DocObject.Unwrap(argName, wrapper);
    }
    internal static ICollection<ISketchCurveGroup> Unwrap(string argName, ICollection<DesignCurveGroup> wrappers)
    {
      return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
    }
    internal static IList<ISketchCurveGroup> Unwrap(string argName, IList<DesignCurveGroup> wrappers)
    {
      return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
    }
    #endregion Wrapping

    /// <summary>
    /// Registers this Creator for master groups; occurrences use DesignCurveGroupGeneral.Creator
    /// instead.
    /// </summary>
    [Extension(typeof(ISketchCurveGroup))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        return new DesignCurveGroup((ISketchCurveGroup)subject);
      }
    }
    #endregion Static
    #endregion Construct

    #region Redirect
#pragma warning disable 1591 // ignore missing docs
    public Moniker<DesignCurveGroup> Moniker
    {
      get { return global::OblaLio.Api.V18.Moniker<DesignCurveGroup>.GetMoniker(this.Subject); }
    }
    Moniker<IDesignCurveGroup> IDesignCurveGroup.Moniker
    {
      get { return global::OblaLio.Api.V18.Moniker<IDesignCurveGroup>.GetMoniker(this.Subject); }
    }

    /// <summary>
    /// A master group is its own master, and Original below is null because it is not an
    /// occurrence.
    /// </summary>
    DesignCurveGroup IDesignCurveGroup.Master
    {
      get { return this; }
    }

    IDesignCurveGroup IDesignCurveGroup.Original
    {
      get { return null; }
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
