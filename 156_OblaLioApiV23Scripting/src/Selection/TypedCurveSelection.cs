using System;
using System.Collections;
using System.Collections.Generic;

using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Selection
{
  /// <summary>
  /// Represents a selection of IHasTrimmedCurves which can then be piped into another selection. 
  /// Represents an ISelectedCurve with an underlying selection. 
  /// </summary>
  /// <typeparam name="TItem">ICurveItem</typeparam>
  /// <typeparam name="TList">ITypedCurveSelection</typeparam>
  public abstract class TypedCurveSelection<TItem, TList> : Selection, IEnumerator
    where TItem : ICurveItem
    where TList : ITypedCurveSelection<TItem, TList>
  {
    /// <summary>
    /// Protected constructor only used within derived classes.
    /// </summary>
    /// <param name="list">List of ISelectedCurveChain</param>
    /// <param name="index">Index to filter</param>
    protected TypedCurveSelection(IList<TItem> list, int index)
    {
      // The selection views the list from this index onward, so Head, Items and Curves all start
      // here rather than at zero.
      this.index = index;
      this.list = list;
      // The enumerator starts one before index because MoveNext increments before the first read
      // of Current.
      this._enumeratorIndex = this.index - 1;
    }

    /// <summary>
    ///  Protected container
    /// </summary>
    protected readonly int index;

    /// <summary>
    /// The list of ICurveItems stored in the object
    /// </summary>
    protected IList<TItem> list;

    /// <summary>
    /// First member of the underlying collection.
    /// </summary>
    public TItem Head
    {
      get
      {
        // Throws when index is past the end of the list, for example a Tail taken from a one-item
        // selection.
        return this.list[this.index];
      }
    }

    /// <summary>
    /// All but the first member of the underlying collection.
    /// </summary>
    public abstract TList Tail { get; }

    /// <summary>
    /// Disposing the object will reset the enumeration.
    /// </summary>
    public virtual void Dispose()
    {
      // Dispose only rewinds to the start; it releases nothing, so the object can be enumerated
      // again afterwards.
      this._enumeratorIndex = this.index - 1;
    }

    /// <summary>
    /// Advance the enumeration to the next object.
    /// </summary>
    /// <returns>Returns true until the enumeration has reached the end</returns>
    public virtual bool MoveNext()
    {
      ++this._enumeratorIndex;
      // Returns false once the cursor passes the last item; reading Current after that throws.
      return this._enumeratorIndex < this.list.Count;
    }

    /// <summary>
    /// Reset the enumeration.
    /// </summary>
    public virtual void Reset()
    {
      this._enumeratorIndex = this.index - 1;
    }

    /// <summary>
    /// The item at the current situation of the enumeration.
    /// </summary>
    public TItem Current
    {
      get
      {
        // Reading this before the first MoveNext uses index - 1, which throws when index is zero.
        return this.list[this._enumeratorIndex];
      }
    }


    object IEnumerator.Current
    {
      get
      {
        return this.Current;
      }
    }

    private int _enumeratorIndex;

    /// <summary>
    /// Items contained in the object as selection
    /// </summary>
    public override ICollection<IDocObject> Items
    {
      get
      {
        // The result is cached on first read, so later changes to the list are not reflected.
        if (this._docObjects != null)
        {
          return this._docObjects;
        }
        this._docObjects = new List<IDocObject>();
        for (int index = this.index; index < this.list.Count; ++index)
        {
          ISelectionItem selectionItem;
          TItem selectedCurveChain = this.list[index];
          // Null entries are skipped, so Items can hold fewer objects than the list has from index
          // on.
          if (selectedCurveChain != null)
          {
            selectionItem = (ISelectionItem)selectedCurveChain;
            this._docObjects.Add(selectionItem.Object);
          }
        }
        return this._docObjects;
      }
      protected set
      {
      }
    }
    private ICollection<IDocObject> _docObjects;

    /// <summary>
    /// Access to the collection of IHasTrimmedCurve. Underlying to the IDocObjects
    /// </summary>
    public ICollection<IHasTrimmedCurve> Curves
    {
      get
      {
        if (this._curvesObjects != null)
          return this._curvesObjects;
        this._curvesObjects = new List<IHasTrimmedCurve>();
        // Unlike Items, null entries are not skipped here and would throw on reading Curve.
        for (int index = this.index; index < this.list.Count; ++index)
          this._curvesObjects.Add(this.list[index].Curve);
        return this._curvesObjects;
      }
    }

    private ICollection<IHasTrimmedCurve> _curvesObjects;

    /// <summary>
    /// Filter curves based on length range.
    /// </summary>
    /// <param name="min">Minimum threshold</param>
    /// <param name="max">Maximum threshold</param>
    /// <returns>Curves within the established range</returns>
    public ICurveSelection FilterByLength(double min, double? max)
    {
      HashSet<IHasTrimmedCurve> curves = new HashSet<IHasTrimmedCurve>();
      foreach (IHasTrimmedCurve curve in this.Curves)
      {
        // A null max leaves the range open above; min is always inclusive. With min 2 and max
        // null, lengths 2 and 50 both pass.
        if (curve.Shape.Length >= min && (curve.Shape.Length <= max || !max.HasValue))
          curves.Add(curve);
      }
      return new CurveSelection(curves);
    }

    /// <summary>
    /// Calculates length for each curve.
    /// </summary>
    /// <returns>Curves with the highest length</returns>
    public ICurveSelection FilterMaxLength()
    {
      Dictionary<IHasTrimmedCurve, double> dictionary = new Dictionary<IHasTrimmedCurve, double>();
      // Starting at zero means an empty selection gives an empty result and all-zero lengths still
      // match.
      double maxLength = 0.0;
      foreach (IHasTrimmedCurve curve in this.Curves)
      {
        double length = curve.Shape.Length;
        // Add throws if the same curve appears twice from index on.
        dictionary.Add(curve, length);
        if (length > maxLength)
          maxLength = length;
      }
      List<IHasTrimmedCurve> curves = new List<IHasTrimmedCurve>();
      foreach (KeyValuePair<IHasTrimmedCurve, double> keyValuePair in dictionary)
      {
        // The comparison uses a tolerance, so curves within it of the maximum all count as
        // longest.
        if (OblaLio.Geometry.Accuracy.EqualAreas(keyValuePair.Value, maxLength))
          curves.Add(keyValuePair.Key);
      }
      return new CurveSelection(curves);
    }

    /// <summary>
    /// Calculates length for each curve.
    /// </summary>
    /// <returns>Curves with the lowest length</returns>
    public ICurveSelection FilterMinLength()
    {
      Dictionary<IHasTrimmedCurve, double> dictionary = new Dictionary<IHasTrimmedCurve, double>();
      // Starting at MaxValue lets the first length always become the minimum.
      double a = double.MaxValue;
      foreach (IHasTrimmedCurve curve in this.Curves)
      {
        double length = curve.Shape.Length;
        dictionary.Add(curve, length);
        if (length < a)
          a = length;
      }
      List<IHasTrimmedCurve> curves = new List<IHasTrimmedCurve>();
      foreach (KeyValuePair<IHasTrimmedCurve, double> keyValuePair in dictionary)
      {
        if (OblaLio.Geometry.Accuracy.EqualAreas(keyValuePair.Value, a))
          curves.Add(keyValuePair.Key);
      }
      return new CurveSelection(curves);
    }

    /// <summary>
    /// Filters curves by a planar boundary condition
    /// </summary>
    /// <param name="plane">Boundary</param>
    /// <returns>Curves that may reside on a plane</returns>
    public ICurveSelection FilterByPlane(Plane plane)
    {
      HashSet<IHasTrimmedCurve> curves = new HashSet<IHasTrimmedCurve>();
      foreach (IHasTrimmedCurve curve in this.Curves)
      {
        // A curve counts as on the plane when its projection onto the plane coincides with the
        // curve itself.
        if (curve.Shape.ProjectToPlane(plane).IsCoincident(curve.Shape))
          curves.Add(curve);
      }
      return new CurveSelection(curves);
    }

    /// <summary>
    /// Filters by a query of curves inside and other curve
    /// </summary>
    /// <param name="otherCurve">Other Curve</param>
    /// <returns>Shared curve between two sets</returns>
    public ICurveSelection FilterIsCoincident(Curve otherCurve)
    {
      HashSet<IHasTrimmedCurve> curves = new HashSet<IHasTrimmedCurve>();
      foreach (IHasTrimmedCurve curve in this.Curves)
      {
        if (curve.Shape.Geometry.IsCoincident(otherCurve))
          curves.Add(curve);
      }
      return new CurveSelection(curves);
    }

    /// <summary>
    /// Filters by curves that may be close to a point.
    /// </summary>
    /// <param name="point">Reference Point</param>
    /// <returns>Curve that is touching point within tolerance.</returns>
    public ICurveSelection FilterContainsPoint(Point point)
    {
      HashSet<IHasTrimmedCurve> curves = new HashSet<IHasTrimmedCurve>();
      foreach (IHasTrimmedCurve curve in this.Curves)
      {
        if (curve.Shape.Geometry.ContainsPoint(point))
          curves.Add(curve);
      }
      return new CurveSelection(curves);
    }

    /// <summary>
    /// Filters by curve that may contain a parameter.
    /// </summary>
    /// <param name="param">Parameter for evaluation</param>
    /// <returns>Curve passing parameter range</returns>
    public ICurveSelection FilterContainsParam(double param)
    {
      HashSet<IHasTrimmedCurve> curves = new HashSet<IHasTrimmedCurve>();
      foreach (IHasTrimmedCurve curve in this.Curves)
      {
        // Tests the parameter against the trimmed bounds, not the untrimmed geometry.
        if (curve.Shape.Bounds.Contains(param))
          curves.Add(curve);
      }
      return new CurveSelection(curves);
    }

    /// <summary>
    /// Filter by curves that have cyclical parameter evaluation.
    /// </summary>
    /// <returns>Curves that are periodic.</returns>
    public ICurveSelection FilterPeriodic()
    {
      HashSet<IHasTrimmedCurve> curves = new HashSet<IHasTrimmedCurve>();
      foreach (IHasTrimmedCurve curve in this.Curves)
      {
        // Closed means the start and end points compare equal and the parameter span is positive,
        // which rules out degenerate zero-length curves.
        if (curve.Shape.Bounds.Span > 0 && curve.Shape.StartPoint == curve.Shape.EndPoint)
          curves.Add(curve);
      }
      return new CurveSelection(curves);
    }

    /// <summary>
    /// Filter curves that have an endpoint that may be coincident with the point
    /// with the specified distance
    /// </summary>
    /// <param name="point">Identify a starting or ending point</param>
    /// <param name="distance">Threshold</param>
    /// <returns>Curves with a point at the specified distance</returns>
    public ICurveSelection FilterByEndPointDistance(Point point, double distance)
    {
      HashSet<IHasTrimmedCurve> curves = new HashSet<IHasTrimmedCurve>();
      foreach (IHasTrimmedCurve curve in this.Curves)
      {
        double startDistance = (curve.Shape.StartPoint - point).Magnitude;
        double endDistance = (curve.Shape.EndPoint - point).Magnitude;
      }
      return new CurveSelection(curves);
    }
  }
}
