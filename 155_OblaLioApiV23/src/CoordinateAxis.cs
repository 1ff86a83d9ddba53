using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Api.V23.Geometry;
using OblaLio.Geometry;
using Line = OblaLio.Api.V23.Geometry.Line;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Identifies a coordinate axis within a coordinate system.
  /// </summary>
  public class CoordinateAxis : DocObject, ICoordinateAxis
  {
    /// <summary>
    /// Wrappers are normally obtained through Wrap, which goes through DocObject.Wrap, rather than
    /// by calling this constructor directly.
    /// </summary>
    internal CoordinateAxis(ICoordinateSystemAxis subject) : base(subject) { }
    new ICoordinateSystemAxis Subject { get { return Unwrap("this", this); } }

    internal static new CoordinateAxis Wrap(ICoordinateSystemAxis subject)
    {
      return (CoordinateAxis)DocObject.Wrap(subject);
    }
    internal static new ICollection<CoordinateAxis> Wrap(ICollection<ICoordinateSystemAxis> subjects)
    {
      // Wraps each subject in turn into a new array; the result has the same count and order as
      // the input.
      return CollectionHelper.ToArray(subjects, new System.Converter<ICoordinateSystemAxis, CoordinateAxis>(Wrap));
    }
    internal static new IList<CoordinateAxis> Wrap(IList<ICoordinateSystemAxis> subjects)
    {
      return CollectionHelper.ToArray<ICoordinateSystemAxis, CoordinateAxis>(subjects, new System.Converter<ICoordinateSystemAxis, CoordinateAxis>(Wrap));
    }

    internal static new ICoordinateSystemAxis Unwrap(string argName, CoordinateAxis wrapper)
    {
      return (ICoordinateSystemAxis)DocObject.Unwrap(argName, wrapper);
    }
    /// <summary>
    /// Unwrap uses argName for every element, so any error message names the whole argument rather
    /// than one item.
    /// </summary>
    internal static new ICollection<ICoordinateSystemAxis> Unwrap(string argName, ICollection<CoordinateAxis> wrappers)
    {
      return CollectionHelper.ToArray(wrappers,
        delegate(CoordinateAxis wrapper) { return Unwrap(argName, wrapper); });
    }
    internal static new IList<ICoordinateSystemAxis> Unwrap(string argName, IList<CoordinateAxis> wrappers)
    {
      return CollectionHelper.ToArray(wrappers,
        delegate(CoordinateAxis wrapper) { return Unwrap(argName, wrapper); });
    }


    #region ICoordinateAxis Members

    public new Moniker<CoordinateAxis> Moniker { get { return Moniker<CoordinateAxis>.GetMoniker(Subject); } }
    Moniker<ICoordinateAxis> ICoordinateAxis.Moniker { get { return Moniker<ICoordinateAxis>.GetMoniker(Subject); } }

    /// <summary>
    /// An axis wrapper is always its own master and has no original occurrence, which is why
    /// Original returns null here.
    /// </summary>
    CoordinateAxis ICoordinateAxis.Master { get { return this; } }
    ICoordinateAxis ICoordinateAxis.Original { get { return null; } }

    new public ICoordinateAxis GetOccurrence(IList<Instance> instancePath) { return (ICoordinateAxis)base.GetOccurrence(instancePath); }
    new public ICoordinateAxis GetOccurrence(Instance instance) { return (ICoordinateAxis)base.GetOccurrence(instance); }
    new public ICoordinateAxis GetOccurrence(IDocObject companionOcc) { return (ICoordinateAxis)base.GetOccurrence(companionOcc); }

    public new CoordinateSystem Parent { get { return (CoordinateSystem)base.Parent; } }
    ICoordinateSystem ICoordinateAxis.Parent { get { return Parent; } }

    /// <summary>
    /// An axis is read-only whenever its parent coordinate system is a built-in default one; the
    /// same rule is applied in CoordinateSystemGeneral.
    /// </summary>
    bool IsReadOnly { get { return Subject.Parent.IsDefault; } }
    void CheckReadOnly() { if (IsReadOnly) throw Error.ReadOnly; } 

    public AxisType AxisType
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => GetAxisType(Subject.AxisId)); }
    }

    /// <summary>
    /// Any AxisId other than AxisY or AxisZ maps to AxisX, so an unrecognised id never throws and
    /// is reported as the x-axis.
    /// </summary>
    internal static AxisType GetAxisType(AxisId axisId)
    {
      switch (axisId)
      {
        case AxisId.AxisX:
        default:
          return AxisType.AxisX;

        case AxisId.AxisY:
          return AxisType.AxisY;

        case AxisId.AxisZ:
          return AxisType.AxisZ;
			}
    }

    public string Label
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Label); }
      set
      {
        // The read-only check runs inside the remote call because it reads Subject.Parent, so a
        // default system's axis label cannot be changed.
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
        {
          CheckReadOnly();
          Subject.Label = value;
        });
      }
    }

    #endregion

    #region IHasCurveShape Members

    /// <summary>
    /// Each read builds a new CurveShape around the axis line, so callers get a fresh wrapper
    /// rather than a shared instance.
    /// </summary>
    public ICurveShape<Line> Shape { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => new CurveShape<Line>(Line.Wrap(Subject.Line), false)); } }
    ICurveShape IHasCurveShape.Shape { get { return this.Shape; } }
    IShape IHasShape.Shape { get { return this.Shape; } }
    #endregion

    /// <summary>
    /// Registers this creator for ICoordinateSystemAxis subjects so DocObject.Wrap can build a
    /// CoordinateAxis for them.
    /// </summary>
    [ExtensionAttribute(typeof(ICoordinateSystemAxis))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        return new CoordinateAxis((ICoordinateSystemAxis)subject);
      }
    }
  }
}
