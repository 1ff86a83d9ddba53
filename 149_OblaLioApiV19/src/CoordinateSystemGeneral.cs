/*
 * Wraps an occurrence of a coordinate system as the public ICoordinateSystem interface, and sends
 * each property and operation to the underlying subject through RemoteObject read or write calls.
 * The static Wrap and Unwrap overloads translate single objects, collections and lists between the
 * model's OblaLio.ICoordinateSystem and the API interface. Axes are exposed as
 * CoordinateAxisGeneral wrappers, and the same list answers GetChildren requests for axis types.
 * Setting handedness, transforming and setting visibility first check that the subject isn't the
 * default coordinate system. The nested Creator, registered for ICoordinateSystemOcc, builds the
 * instances that the Wrap casts rely on.
 */
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Api.V19.Extensibility;
using OblaLio.Api.V19.Geometry;
using OblaLio.Geometry;
using Matrix = OblaLio.Api.V19.Geometry.Matrix;
using Frame = OblaLio.Api.V19.Geometry.Frame;

namespace OblaLio.Api.V19
{
  /// <summary>
  /// Identifies a coordinate system within a part.
  /// </summary>
  class CoordinateSystemGeneral : DocObjectGeneral, ICoordinateSystem
  {
    internal CoordinateSystemGeneral(ICoordinateSystemOcc subject) : base(subject) { }
    /// <summary>
    /// RawSubject casts the base subject without going through Unwrap, while Subject below always
    /// resolves through Unwrap with the argument name "this".
    /// </summary>
    internal new ICoordinateSystemOcc RawSubject { get { return (ICoordinateSystemOcc)base.RawSubject; } }
    new ICoordinateSystemOcc Subject { get { return (ICoordinateSystemOcc)Unwrap("this", (ICoordinateSystem)this); } }

    /// <summary>
    /// The unqualified ICoordinateSystem here is the API interface in this namespace, and
    /// OblaLio.ICoordinateSystem is the model type being wrapped.
    /// </summary>
    internal static new ICoordinateSystem Wrap(OblaLio.ICoordinateSystem subject)
    {
      return (ICoordinateSystem)DocObjectGeneral.Wrap(subject);
    }
    internal static new ICollection<ICoordinateSystem> Wrap(ICollection<OblaLio.ICoordinateSystem> subjects)
    {
      return CollectionHelper.ToArray(subjects, new System.Converter<OblaLio.ICoordinateSystem, ICoordinateSystem>(Wrap));
    }
    internal static new IList<ICoordinateSystem> Wrap(IList<OblaLio.ICoordinateSystem> subjects)
    {
      return CollectionHelper.ToArray<OblaLio.ICoordinateSystem, ICoordinateSystem>(subjects, new System.Converter<OblaLio.ICoordinateSystem, ICoordinateSystem>(Wrap));
    }

    internal static new OblaLio.ICoordinateSystem Unwrap(string argName, ICoordinateSystem wrapper)
    {
      return (OblaLio.ICoordinateSystem)DocObjectGeneral.Unwrap(argName, wrapper);
    }
    internal static new ICollection<OblaLio.ICoordinateSystem> Unwrap(string argName, ICollection<ICoordinateSystem> wrappers)
    {
      return CollectionHelper.ToArray(wrappers,
        delegate(ICoordinateSystem wrapper) { return Unwrap(argName, wrapper); });
    }
    internal static new IList<OblaLio.ICoordinateSystem> Unwrap(string argName, IList<ICoordinateSystem> wrappers)
    {
      return CollectionHelper.ToArray(wrappers,
        delegate(ICoordinateSystem wrapper) { return Unwrap(argName, wrapper); });
    }


    #region ICoordinateSystem Members

    public new Moniker<ICoordinateSystem> Moniker { get { return Moniker<ICoordinateSystem>.GetMoniker(Subject); } }

    public new ICoordinateSystem Original { get { return (ICoordinateSystem)base.Original; } }
    /// <summary>
    /// Master is cast to the concrete CoordinateSystem wrapper, whereas Original stays typed as the
    /// interface.
    /// </summary>
    public new CoordinateSystem Master { get { return (CoordinateSystem)base.Master; } }
    public new ICoordinateSystem GetOccurrence(IList<Instance> instancePath) { return (ICoordinateSystem)base.GetOccurrence(instancePath); }
    public new ICoordinateSystem GetOccurrence(Instance instance) { return (ICoordinateSystem)base.GetOccurrence(instance); }
    public new ICoordinateSystem GetOccurrence(IDocObject companionOcc) { return (ICoordinateSystem)base.GetOccurrence(companionOcc); }

    protected override IDocObject[] GetChildren(System.Type childType)
    {
      // Requests for any child type that is an ICoordinateAxis are answered from Axes and filtered
      // to the requested type, so the implicit default axes are included too; all other types go
      // to the base implementation.
      if (TypeHelper.IsType<ICoordinateAxis>(childType))
      {
        return DocObjectHelper.Filter<ICoordinateAxis>(this.Axes, childType);
      }
      return base.GetChildren(childType);
    }

    public new IPart Parent { get { return (IPart)base.Parent; } }

    /// <summary>
    /// Read-only here means the subject is the default coordinate system; CheckReadOnly turns that
    /// into a ReadOnly error.
    /// </summary>
    public bool IsReadOnly { get { return Subject.IsDefault; } }

    void CheckReadOnly() { if (IsReadOnly) throw Error.ReadOnly; }

    /// <summary>
    /// Gets the collection of axes in the coordinate system.
    /// </summary>
    /// <remarks>
    /// The collection consists of the x-, y-, and z-axes in that order.
    /// </remarks>
    public ICollection<ICoordinateAxis> Axes
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate()
        {
          // Explicit axis children of the subject are used first.
          ICollection<ICoordinateSystemAxis> subjects = ((IEvaluation)Subject).GetChildren<ICoordinateSystemAxis>();
          // The fallback runs only when there are no explicit axes; if the subject isn't an
          // ImplicitCoordinateSystem, an empty collection is wrapped and returned.
          if (subjects.Count == 0)
          {
            ImplicitCoordinateSystem subject = Subject as ImplicitCoordinateSystem;
            if (subject != null)
            {
              // get default coordinate system axes
              ICoordinateSystemAxis x = subject.GetAxis(AxisId.AxisX);
              ICoordinateSystemAxis y = subject.GetAxis(AxisId.AxisY);
              ICoordinateSystemAxis z = subject.GetAxis(AxisId.AxisZ);
              // Building the list in X, Y, Z order keeps the order promised in the remarks for the
              // implicit case.
              subjects = new System.Collections.ObjectModel.Collection<ICoordinateSystemAxis> {x, y, z};
            }
          }
          return CoordinateAxisGeneral.Wrap(subjects);
        });
      }
    }

    /// <summary>
    /// Gets an axis by its type (x-, y-, or z-).
    /// </summary>
    public ICoordinateAxis GetAxis(AxisType axisType)
    {
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate()
      {
        // Scans the explicit axis children and maps each id through CoordinateAxis.GetAxisType, so
        // an unrecognised id counts as the x-axis; the first match is returned, and null is
        // returned when none matches.
        foreach (ICoordinateSystemAxis axis in ((IEvaluation)Subject).GetChildren<ICoordinateSystemAxis>())
        {
          if ((AxisType)CoordinateAxis.GetAxisType(axis.AxisId) == axisType)
          {
            return CoordinateAxisGeneral.Wrap(axis);
          }
        }
        return null;
      });
    }

    /// <summary>
    /// Gets or sets if the coordinate system is left handed instead of right handed.
    /// </summary>
    public bool IsLeftHanded
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.IsLeftHanded); }
      set
      {
        // The check runs before Execute, so a read-only system throws on the caller's thread
        // without making the remote write.
        CheckReadOnly();
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => Subject.IsLeftHanded = value);
      }
    }

    /// <summary>
    /// Applies a transform.
    /// </summary>
    public void Transform(Matrix trans)
    {
      CheckReadOnly();
      // The matrix is unwrapped under the name "trans" inside the write delegate, and the subject
      // transforms itself with the result.
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => Subject.Transform(Matrix.Unwrap("trans", trans)));
    }

    #endregion

    #region IHasVisibility Members

    /// <summary>
    /// The cast requires the Master wrapper to implement IHasLayer; if it didn't, this would throw
    /// InvalidCastException.
    /// </summary>
    IHasLayer IHasVisibility.Master { get { return (IHasLayer)this.Master; } }

    public bool? GetVisibility(IAppearanceContext context)
    {
      // The nullable result from VisibilityHelper for this context is passed back unchanged.
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => VisibilityHelper.GetVisible(Subject, context));
    }

    public void SetVisibility(IAppearanceContext context, bool? visible)
    {
      CheckReadOnly();
      // The nullable visible value is forwarded as given, after the read-only check has passed.
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => VisibilityHelper.SetVisible(Subject, context, visible));
    }

    public bool IsVisible(IAppearanceContext context)
    {
      // Unlike GetVisibility, this returns a plain bool that VisibilityHelper works out for the
      // context.
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => VisibilityHelper.IsVisible(Subject, context));
    }

    #endregion

    #region IHasFrame Members

    /// <summary>
    /// Gets the frame that defines the coordinate system.
    /// </summary>
    public Frame Frame { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Frame.Wrap(((IFramedEvaluation)Subject).Frame)); } }

    #endregion

    #region IHasShape Members

    /// <summary>
    /// Gets the shape of the coordinate system.
    /// </summary>
    public ICurveShape<PointCurve> Shape { get { 
        
        // Subject.Origin is read inside the remote call, where the point curve is built.
        return RemoteObject.Result<CurveShape<PointCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => new CurveShape<PointCurve>(PointCurve.Wrap(new PointGeometryCurve(Subject.Origin)), false)); 
    } }
    /// <summary>
    /// Both explicit interface Shape properties return the same point-curve shape as the public
    /// Shape property.
    /// </summary>
    ICurveShape IHasCurveShape.Shape { get { return this.Shape; } }
    IShape IHasShape.Shape { get { return this.Shape; } }

    #endregion

    #region IHasSuppressState Members

    public bool CanSuppress
    {
      // The answer comes from SuppressHelper using the unwrapped subject, read under read access.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SuppressHelper.CanSuppress(Subject)); }
    }

    public bool IsSuppressed
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SuppressHelper.GetIsSuppressed(Subject)); }
      // The setter hands the new state to SuppressHelper inside a write call on the subject.
      set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => SuppressHelper.SetIsSuppressed(Subject, value)); }
    }

    #endregion

    [ExtensionAttribute(typeof(ICoordinateSystemOcc))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        // The subject is cast to ICoordinateSystemOcc because the ExtensionAttribute registers
        // this creator only for that type.
        return new CoordinateSystemGeneral((ICoordinateSystemOcc)subject);
      }
    }
  }
}
