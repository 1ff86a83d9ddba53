/*
 * Adapts an internal datum-line occurrence to the API IDatumLine, covering shape, visibility and
 * transform. Static Wrap and Unwrap overloads convert single objects and collections between
 * internal and API types, turning each collection into an array element by element. The nested
 * Creator is tied through its Extension attribute to IDatumLineOcc and builds a DatumLineGeneral
 * for each such subject. Inherited members are redeclared with new to return datum-line types by
 * casting the base results.
 */
using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Api.V9.Internal;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
  internal class DatumLineGeneral : DocObjectGeneral, IDatumLine, IHasCurveShape<Line>, IHasCurveShape, IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, ITransformable, IHasVisibility
  {
    internal DatumLineGeneral(IDatumLineOcc subject) : base(subject)
    {
    }

    /// <summary>
    /// Direct cast of the base subject, with none of the checks Subject goes through.
    /// </summary>
    internal new IDatumLineOcc RawSubject
    {
      get { return (IDatumLineOcc)base.RawSubject; }
    }

    /// <summary>
    /// Resolved through Unwrap with the argument name "this", so every API member reaches the
    /// internal object through the same path as a passed-in wrapper.
    /// </summary>
    private IDatumLineOcc Subject
    {
      get { return (IDatumLineOcc)Unwrap("this", (IDatumLine)this); }
    }

    internal static IDatumLine Wrap(OblaLio.IDatumLine subject)
    {
      return (IDatumLine)DocObjectGeneral.Wrap((IEvaluation)subject);
    }

    internal static ICollection<IDatumLine> Wrap(ICollection<OblaLio.IDatumLine> subjects)
    {
      return CollectionHelper.ToArray<OblaLio.IDatumLine, IDatumLine>(subjects, Wrap);
    }

    /// <summary>
    /// The list is cast to ICollection to reuse the collection overload; the array that comes back
    /// also serves as the IList.
    /// </summary>
    internal static IList<IDatumLine> Wrap(IList<OblaLio.IDatumLine> subjects)
    {
      return CollectionHelper.ToArray<OblaLio.IDatumLine, IDatumLine>((ICollection<OblaLio.IDatumLine>)subjects, Wrap);
    }

    internal static OblaLio.IDatumLine Unwrap(string argName, IDatumLine wrapper)
    {
      return (OblaLio.IDatumLine)DocObjectGeneral.Unwrap(argName, (IDocObject)wrapper);
    }

    internal static ICollection<OblaLio.IDatumLine> Unwrap(string argName, ICollection<IDatumLine> wrappers)
    {
      return CollectionHelper.ToArray<IDatumLine, OblaLio.IDatumLine>(wrappers, wrapper => Unwrap(argName, wrapper));
    }

    internal static IList<OblaLio.IDatumLine> Unwrap(string argName, IList<IDatumLine> wrappers)
    {
      return CollectionHelper.ToArray<IDatumLine, OblaLio.IDatumLine>((ICollection<IDatumLine>)wrappers, wrapper => Unwrap(argName, wrapper));
    }

    public Moniker<IDatumLine> Moniker
    {
      get { return Moniker<IDatumLine>.GetMoniker(Subject); }
    }

    public new IDatumLine Original
    {
      get { return (IDatumLine)base.Original; }
    }

    public new DatumLine Master
    {
      get { return (DatumLine)base.Master; }
    }

    public new IDatumLine GetOccurrence(IList<Instance> instancePath)
    {
      return (IDatumLine)base.GetOccurrence(instancePath);
    }

    public new IDatumLine GetOccurrence(Instance instance)
    {
      return (IDatumLine)base.GetOccurrence(instance);
    }

    public new IDatumLine GetOccurrence(IDocObject companionOcc)
    {
      return (IDatumLine)base.GetOccurrence(companionOcc);
    }

    public new IPart Parent
    {
      get { return (IPart)base.Parent; }
    }

    /// <summary>
    /// The API matrix is unwrapped inside the delegate before the internal transform runs under
    /// Write access.
    /// </summary>
    public void Transform(Matrix trans)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { ((OblaLio.Geometry.ITransformable)Subject).Transform(Matrix.Unwrap("trans", trans)); });
    }

    #region IHasVisibility Members
    IHasLayer IHasVisibility.Master => Master;

    public bool? GetVisibility(IAppearanceContext context)
    {
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return VisibilityHelper.GetVisible(Subject, context); });
    }

    public void SetVisibility(IAppearanceContext context, bool? visible)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { VisibilityHelper.SetVisible(Subject, context, visible); });
    }

    public bool IsVisible(IAppearanceContext context)
    {
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return VisibilityHelper.IsVisible(Subject, context); });
    }
    #endregion

    /// <summary>
    /// Rebuilt on every read from the internal object's current Line, so the shape reflects the
    /// line at the time of the call.
    /// </summary>
    public ICurveShape<Line> Shape
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return new CurveShape<Line>(Line.Wrap(((OblaLio.IDatumLine)Subject).Line), false); }); }
    }

    /// <summary>
    /// Both explicit interface implementations return the same typed Shape, so all three shape
    /// views match.
    /// </summary>
    ICurveShape IHasCurveShape.Shape
    {
      get { return Shape; }
    }

    IShape IHasShape.Shape
    {
      get { return Shape; }
    }

    /// <summary>
    /// Constructs the wrapper for each subject of the registered type; the cast to IDatumLineOcc
    /// assumes the subject is of that type.
    /// </summary>
    [Extension(typeof(IDatumLineOcc))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        return new DatumLineGeneral((IDatumLineOcc)subject);
      }
    }
  }
}
