using OblaLio.Api.V23.Geometry;
using OblaLio.Api;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.UserInterface;

#pragma warning disable 1591

namespace OblaLio.Api.V23
{
  using OblaLio.Api.V23.Geometry;

  /// <summary>
  /// Wraps a hole occurrence, such as a hole seen through an assembly instance, for the IHole
  /// interface. Hole is the wrapper for the master hole itself.
  /// </summary>
  internal class HoleGeneral : DocObjectGeneral, IHole, IHasAxis
  {

    internal HoleGeneral(INominalHoleOcc subject) : base(subject)
    { }

    INominalHoleOcc Subject
    {
      // The wrapper is unwrapped under the argument name "this", so a wrapper whose subject can no
      // longer be resolved reports itself rather than a caller's parameter.
      get { return (INominalHoleOcc)Unwrap("this", this); }
    }


    public new IPart Parent
    {
      get { return (IPart)base.Parent; }
    }
    public Line Axis
    {
      // The subject is cast to the geometry IHasAxis to reach its axis. A hole subject is relied
      // on to provide one.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.Geometry.Line.Wrap(((OblaLio.Geometry.IHasAxis)Subject).Axis)); }
    }
    public bool CosmeticThread
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.CosmeticThread); }
      set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.CosmeticThread = value; }); }
    }
    public double? CounterboreDepth
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.CounterboreDepth); }
    }
    public double? CounterboreDiameter
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.CounterboreDiameter); }
    }
    public double? CountersinkAngle
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.CountersinkAngle); }
    }
    public double? CountersinkDiameter
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.CountersinkDiameter); }
    }
    public HoleDepthMeasurementType? DepthMeasurement
    {
      // The internal depth measurement is mapped to the public enum, and the result may be null.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => HoleDepthMeasurementTypeHelper.ToExternal(Subject.DepthMeasurement)); }
    }
    public double? DrillPointAngle
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.DrillPointAngle); }
    }
    public string DrillSize
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.DrillSize); }
    }
    public ICollection<IDesignFace> Faces
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignFaceGeneral.Wrap(Subject.Faces)); }
    }
    public string FastenerName
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.FastenerName); }
    }
    public double? HoleDepth
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.HoleDepth); }
    }
    public double HoleDiameter
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.HoleDiameter); }
    }
    public HoleFit? HoleFit
    {
      // The internal fit is converted to the public HoleFit, and the result may be null.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => HoleFitTypeHelper.ToExternal(Subject.HoleFit)); }
    }
    public string SeriesName
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.SeriesName); }
    }
    public bool Tapped
    {
      // Tapped depends only on TapDepth being present. Cosmetic thread is a separate flag and does
      // not affect it.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => TapDepth != null); }
    }
    public double? TapDepth
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.TapDepth); }
    }

    #region WrapperCreator
    /// <summary>
    /// This attribute registers the creator for occurrence subjects, so wrapping an INominalHoleOcc
    /// yields a HoleGeneral rather than a Hole.
    /// </summary>
    [Extension(typeof(INominalHoleOcc))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        return new HoleGeneral((INominalHoleOcc)subject);
      }
    }
    #endregion
  }
  /// <summary>
  /// Represents a hole, a cylindrical feature.
  /// </summary>
  public class Hole : DocObject, IHole, IHasAxis
  {

    internal Hole(INominalHole subject) : base(subject) { }

    INominalHole Subject
    {
      get { return (INominalHole)Unwrap("this", this); }
    }
    internal static new Hole Wrap(INominalHole subject)
    {
      return (Hole)DocObject.Wrap(subject);
    }
    internal static ICollection<Hole> Wrap(ICollection<INominalHole> subjects)
    {
      return Collections.CollectionHelper.ToArray<INominalHole, Hole>(subjects, Wrap);
    }



    new public Part Parent
    {
      get { return (Part)base.Parent; }
    }
    IPart IHole.Parent
    {
      get { return Parent; }
    }
    /// <inheritdoc/>
    public Line Axis
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.Geometry.Line.Wrap(((OblaLio.Geometry.IHasAxis)Subject).Axis)); }
    }
    /// <summary>
    /// The interface view returns IDesignFace wrappers, while the public Faces property returns
    /// DesignFace.
    /// </summary>
    ICollection<IDesignFace> IHole.Faces
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignFaceGeneral.Wrap(Subject.Faces)); }
    }
    /// <inheritdoc cref="IHole.CosmeticThread"/>
    public bool CosmeticThread
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.CosmeticThread); }
      set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.CosmeticThread = value; }); }
    }
    /// <inheritdoc cref="IHole.CounterboreDepth"/>
    public double? CounterboreDepth
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.CounterboreDepth); }
    }
    /// <inheritdoc cref="IHole.CounterboreDiameter"/>
    public double? CounterboreDiameter
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.CounterboreDiameter); }
    }
    /// <inheritdoc cref="IHole.CountersinkAngle"/>
    public double? CountersinkAngle
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.CountersinkAngle); }
    }
    /// <inheritdoc cref="IHole.CountersinkDiameter"/>
    public double? CountersinkDiameter
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.CountersinkDiameter); }
    }
    /// <inheritdoc cref="IHole.DepthMeasurement"/>
    public HoleDepthMeasurementType? DepthMeasurement
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => HoleDepthMeasurementTypeHelper.ToExternal(Subject.DepthMeasurement)); }
    }
    /// <inheritdoc cref="IHole.DrillPointAngle"/>
    public double? DrillPointAngle
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.DrillPointAngle); }
    }
    /// <inheritdoc cref="IHole.DrillSize"/>
    public string DrillSize
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.DrillSize); }
    }
    /// <inheritdoc cref="IHole.FastenerName"/>
    public string FastenerName
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.FastenerName); }
    }
    /// <inheritdoc cref="IHole.HoleDepth"/>
    public double? HoleDepth
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.HoleDepth); }
    }
    /// <inheritdoc cref="IHole.HoleDiameter"/>
    public double HoleDiameter
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.HoleDiameter); }
    }
    /// <inheritdoc cref="IHole.HoleFit"/>
    public HoleFit? HoleFit
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => HoleFitTypeHelper.ToExternal(Subject.HoleFit)); }
    }
    /// <inheritdoc cref="IHole.SeriesName"/>
    public string SeriesName
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.SeriesName); }
    }
    /// <inheritdoc cref="IHole.Tapped"/>
    public bool Tapped
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => TapDepth != null); }
    }
    /// <inheritdoc cref="IHole.TapDepth"/>
    public double? TapDepth
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.TapDepth); }
    }

    #region WrapperCreator
    /// <summary>
    /// This attribute registers the creator for master subjects, so wrapping an INominalHole yields
    /// a Hole. Wrap casts the result to Hole on that basis.
    /// </summary>
    [Extension(typeof(INominalHole))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        return new Hole((INominalHole)subject);
      }
    }
    #endregion
  }
}
#pragma warning restore 1591
