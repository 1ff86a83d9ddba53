/*
 * Exposes nominal hole features to API callers through two wrappers: HoleGeneral wraps an
 * INominalHoleOcc occurrence, and Hole wraps the INominalHole master. Both implement IHole and
 * IHasAxis. Each property reads or writes the unwrapped subject inside RemoteObject.Result or
 * RemoteObject.Execute, converting internal geometry, faces and enumerations to their API forms on
 * the way out and back again on the way in. The nested Creator classes are tagged with Extension
 * for their raw type and build the matching wrapper, while the static Wrap and Unwrap helpers cast
 * whatever DocObjectGeneral and DocObject return. Hole.Create hands off to a lazily created
 * HoleStatic, which checks its arguments, maps the face and point to master space, runs the
 * standard-hole command in the active window, and returns the new hole as the occurrence matching
 * the given face.
 */
using OblaLio.Api.V19.Geometry;
using OblaLio.Api;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.UserInterface;

#pragma warning disable 1591

namespace OblaLio.Api.V19
{
  using OblaLio.Api.V19.Geometry;

  /// <summary>
  /// Occurrence-level wrapper whose subject is an INominalHoleOcc. Original, Master, Parent and
  /// GetOccurrence are answered by the base class and are only narrowed here to the hole-specific
  /// types.
  /// </summary>
  internal class HoleGeneral : DocObjectGeneral, IHole, IHasAxis
  {

    internal HoleGeneral(INominalHoleOcc subject) : base(subject)
    { }

    /// <summary>
    /// Casts the base subject directly, with no unwrap check. The properties below read through the
    /// private Subject instead, which goes through Unwrap.
    /// </summary>
    internal new INominalHoleOcc RawSubject
    {
      get { return (INominalHoleOcc)base.RawSubject; }
    }
    /// <summary>
    /// Resolves the subject through the static Unwrap under the argument name this, so property
    /// access follows the same unwrap path as wrappers passed in by callers.
    /// </summary>
    INominalHoleOcc Subject
    {
      get { return (INominalHoleOcc)Unwrap("this", this); }
    }
    /// <summary>
    /// Returns the wrapper that DocObjectGeneral.Wrap builds for the subject, cast to IHole. A
    /// wrapper that is not an IHole makes the cast throw InvalidCastException.
    /// </summary>
    internal static IHole Wrap(INominalHole subject)
    {
      return (IHole)DocObjectGeneral.Wrap(subject);
    }
    /// <summary>
    /// The collection overloads convert each element with the single-item Wrap through
    /// CollectionHelper.ToArray.
    /// </summary>
    internal static ICollection<IHole> Wrap(ICollection<INominalHole> subjects)
    {
      return Collections.CollectionHelper.ToArray<INominalHole, IHole>(subjects, Wrap);
    }
    internal static IList<IHole> Wrap(IList<INominalHole> subjects)
    {
      return Collections.CollectionHelper.ToArray<INominalHole, IHole>(subjects, Wrap);
    }
    /// <summary>
    /// argName is passed through to DocObjectGeneral.Unwrap, and the collection versions below pass
    /// the same name for every element.
    /// </summary>
    new internal static INominalHole Unwrap(string argName, IHole wrapper)
    {
      return (INominalHole)DocObjectGeneral.Unwrap(argName, wrapper);
    }
    internal static ICollection<INominalHole> Unwrap(string argName, ICollection<IHole> wrappers)
    {
      return Collections.CollectionHelper.ToArray<IHole, INominalHole>(wrappers, wrapper => Unwrap(argName, wrapper));
    }
    internal static IList<INominalHole> Unwrap(string argName, IList<IHole> wrappers)
    {
      return Collections.CollectionHelper.ToArray<IHole, INominalHole>(wrappers, wrapper => Unwrap(argName, wrapper));
    }

    /// <summary>
    /// The moniker is built from the occurrence subject, not from a master.
    /// </summary>
    public Moniker<IHole> Moniker
    {
      get { return OblaLio.Api.V19.Moniker<IHole>.GetMoniker(Subject); }
    }
    public new IHole Original
    {
      get { return (IHole)base.Original; }
    }
    /// <summary>
    /// Master is typed as the concrete Hole, while Original stays IHole.
    /// </summary>
    public new Hole Master
    {
      get { return (Hole)base.Master; }
    }
    /// <summary>
    /// The three GetOccurrence overloads only narrow the base result to IHole.
    /// </summary>
    public new IHole GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
    {
      return (IHole)base.GetOccurrence(instancePath);
    }
    public new IHole GetOccurrence(Instance instance)
    {
      return (IHole)base.GetOccurrence(instance);
    }
    public new IHole GetOccurrence(IDocObject companionOcc)
    {
      return (IHole)base.GetOccurrence(companionOcc);
    }

    public new IPart Parent
    {
      get { return (IPart)base.Parent; }
    }
    /// <summary>
    /// Casts the subject to the internal OblaLio.Geometry.IHasAxis to read its axis, then wraps
    /// that axis as the API Line. The fully qualified names keep apart the two geometry namespaces
    /// imported above.
    /// </summary>
    public Line Axis
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V19.Geometry.Line.Wrap(((OblaLio.Geometry.IHasAxis)Subject).Axis)); }
    }
    public Frame? AlternateReferenceFrame
    {
      // A null internal frame becomes a null Frame? instead of a wrapped frame.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.AlternateReferenceFrame != null ? new Frame?(Frame.Wrap(Subject.AlternateReferenceFrame)) : null); }
      // Mirrors the getter: assigning null stores null, and any other value is unwrapped from
      // value.Value under the argument name frame.
      set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.AlternateReferenceFrame = value != null ? OblaLio.Api.V19.Geometry.Frame.Unwrap("frame", value.Value) : null; }); }
    }
    public bool CosmeticThread
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.CosmeticThread); }
      set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.CosmeticThread = value; }); }
    }
    public bool Counterbore
    {
      // Derived rather than stored, and true only when both CounterboreDepth and
      // CounterboreDiameter are non-null. Those inner reads repeat the RemoteObject.Result
      // wrapping. For example, a depth of 0.005 with a null diameter gives false.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => CounterboreDepth != null && CounterboreDiameter != null); }
    }
    public double? CounterboreDepth
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.CounterboreDepth); }
    }
    public double? CounterboreDiameter
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.CounterboreDiameter); }
    }
    public bool Countersink
    {
      // True only when both countersink values are non-null. For example, an angle of 90 with a
      // null diameter gives false.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => CountersinkAngle != null && CountersinkDiameter != null); }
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
      // The internal value is converted by HoleDepthMeasurementTypeHelper.ToExternal into the
      // nullable API enumeration.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => HoleDepthMeasurementTypeHelper.ToExternal(Subject.DepthMeasurement)); }
    }
    public OblaLio.Api.V19.Geometry.Direction Direction
    {
      // Reads the direction through the internal OblaLio.Geometry.IHasDirection, as Axis does
      // through IHasAxis.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V19.Geometry.Direction.Wrap(((OblaLio.Geometry.IHasDirection)Subject).Direction)); }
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
      // Returns IDesignFace wrappers built by DesignFaceGeneral.Wrap, unlike Hole.Faces, which
      // builds concrete DesignFace objects.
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
    /// <summary>
    /// HoleDiameter is the only size value on this wrapper that is not nullable.
    /// </summary>
    public double HoleDiameter
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.HoleDiameter); }
    }
    public HoleFit? HoleFit
    {
      // The internal fit is converted by HoleFitTypeHelper.ToExternal into the nullable API
      // HoleFit.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => HoleFitTypeHelper.ToExternal(Subject.HoleFit)); }
    }
    public OblaLio.Api.V19.Geometry.Point Point
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V19.Geometry.Point.Wrap(Subject.Point)); }
    }
    public IDesignFace ReferenceFace
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignFaceGeneral.Wrap(Subject.ReferenceFace)); }
      set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { DesignFaceGeneral.Unwrap("desFace", value); }); }
    }
    public string SeriesName
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.SeriesName); }
    }
    public bool Tapped
    {
      // Only null is tested, so a tap depth of 0.0 still makes Tapped true.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => TapDepth != null); }
    }
    public double? TapDepth
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.TapDepth); }
    }
    public OblaLio.Api.V19.Geometry.PointUV UV
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V19.Geometry.PointUV.Wrap(Subject.UV)); }
      // Unwraps the API PointUV under the argument name pointUV before assigning it to the
      // subject.
      set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.UV = OblaLio.Api.V19.Geometry.PointUV.Unwrap("pointUV", value); }); }
    }

    #region WrapperCreator
    /// <summary>
    /// Tagged with Extension for INominalHoleOcc. CreateWrapper casts the evaluation and builds a
    /// HoleGeneral, so a subject of any other type throws InvalidCastException.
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
    /// <summary>
    /// Cached HoleStatic, created on first use by the Static property and shared by both Create
    /// overloads.
    /// </summary>
    static HoleStatic factory;

    /// <summary>
    /// Master-level wrapper around an INominalHole, constructed by the nested Creator.
    /// </summary>
    internal Hole(INominalHole subject) : base(subject) { }

    /// <summary>
    /// Same unwrap path as HoleGeneral.Subject, typed here to the master INominalHole.
    /// </summary>
    INominalHole Subject
    {
      get { return (INominalHole)Unwrap("this", this); }
    }
    /// <summary>
    /// Hides DocObject.Wrap and casts its result to the concrete Hole.
    /// </summary>
    internal static new Hole Wrap(INominalHole subject)
    {
      return (Hole)DocObject.Wrap(subject);
    }
    internal static ICollection<Hole> Wrap(ICollection<INominalHole> subjects)
    {
      return Collections.CollectionHelper.ToArray<INominalHole, Hole>(subjects, Wrap);
    }
    internal static IList<Hole> Wrap(IList<INominalHole> subjects)
    {
      return Collections.CollectionHelper.ToArray<INominalHole, Hole>(subjects, Wrap);
    }
    internal new static INominalHole Unwrap(string argName, Hole wrapper)
    {
      return (INominalHole)DocObject.Unwrap(argName, wrapper);
    }
    internal static ICollection<INominalHole> Unwrap(string argName, ICollection<Hole> wrappers)
    {
      return Collections.CollectionHelper.ToArray<Hole, INominalHole>(wrappers, wrapper => Unwrap(argName, wrapper));
    }
    internal static IList<INominalHole> Unwrap(string argName, IList<Hole> wrappers)
    {
      return Collections.CollectionHelper.ToArray<Hole, INominalHole>(wrappers, wrapper => Unwrap(argName, wrapper));
    }

    /// <summary>
    /// Returns a <see cref="Moniker{T}"/> referring to this <see cref="Hole"/>.
    /// </summary>
    /// <value>The <see cref="Moniker{T}"/> of <see cref="Hole"/> type.</value>
    /// <remarks>
    /// <para>The <see cref="Moniker{T}"/> can be used to obtain a reference to the <see cref="Hole"/>. 
    /// <see cref="Moniker{T}"/> objects are lightweight and more efficient when sending information 
    /// from one environment to another than sending the objects themselves. This is particularly 
    /// important when communicating across processes, which is the case when API and wrapper objects 
    /// are accessed from outside the application.
    /// </para>
    /// </remarks>
    public Moniker<Hole> Moniker
    {
      get { return OblaLio.Api.V19.Moniker<Hole>.GetMoniker(Subject); }
    }
    /// <summary>
    /// Built from the same subject as the public Moniker, only typed as IHole.
    /// </summary>
    Moniker<IHole> IHole.Moniker
    {
      get { return OblaLio.Api.V19.Moniker<IHole>.GetMoniker(Subject); }
    }
    /// <summary>
    /// A master is its own master and has no original, so IHole.Master returns this and
    /// IHole.Original returns null.
    /// </summary>
    Hole IHole.Master
    {
      get { return this; }
    }
    IHole IHole.Original
    {
      get { return null; }
    }
    /// <inheritdoc/>
    public new IHole GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
    {
      return (IHole)base.GetOccurrence(instancePath);
    }
    /// <inheritdoc/>
    public new IHole GetOccurrence(Instance instance)
    {
      return (IHole)base.GetOccurrence(instance);
    }
    /// <inheritdoc/>
    public new IHole GetOccurrence(IDocObject companionOcc)
    {
      return (IHole)base.GetOccurrence(companionOcc);
    }

    /// <summary>
    /// The null-coalescing assignment creates the instance through SingleCall.Create on the first
    /// read, and later reads reuse the cached factory.
    /// </summary>
    static HoleStatic Static
    {
      get { return factory ?? (factory = SingleCall.Create<HoleStatic>()); }
    }
    /// <summary>
    /// Creates a <see cref="Hole"/> in the specified <see cref="DesignFace"/> centered on the specified <see cref="Geometry.Point"/>.
    /// </summary>
    /// <param name="referenceFace">The <see cref="DesignFace"/> in which to create the hole; the hole will be measured relative to this face and drilled from this face into the body to which the face belongs.</param>
    /// <param name="point">The <see cref="Geometry.Point"/> of the hole on the <paramref name="referenceFace"/>.</param>
    /// <param name="creationInfo">A <see cref="HoleCreationInfo"/> that specifies how to create the hole.</param>
    /// <returns>The new, unpositioned <see cref="Hole"/>.</returns>
    /// <remarks>The new hole is not yet constrained to be positioned on the <paramref name="referenceFace"/>, however
    /// its position along the <paramref name="referenceFace"/> can be changed by setting the <see cref="Hole.UV">Hole.UV</see> property.</remarks>
    public static Hole Create(DesignFace referenceFace, Geometry.Point point, HoleCreationInfo creationInfo)
    {
      // The DesignFace is passed where HoleStatic expects an IDesignFace, and the IHole it returns
      // is cast to Hole. If that occurrence is not a Hole, the cast throws InvalidCastException.
      return (Hole)Static.Create(referenceFace, point, creationInfo);
    }
    /// <summary>
    /// Creates a <see cref="Hole"/> in the specified <see cref="DesignFace"/> centered on the specified <see cref="Geometry.Point"/>.
    /// </summary>
    /// <param name="referenceFace">The <see cref="DesignFace"/> in which to create the hole; the hole will be measured relative to this face and drilled from this face into the body to which the face belongs.</param>
    /// <param name="point">The <see cref="Geometry.Point"/> of the hole on the <paramref name="referenceFace"/>.</param>
    /// <param name="creationInfo">A <see cref="HoleCreationInfo"/> that specifies how to create the hole.</param>
    /// <returns>The new, unpositioned <see cref="IHole"/>.</returns>
    /// <remarks>The new hole is not yet constrained to be positioned on the <paramref name="referenceFace"/>, however
    /// its position along the <paramref name="referenceFace"/> can be changed by setting the <see cref="Hole.UV">Hole.UV</see> property.</remarks>
    public static IHole Create(IDesignFace referenceFace, Geometry.Point point, HoleCreationInfo creationInfo)
    {
      // Forwards unchanged. The face may be an occurrence, and HoleStatic.Create returns the hole
      // occurrence that matches it.
      return Static.Create(referenceFace, point, creationInfo);
    }

    /// <summary>
    /// The public Parent is the concrete Part, and IHole.Parent returns the same object typed as
    /// IPart.
    /// </summary>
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
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V19.Geometry.Line.Wrap(((OblaLio.Geometry.IHasAxis)Subject).Axis)); }
    }
    /// <summary>
    /// The explicit IHole face members return general IDesignFace wrappers, while the public Faces
    /// and ReferenceFace return DesignFace.
    /// </summary>
    ICollection<IDesignFace> IHole.Faces
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignFaceGeneral.Wrap(Subject.Faces)); }
    }
    IDesignFace IHole.ReferenceFace
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignFaceGeneral.Wrap(Subject.ReferenceFace)); }
    }
    /// <inheritdoc cref="IHole.AlternateReferenceFrame"/>
    public Frame? AlternateReferenceFrame
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.AlternateReferenceFrame != null ? new Frame?(Frame.Wrap(Subject.AlternateReferenceFrame)) : null); }
      set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.AlternateReferenceFrame = value != null ? OblaLio.Api.V19.Geometry.Frame.Unwrap("frame", value.Value) : null; }); }
    }
    /// <inheritdoc cref="IHole.CosmeticThread"/>
    public bool CosmeticThread
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.CosmeticThread); }
      set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.CosmeticThread = value; }); }
    }
    /// <inheritdoc cref="IHole.Counterbore"/>
    public bool Counterbore
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => CounterboreDepth != null && CounterboreDiameter != null); }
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
    /// <inheritdoc cref="IHole.Countersink"/>
    public bool Countersink
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => CountersinkAngle != null && CountersinkDiameter != null); }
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
    /// <inheritdoc cref="IHole.Direction"/>
    public OblaLio.Api.V19.Geometry.Direction Direction
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V19.Geometry.Direction.Wrap(((OblaLio.Geometry.IHasDirection)Subject).Direction)); }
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
    /// <inheritdoc cref="IHole.Faces"/>
    public ICollection<DesignFace> Faces
    {
      // Reads Subject.Faces twice inside one RemoteObject.Result call: first to preallocate the
      // list to the face count, then to wrap each face with DesignFace.Wrap. Each read builds a
      // new list, so adding or removing items changes only the caller's copy.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { var temp = new List<DesignFace>(Subject.Faces.Count); temp.AddRange(System.Linq.Enumerable.Select(Subject.Faces, face => DesignFace.Wrap(face))); return temp; }); }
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
    /// <inheritdoc cref="IHole.Point"/>
    public OblaLio.Api.V19.Geometry.Point Point
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V19.Geometry.Point.Wrap(Subject.Point)); }
    }
    /// <inheritdoc cref="IHole.ReferenceFace"/>
    public DesignFace ReferenceFace
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignFace.Wrap(Subject.ReferenceFace)); }
      set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { DesignFace.Unwrap("desFace", value); }); }
    }
    /// <inheritdoc cref="IHole.SeriesName"/>
    public string SeriesName
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.SeriesName); }
    }
    /// <inheritdoc cref="IHole.Tapped"/>
    public bool Tapped
    {
      // Like HoleGeneral.Tapped, this tests only for null, so a zero tap depth counts as tapped.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => TapDepth != null); }
    }
    /// <inheritdoc cref="IHole.TapDepth"/>
    public double? TapDepth
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.TapDepth); }
    }
    /// <inheritdoc cref="IHole.UV"/>
    public OblaLio.Api.V19.Geometry.PointUV UV
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V19.Geometry.PointUV.Wrap(Subject.UV)); }
      set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.UV = OblaLio.Api.V19.Geometry.PointUV.Unwrap("pointUV", value); }); }
    }

    #region WrapperCreator
    /// <summary>
    /// Tagged with Extension for INominalHole, and builds the master Hole wrapper from a cast
    /// subject.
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

namespace OblaLio.Api.V19
{
  using OblaLio.Api.V19.Geometry;


  /// <summary>
  /// Holds the creation logic behind Hole.Create. One instance is shared through Hole.Static.
  /// </summary>
  internal class HoleStatic : RemoteStatic
  {
    /// <summary>
    /// The null checks run before the write begins, so a missing argument is reported under its
    /// parameter name without touching the document. Everything after them runs as one write inside
    /// RemoteObject.Result.
    /// </summary>
    public IHole Create(IDesignFace referenceFace, OblaLio.Api.V19.Geometry.Point point, HoleCreationInfo creationInfo)
    {
      Argument.ObjectIsNotNull("referenceFace", referenceFace);
      Argument.ObjectIsNotNull("point", point);
      Argument.ObjectIsNotNull("creationInfo", creationInfo);
      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
      {
        // Creation works on the master: the face is unwrapped and then replaced by its master, so
        // the hole is built against the master face.
        var refFace = DesignFaceGeneral.Unwrap("referenceFace", referenceFace);
        refFace = Occurrence.GetMaster(refFace);
        // Moves the point into the same master space as the face by multiplying it by the face's
        // TransformToMaster, before it is unwrapped below. Without this, a face in a transformed
        // occurrence would receive a point still in occurrence coordinates.
        point = referenceFace.TransformToMaster * point;
        var info = NominalHoleCreationInfoHelper.ToInternal(creationInfo);
        // The window and its active design context come from Window.ActiveWindow, not from the
        // face.
        var window = Window.Unwrap("window", Window.ActiveWindow);
        var designContext = window.GetActiveContext<IDesignContext>();
        // Only the hole point is supplied; the second point and the direction are left null
        // through default.
        var location = new CreateStandardHolesCommand.HoleLocation(OblaLio.Api.V19.Geometry.Point.Unwrap("point", point), default(OblaLio.Geometry.Point3D?), default(OblaLio.Geometry.Direction?));
        // Creation info that matches no standard hole type falls back to Custom instead of
        // failing.
        if (!CreateStandardHolesCommand.TryGetStandardHoleType(info, out var holeType))
          holeType = CreateStandardHolesCommand.StandardHoleType.Custom;
        // CreateHole yields the master hole, which is wrapped as a Hole and then mapped back
        // through GetOccurrence to the occurrence matching referenceFace, so callers get the hole
        // in the same context as the face they passed.
        return Hole.Wrap(CreateStandardHolesCommand.CreateHole(window, designContext, refFace, location, info, holeType, true, null)).GetOccurrence(referenceFace);
      });
    }
  }
#pragma warning restore 1591
}
