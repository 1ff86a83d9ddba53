/*
 * Holds an ordered chain of trimmed curves meeting end to end and treats it as one curve
 * parameterized by arc length, from 0 at the first piece's start to the total length at the last
 * piece's end. Add finds which chain end a piece touches within a squared vertex tolerance, flips
 * the piece if needed and appends or prepends it; edges can widen the tolerance. Evaluation,
 * projection, trimming and length-to-parameter conversion walk the list while summing piece
 * lengths. Static helpers test whether one chain can be moved onto another; a nested class builds
 * a transform from tangent turns along a curve.
 */
namespace OblaLio.Modeler
{
  using System;
  using OblaLio.Collections;
  using OblaLio.Geometry;
  [System.Serializable]
  public partial class CompositeCurve : ICompositeCurve, ITryGetExtremePointCurve, ICurve, IGeometry, IHasGeometry, ISpatial, System.ICloneable, IHasCurve
  {
    public CompositeCurve()
    {
    }

    /// <summary>
    /// The argument is a squared distance; it replaces the default of
    /// Accuracy.LengthAccuracySquared and is compared directly against squared point separations in
    /// EqualPoints and Addable.
    /// </summary>
    public CompositeCurve(double vertexSquaredTolerance)
    {
      this.vertexTol = vertexSquaredTolerance;
    }

    /// <summary>
    /// The tolerance stays at the default, and the single piece is stored without any endpoint
    /// check since there is nothing to join it to.
    /// </summary>
    public CompositeCurve(ITrimmedCurve singleCurve)
    {
      this.trimmedCurves.Add(TrimmedCurve.Copy(singleCurve));
    }

    /// <summary>
    /// Chains to the tolerance constructor so the copy keeps other's tolerance; the list object is
    /// new, so adding, removing or reordering pieces on one chain does not change the other.
    /// </summary>
    public CompositeCurve(CompositeCurve other) : this(other.vertexTol)
    {
      foreach (ITrimmedCurve trimmedCurve in other.trimmedCurves)
        this.trimmedCurves.Add(TrimmedCurve.Copy(trimmedCurve));
    }

    /// <summary>
    /// Pieces in chain order; StartPoint is the first piece's start and EndPoint the last piece's
    /// end. Add keeps neighbours meeting within tolerance, but code writing through TrimmedCurves
    /// or GetTrimmedCurves bypasses that check.
    /// </summary>
    protected System.Collections.Generic.List<ITrimmedCurve> trimmedCurves = new System.Collections.Generic.List<ITrimmedCurve>();
    /// <summary>
    /// Squared distance within which two points count as one vertex; edge additions and Add of
    /// another chain only ever raise it.
    /// </summary>
    protected double vertexTol = Accuracy.LengthAccuracySquared;
    /// <summary>
    /// Returns the live list rather than a snapshot, so callers can change the chain directly;
    /// Segments gives a read-only wrapper instead.
    /// </summary>
    public System.Collections.Generic.IList<ITrimmedCurve> GetTrimmedCurves()
    {
      return trimmedCurves;
    }

    public System.Collections.Generic.IList<ITrimmedCurve> TrimmedCurves
    {
      get
      {
        return trimmedCurves;
      }
    }

    public double VertexSquaredTolerance
    {
      get
      {
        return vertexTol;
      }
    }

    /// <summary>
    /// Keeps this chain's tolerance and appends each transformed piece straight to the list, so
    /// piece order and orientation carry over without being rematched.
    /// </summary>
    public CompositeCurve CreateTransformedCopy(Matrix transform)
    {
      CompositeCurve cc = new CompositeCurve(vertexTol);
      foreach (ITrimmedCurve tc in this.TrimmedCurves)
      {
        cc.TrimmedCurves.Add(TrimmedCurve.Create(tc, transform));
      }

      return cc;
    }

    /// <summary>
    /// Unlike CreateTransformedCopy, the new chain starts with the default tolerance and each
    /// scaled piece passes through Add, so pieces are rematched end to end and may be flipped or
    /// prepended by that matching.
    /// </summary>
    public CompositeCurve CreateScaledCopy(NonUniformScale scale)
    {
      CompositeCurve cc = new CompositeCurve();
      foreach (ITrimmedCurve tc in this.TrimmedCurves)
      {
        cc.Add(TrimmedCurve.Create(tc, scale));
      }

      return cc;
    }

    /// <summary>
    /// Lengthens the chain's open ends with straight runs until they reach the box. A line at an
    /// end is re-trimmed along its own direction to the box boundary; any other end piece gets a
    /// new line piece along its end tangent, inserted before or appended after it. Returns false on
    /// an empty chain, an empty box, or when a needed line misses the box, and in those cases the
    /// list is left as it was.
    /// </summary>
    public bool ExtendedCurveWithinBox(bool extendStart, bool extendEnd, Box box)
    {
      int count = trimmedCurves.Count;
      if (count == 0 || box.IsEmpty)
        return false;
      ITrimmedCurve firstCurve = trimmedCurves[0];
      ITrimmedCurve newStart = null;
      ITrimmedCurve lastCurve = trimmedCurves[count - 1];
      ITrimmedCurve newEnd = null;

      ILine firstLine = firstCurve.GetCurve<ILine>();
      if (extendStart)
      {
        if (firstLine != null)
        {
          double start, end;
          // Intersect yields the parameter range of the line inside the box; its lower end becomes
          // the new start of the first piece.
          if (!box.Intersect(firstLine, out start, out end))
          {
            return false;
          }
          // If a single line, don't cut off past the actual start (end in this case)
          end = (count == 1 & extendEnd) ? end : firstCurve.Interval.End;
          
          // Only a range of positive length produces a replacement; if the box entry is not before
          // the kept end, newStart stays null and the chain's start is left unchanged while the
          // method can still return true.
          if (Accuracy.LengthIsPositive(end - start))
            newStart = TrimmedCurve.Create((ICurve) new Line(firstLine), new Interval(start, end));
        }
        else
        {
          var firstEval = firstCurve.EvalProportion(0);
          // The tangent line is built through the start point, and the code takes parameter 0 as
          // that point, so the added piece runs from the box entry up to the chain's start.
          ILine unboundedFirst = new Line(firstEval.Point, firstEval.Tangent);
          double start, end;
          if (!box.Intersect(unboundedFirst, out start, out end))
            return false;
          // Don't cut off past the actual start, which is end in this case
          end = 0;
          if (Accuracy.LengthIsPositive(end - start))
            newStart = TrimmedCurve.Create((ICurve) unboundedFirst, new Interval(start, end));
        }
      }
      ILine lastLine = lastCurve.GetCurve<ILine>();
      if (extendEnd)
      {
        if (lastLine != null)
        {
          // This is the same curve as newStart, so no need to check again
          if (!(count == 1 && extendStart))
          {
            double start, end;
            if (!box.Intersect(lastLine, out start, out end))
              return false;
            // Don't go max end, only start to final end
            start = lastCurve.Interval.Start;
            if (Accuracy.LengthIsPositive(end - start))
              newEnd = TrimmedCurve.Create((ICurve) new Line(lastLine), new Interval(start, end));
          }
        }
        else
        {
          // Mirror of the start case: a tangent line through the end point, taken as parameter 0,
          // with the new piece running from there to the box exit.
          var lastEval = lastCurve.EvalProportion(1);
          ILine unboundedLast = new Line(lastEval.Point, lastEval.Tangent);
          double start, end;
          if (!box.Intersect(unboundedLast, out start, out end))
            return false;
          // Don't cut off past the actual end, which is the start here
          start = 0;
          if (Accuracy.LengthIsPositive(end - start))
            newEnd = TrimmedCurve.Create((ICurve) unboundedLast, new Interval(start, end));
        }
      }
      // All changes are applied here, after every intersection has succeeded, so a false return
      // never leaves a half-edited list. Line ends are replaced in place; other ends gain a new
      // piece, so the count can grow by up to two.
      if (newStart != null)
      {
        if (firstLine != null)
          trimmedCurves[0] = newStart;
        else
          trimmedCurves.Insert(0, newStart);
      }
      if (newEnd != null)
      {
        if (lastLine != null)
          trimmedCurves[trimmedCurves.Count - 1] = newEnd;
        else
          trimmedCurves.Add(newEnd);
      }
      
      return true;
    }

    /// <summary>
    /// Both sides are squared, so with vertexTol 1e-8 points up to 1e-4 apart count as equal.
    /// </summary>
    protected bool EqualPoints(Point3D p1, Point3D p2)
    {
      return (p1 - p2).MagnitudeSquared <= vertexTol;
    }

    /// <summary>
    /// Joins the pieces into one trimmed curve; null when they do not join into one chain and
    /// requireSingle is set.
    /// </summary>
    public static ITrimmedCurve CreateSingleTrimmedCurve(System.Collections.Generic.ICollection<ITrimmedCurve> trimmedCurves, bool requireSingle)
    {
      return BaseCompositeCurveHelper<CompositeCurve>.CreateSingleTrimmedCurve(trimmedCurves, requireSingle);
    }

    /// <summary>
    /// When the edge's reversed flag already equals the requested one, the edge's curve and
    /// interval are used as they are; otherwise the reversed trim is built, so asking for reverse
    /// on a reversed edge gives the curve in its own direction.
    /// </summary>
    public static ITrimmedCurve GetTrimCurveCopy(IEdge edge, bool reverse)
    {
      if (edge.IsReversed == reverse)
      {
        return new TrimmedCurve(edge.Curve, edge.Interval);
      }
      else
      {
        return TrimmedCurve.ReverseTrimmedCurve(edge);
      }
    }

    /// <summary>
    /// For each end of the stored piece, finds the squared distance to the nearer edge vertex and
    /// raises vertexTol to it when larger, so later joins accept the same gap between vertex and
    /// curve end. For example a piece start 0.001 from its nearest vertex lifts the tolerance to at
    /// least 1e-6. The result is always true.
    /// </summary>
    private bool UpdateVertexTolerance(IEdge edge, ITrimmedCurve trCurve)
    {
      double ds = (edge.StartVertexPoint - trCurve.StartPoint).MagnitudeSquared;
      double de = (edge.EndVertexPoint - trCurve.StartPoint).MagnitudeSquared;
      double fs = (edge.StartVertexPoint - trCurve.EndPoint).MagnitudeSquared;
      double fe = (edge.EndVertexPoint - trCurve.EndPoint).MagnitudeSquared;
      double d = Math.Min(ds, de);
      double f = Math.Min(fs, fe);
      if (vertexTol < d)
      {
        vertexTol = d;
      }

      if (vertexTol < f)
      {
        vertexTol = f;
      }

      return true;
    }

    /// <summary>
    /// Appends without checking the join; Add has already chosen the side and orientation through
    /// Addable before calling this or InsertEdge.
    /// </summary>
    protected bool AddEdge(IEdge edge, bool reverse)
    {
      ITrimmedCurve trCurve = GetTrimCurveCopy(edge, reverse);
      if (trCurve == null)
        return false;
      trimmedCurves.Add(trCurve);
      return UpdateVertexTolerance(edge, trCurve);
    }

    protected bool InsertEdge(IEdge edge, bool reverse)
    {
      ITrimmedCurve trCurve = GetTrimCurveCopy(edge, reverse);
      if (trCurve == null)
        return false;
      trimmedCurves.Insert(0, trCurve);
      return UpdateVertexTolerance(edge, trCurve);
    }

    /// <summary>
    /// On a closed chain, reorders pieces so the first one whose start lies within the tolerance
    /// distance of newStartPoint leads, keeping cyclic order and each piece's direction. Nothing
    /// changes for an open chain, when the chain already starts there, or when no piece starts
    /// there, since a point inside a piece does not split it.
    /// </summary>
    public void RotateToNewStart(Point3D newStartPoint)
    {
      if (!IsClosed)
      {
        return;
      }

      // vertexTol is squared while IsInVicinity takes a distance, hence the root.
      double vs = Math.Sqrt(vertexTol);
      if (StartPoint.IsInVicinity(newStartPoint, vs))
      {
        return;
      }

      System.Collections.Generic.ICollection<ITrimmedCurve> newTC = new System.Collections.Generic.List<ITrimmedCurve>();
      System.Collections.Generic.ICollection<ITrimmedCurve> oldTC = new System.Collections.Generic.List<ITrimmedCurve>();
      bool inserted = false;
      foreach (ITrimmedCurve tc in trimmedCurves)
      {
        // Once a matching start is seen the flag stays set, so that piece and all after it go to
        // the new list and the earlier ones are appended behind; pieces A B C D matched at C
        // become C D A B.
        if (newStartPoint.IsInVicinity(tc.StartPoint, vs))
        {
          inserted = true;
        }
        if (inserted)
        {
          newTC.Add(tc);
        }
        else
        {
          oldTC.Add(tc);
        }
      }
      if (!inserted)
      {
        return;
      }
      foreach (ITrimmedCurve tc in oldTC)
      {
        newTC.Add(tc);
      }
      trimmedCurves.Clear();
      trimmedCurves.AddRange(newTC);
    }

    /// <summary>
    /// Attaches a piece at whichever chain end it touches, reversing it when needed so the chain
    /// keeps one direction. wasInserted stays null when the piece is already present or is
    /// rejected, is false when it was appended or the chain was empty, and true when it was
    /// prepended. Returns false only when no end of the piece meets either chain end.
    /// </summary>
    public bool Add(ITrimmedCurve curve, out Boolean? wasInserted)
    {
      wasInserted = null;
      // Contains uses the list's equality test, and a piece already in the chain counts as added
      // with no change.
      if (trimmedCurves.Contains(curve))
      {
        return true;
      }
      IEdge edge = curve as IEdge;
      bool thisEnd;
      bool trCurveOrEdgeStart;
      if (!Addable(curve, out thisEnd, out trCurveOrEdgeStart))
      {
        return false;
      }
      wasInserted = !thisEnd;
      if (edge != null)
      {
        // For edges the orientation goes to GetTrimCurveCopy as a reverse flag relative to the
        // edge: appending with the edge's start vertex at the chain end needs no flip, so the flag
        // is negated; prepending with the start vertex at the chain start needs a flip, so the
        // flag is passed as is. The tolerance is widened afterwards.
        if (trimmedCurves.Count == 0)
        {
          AddEdge(edge, false);
        }
        else if (wasInserted.Value)
        {
          InsertEdge(edge, trCurveOrEdgeStart);
        }
        else
        {
          AddEdge(edge, !trCurveOrEdgeStart);
        }
      }
      else
      {
        // Plain pieces follow the same rule with ReverseTrimmedCurve: prepend reversed when the
        // piece's start touches the chain start, append as is when its start touches the chain
        // end. The first piece of an empty chain keeps its own direction.
        if (trimmedCurves.Count == 0)
        {
          trimmedCurves.Add(new TrimmedCurve(curve.Curve.Clone(), curve.Interval));
        }
        else if (wasInserted.Value)
        {
          if (trCurveOrEdgeStart)
          {
            trimmedCurves.Insert(0, TrimmedCurve.ReverseTrimmedCurve(curve));
          }
          else
          {
            trimmedCurves.Insert(0, new TrimmedCurve(curve.Curve.Clone(), curve.Interval));
          }
        }
        else
        {
          if (trCurveOrEdgeStart)
          {
            trimmedCurves.Add(new TrimmedCurve(curve.Curve.Clone(), curve.Interval));
          }
          else
          {
            trimmedCurves.Add(TrimmedCurve.ReverseTrimmedCurve(curve));
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Picks the pairing: thisEnd true means the chain's end point, false its start;
    /// curveOrEdgeStart true means the piece's start (or the edge's start vertex), false its end.
    /// Pieces with empty intervals are refused. Both outs default to true, which is what an empty
    /// chain reports.
    /// </summary>
    protected bool Addable(ITrimmedCurve curve, out bool thisEnd, out bool curveOrEdgeStart)
    {
      thisEnd = true;
      curveOrEdgeStart = true;
      if (curve.Interval.IsEmpty)
      {
        return false;
      }
      // 4 * vertexTol is the square of twice the tolerance distance; with the piece's ends that
      // far apart, one chain end can generally meet only one of them, so four pairings are tried
      // in order and the first match wins: chain end with piece start, chain end with piece end,
      // chain start with piece start, chain start with piece end.
      if ((curve.StartPoint - curve.EndPoint).MagnitudeSquared >= (4 * vertexTol))
      {
        if (Addable(curve, true, true))
        {
          thisEnd = true;
          curveOrEdgeStart = true;
        }
        else if (Addable(curve, true, false))
        {
          thisEnd = true;
          curveOrEdgeStart = false;
        }
        else if (Addable(curve, false, true))
        {
          thisEnd = false;
          curveOrEdgeStart = true;
        }
        else if (Addable(curve, false, false))
        {
          thisEnd = false;
          curveOrEdgeStart = false;
        }
        else
        {
          return false;
        }
      }
      else
      {
        // A nearly closed piece can match one chain end with both its ends, so the overload that
        // chooses the nearer end is used, trying the chain end before the chain start.
        if (Addable(curve, true, out curveOrEdgeStart))
        {
          thisEnd = true;
        }
        else if (Addable(curve, false, out curveOrEdgeStart))
        {
          thisEnd = false;
        }
        else
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Compares the chosen chain end with the chosen piece end; for an edge the vertex points are
    /// used rather than the curve's own end points. An empty chain accepts any piece.
    /// </summary>
    protected virtual bool Addable(ITrimmedCurve curve, bool thisEnd, bool curveOrEdgeStart)
    {
      IEdge edge = curve as IEdge;
      if (trimmedCurves.Count == 0)
      {
        return true;
      }
      Point3D ptHere = thisEnd ? EndPoint : StartPoint;
      Point3D ptThere;
      if (edge != null)
      {
        ptThere = curveOrEdgeStart ? edge.StartVertexPoint : edge.EndVertexPoint;
      }
      else
      {
        ptThere = curveOrEdgeStart ? curve.StartPoint : curve.EndPoint;
      }
      return EqualPoints(ptHere, ptThere);
    }

    /// <summary>
    /// When either end of the piece is within tolerance of the chosen chain end, curveOrEdgeStart
    /// says which end is strictly nearer; a tie picks the piece's end. For example squared
    /// distances 1e-10 to the start and 4e-10 to the end choose the start.
    /// </summary>
    protected virtual bool Addable(ITrimmedCurve curve, bool thisEnd, out bool curveOrEdgeStart)
    {
      IEdge edge = curve as IEdge;
      curveOrEdgeStart = true;
      if (trimmedCurves.Count == 0)
      {
        return true;
      }
      Point3D ptHere = thisEnd ? EndPoint : StartPoint;
      if (edge != null)
      {
        if (EqualPoints(ptHere, edge.StartVertexPoint) || EqualPoints(ptHere, edge.EndVertexPoint))
        {
          double ds = (ptHere - edge.StartVertexPoint).MagnitudeSquared;
          double de = (ptHere - edge.EndVertexPoint).MagnitudeSquared;
          curveOrEdgeStart = ds < de;
        }
        else
        {
          return false;
        }
      }
      else
      {
        if (EqualPoints(ptHere, curve.StartPoint) || EqualPoints(ptHere, curve.EndPoint))
        {
          double ds = (ptHere - curve.StartPoint).MagnitudeSquared;
          double de = (ptHere - curve.EndPoint).MagnitudeSquared;
          curveOrEdgeStart = ds < de;
        }
        else
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Same as the other overload with the side report discarded.
    /// </summary>
    public bool Add(ITrimmedCurve trCurve)
    {
      Boolean? b = null;
      return Add(trCurve, out b);
    }

    /// <summary>
    /// Joins another chain onto this one. The working squared tolerance is the largest of both
    /// chains' tolerances and mergeTol, which is therefore compared as a squared value. If neither
    /// end of the other chain is within it of either end of this one, nothing changes and false is
    /// returned.
    /// </summary>
    public bool Add(CompositeCurve curveToAdd, double mergeTol)
    {
      // Adding a chain to itself is reported as done; otherwise the loops below would iterate this
      // list while Add changes it, which List<T> rejects with an exception.
      if (ReferenceEquals(this, curveToAdd))
      {
        return true;
      }

      double vs = vertexTol > curveToAdd.vertexTol ? vertexTol : curveToAdd.vertexTol;
      vs = vs > mergeTol ? vs : mergeTol;

      if (trimmedCurves.Count == 0)
      {
        // An empty chain takes the other chain's pieces directly, without Add's matching or
        // flipping.
        foreach (ITrimmedCurve ttc in curveToAdd.GetTrimmedCurves())
        {
          trimmedCurves.Add(ttc);
        }
        vertexTol = vs;
        return true;
      }

      // When the other chain's start touches, its pieces are fed in order, so each next piece
      // starts where the previous one just extended this chain, whether Add appends it or reverses
      // and prepends it.
      if ((curveToAdd.StartPoint - StartPoint).MagnitudeSquared < vs
        || (curveToAdd.StartPoint - EndPoint).MagnitudeSquared < vs)
      {
        vertexTol = vs;
        foreach (ITrimmedCurve ttc in curveToAdd.GetTrimmedCurves())
        {
          Add(ttc);
        }
        return true;
      }
      // When only the other chain's end touches, the pieces are fed from last to first so the
      // first piece fed is the one touching this chain.
      if ((curveToAdd.EndPoint - StartPoint).MagnitudeSquared < vs
        || (curveToAdd.EndPoint - EndPoint).MagnitudeSquared < vs)
      {
        vertexTol = vs;
        foreach (ITrimmedCurve ttc in Walk.InReverse(curveToAdd.GetTrimmedCurves()))
        {
          Add(ttc);
        }
        return true;
      }
      return false;
    }

    /// <summary>
    /// Only an empty chain gives false; the tolerance is not reduced when pieces are removed.
    /// </summary>
    public bool RemoveStartSegment()
    {
      if (trimmedCurves.Count == 0)
      {
        return false;
      }

      trimmedCurves.RemoveAt(0);
      return true;
    }

    public bool RemoveEndSegment()
    {
      int count = trimmedCurves.Count;
      if (count == 0)
      {
        return false;
      }

      trimmedCurves.RemoveAt(count - 1);
      return true;
    }

    /// <summary>
    /// The parameter is arc length from the chain start, resolved by Evaluate; Tangent uses the
    /// same lookup.
    /// </summary>
    public Point3D Point(double param)
    {
      return Evaluate(param).Point;
    }

    public Direction Tangent(double param)
    {
      return Evaluate(param).Tangent;
    }

    /// <summary>
    /// An empty chain reports the origin, and EndPoint does the same, so these values alone cannot
    /// tell an empty chain from one at the origin.
    /// </summary>
    public Point3D StartPoint
    {
      get
      {
        if (trimmedCurves.Count > 0)
        {
          return trimmedCurves[0].StartPoint;
        }
        else
        {
          return Point3D.Origin;
        }
      }
    }

    public Point3D EndPoint
    {
      get
      {
        int count = trimmedCurves.Count;
        if (count > 0)
        {
          return trimmedCurves[count - 1].EndPoint;
        }
        else
        {
          return Point3D.Origin;
        }
      }
    }

    /// <summary>
    /// Tangents come from proportion 0 of the first piece and 1 of the last; an empty chain gives
    /// Direction.Zero.
    /// </summary>
    public Direction StartTangent
    {
      get
      {
        if (trimmedCurves.Count > 0)
        {
          return trimmedCurves[0].EvalProportion(0).Tangent;
        }
        else
        {
          return Direction.Zero;
        }
      }
    }

    public Direction EndTangent
    {
      get
      {
        int count = trimmedCurves.Count;
        if (count > 0)
        {
          return trimmedCurves[count - 1].EvalProportion(1).Tangent;
        }
        else
        {
          return Direction.Zero;
        }
      }
    }

    /// <summary>
    /// StartCurve and EndCurve give null rather than throwing on an empty chain.
    /// </summary>
    public ITrimmedCurve StartCurve
    {
      get
      {
        if (trimmedCurves.Count > 0)
        {
          return trimmedCurves[0];
        }
        return null;
      }
    }

    public ITrimmedCurve EndCurve
    {
      get
      {
        int count = trimmedCurves.Count;
        if (count > 0)
        {
          return trimmedCurves[count - 1];
        }
        return null;
      }
    }

    /// <summary>
    /// Summed afresh on every call; Evaluate, TrimmedCopy, GetParameter and IsThisInterval all rely
    /// on piece lengths, so each lookup costs time in proportion to the piece count.
    /// </summary>
    public double Length()
    {
      double len = 0;
      foreach (ITrimmedCurve tc in trimmedCurves)
      {
        len += tc.Length;
      }

      return len;
    }

    /// <summary>
    /// Closed means start and end within tolerance, so a single full loop such as a circle counts,
    /// and an empty chain is never closed.
    /// </summary>
    public bool IsClosed
    {
      get
      {
        return ((trimmedCurves.Count > 0) && EqualPoints(StartPoint, EndPoint));
      }
    }

    /// <summary>
    /// Reverses piece order and each piece, so the old end becomes the start. The field is given a
    /// new list, so lists obtained earlier through TrimmedCurves or Segments keep the old order and
    /// no longer reflect the chain.
    /// </summary>
    public void Reverse()
    {
      if (trimmedCurves.Count > 0)
      {
        System.Collections.Generic.List<ITrimmedCurve> newCurves = new System.Collections.Generic.List<ITrimmedCurve>();
        foreach (ITrimmedCurve tc in Walk.InReverse(trimmedCurves))
        {
          newCurves.Add(TrimmedCurve.ReverseTrimmedCurve(tc));
        }
        trimmedCurves = newCurves;
      }
    }

    /// <summary>
    /// Copies the chain from its start up to the given arc length. Pieces are taken whole while the
    /// running length stays below the target; a piece ending within LengthAccuracy of it is taken
    /// whole and ends the copy; the first piece passing it is cut. With pieces 3 and 5 long and
    /// length 4, the first piece is kept and the second cut at portion (4 - 3) / 5 = 0.2. A length
    /// past the total copies every piece.
    /// </summary>
    public CompositeCurve TrimmedCopy(double length)
    {
      CompositeCurve pc = new CompositeCurve();
      double comp = 0;

      foreach (ITrimmedCurve p in trimmedCurves)
      {
        double piece_len = p.Length;
        comp += piece_len;
        double subl = comp - length;
        if ((subl > -Accuracy.LengthAccuracy) && (subl < Accuracy.LengthAccuracy))
        {
          pc.Add(p);
          break;
        }
        else if (subl > 0)
        {
          // The portion is the remaining length over this piece's length, and the cut uses that
          // portion of the piece's parameter interval.
          double portion = (length - (comp - piece_len)) / piece_len;
          pc.Add(new TrimmedCurve(p.Curve, new Interval(p.Interval.Start, p.Interval[portion])));
          break;
        }
        else
        {
          pc.Add(p);
        }
      }
      return pc;
    }

    /// <summary>
    /// One piece is returned as it is. Several pieces merge only when each piece's underlying curve
    /// coincides with the first piece's, each compared with the first rather than its neighbour;
    /// the result runs on the first curve from the first piece's start to the parameter of the last
    /// piece's end projected onto it. An empty chain gives false.
    /// </summary>
    public bool TryCreateSingleTrimmedCurve(out ITrimmedCurve singleTrimmedCurve)
    {
      singleTrimmedCurve = null;
      int count = trimmedCurves.Count;
      if (count == 0)
      {
        return false;
      }
      if (count == 1)
      {
        singleTrimmedCurve = trimmedCurves[0];
        return true;
      }
      ITrimmedCurve firstCurve = trimmedCurves[0];
      ITrimmedCurve lastCurve = firstCurve;
      for (int i = 1; i < count; ++i)
      {
        lastCurve = trimmedCurves[i];
        if (!GeometryComparisonHelper.CoincidentForms(firstCurve, lastCurve.Curve))
        {
          return false;
        }
      }
      double start = firstCurve.Interval.Start;
      double end = ((IHasCurve) firstCurve.Curve).ProjectPoint(lastCurve.EndPoint).Param;
      singleTrimmedCurve = new TrimmedCurve(firstCurve.Curve, new Interval(start, end));
      return true;
    }

    /// <summary>
    /// Gives null when the pieces do not merge into one trimmed curve, else that curve in the
    /// requested type.
    /// </summary>
    TCurve GetCurve<TCurve>() where TCurve : class, ICurve
    {
      ITrimmedCurve singleTrimmedCurve;
      if (!TryCreateSingleTrimmedCurve(out singleTrimmedCurve))
      {
        return default (TCurve);
      }
      return singleTrimmedCurve.GetCurve<TCurve>();
    }

    /// <summary>
    /// The nearest piece by projected distance; a later piece replaces the current choice only when
    /// it is closer by more than LengthAccuracy, so near ties go to the earlier piece. An empty
    /// chain gives false and null.
    /// </summary>
    public bool SelectTrimmedCurveByPoint(Point3D point, out ITrimmedCurve closestTrimmedCurve)
    {
      ICurveEvaluation eval = null;
      closestTrimmedCurve = null;
      double minimumDistanceToCurve = Double.MaxValue;
      foreach (ITrimmedCurve p in TrimmedCurves)
      {
        eval = p.ProjectPoint(point);
        double distance = (point - eval.Point).Magnitude;
        if (distance < minimumDistanceToCurve - Accuracy.LengthAccuracy)
        {
          minimumDistanceToCurve = distance;
          closestTrimmedCurve = p;
        }
      }
      return closestTrimmedCurve != null;
    }

    /// <summary>
    /// Union of the pieces' boxes under the transform; an empty chain gives Box.Empty.
    /// </summary>
    public Box GetBoundingBox(Matrix trans)
    {
      Box box = Box.Empty;
      foreach (ITrimmedCurve tc in trimmedCurves)
      {
        box += tc.GetBoundingBox(trans);
      }
      return box;
    }

    /// <summary>
    /// Finds the nearest piece as SelectTrimmedCurveByPoint does and turns its projection into an
    /// arc-length parameter: the lengths of earlier pieces plus this piece's length times the
    /// projected parameter's proportion in its interval. With pieces 2 and 3 long and a projection
    /// halfway through the second, the result is 2 + 1.5 = 3.5, with index 1.
    /// </summary>
    public CompositeCurveEvaluation ProjectPoint(Point3D point)
    {
      CompositeCurveEvaluation returnedEval = null;
      ICurveEvaluation eval;
      double minimumDistanceToCurve = Double.MaxValue;
      double curveLength = 0;
      double compositeParam;
      int index = 0;

      foreach (ITrimmedCurve p in TrimmedCurves)
      {
        curveLength += p.Length;
        eval = p.ProjectPoint(point);
        double distance = (point - eval.Point).Magnitude;
        if (distance < minimumDistanceToCurve - Accuracy.LengthAccuracy)
        {
          minimumDistanceToCurve = distance;
          compositeParam = (curveLength - p.Length) + p.Length * p.Interval.GetProportion(eval.Param);
          returnedEval = new CompositeCurveEvaluation(eval, compositeParam, index);
        }
        ++index;
      }
      // Catch point-curve evaluations; just set them to 0 param and return a point curve eval
      // We do not want params outside [0,0]
      if (TrimmedCurves.Count == 1)
      {
        // The points are compared with == rather than with a tolerance, so a projection landing a
        // little away from the start keeps its own parameter.
        ICurveEvaluation startEval = TrimmedCurves[0].EvalProportion(0);
        if (returnedEval.Point == startEval.Point)
          return new CompositeCurveEvaluation(startEval, 0, 0);
      }
      return returnedEval;
    }

    /// <summary>
    /// Accuracy here is a plain distance, not squared like vertexTol; the first piece within it
    /// ends the search.
    /// </summary>
    public bool ContainsPoint(Point3D point, double accuracy)
    {
      foreach (ITrimmedCurve p in TrimmedCurves)
      {
        if (Point3D.GetDistanceOfTwoPoints(p.ProjectPoint(point).Point, point) <= accuracy)
          return true;
      }
      return false;
    }

    /// <summary>
    /// The drag handles' form: the transform follows the curve's turn, as the drag and pattern callers ask.
    /// </summary>
    public static Matrix GetTransformAlongCurve(ITrimmedCurve curve, Point3D startLocation, Point3D endLocation)
    {
      return GetTransformAlongCurve(curve, startLocation, endLocation, true);
    }

    /// <summary>
    /// Projects both locations onto the curve first; with rotate false the result is a pure
    /// translation from the projected start to the projected end.
    /// </summary>
    public static Matrix GetTransformAlongCurve(ITrimmedCurve curve, Point3D startLocation, Point3D endLocation, bool rotate)
    {
      ICurveEvaluation startEval = curve.ProjectPoint(startLocation);
      ICurveEvaluation endEval = curve.ProjectPoint(endLocation);
      return GetTransformAlongCurve(curve, startEval, endEval, rotate);
    }

    public static Matrix GetTransformAlongCurve(ITrimmedCurve curve, ICurveEvaluation start, ICurveEvaluation end, bool rotate)
    {
      Matrix rot = Matrix.Identity;
      if (rotate)
      {
        rot = ConcatTransformsAlongCurve.GetRotationAlongCurve(curve, start, end);
      }
      // Read right to left: move the start point to the origin, apply the rotation, move back,
      // then translate by end minus start, so the rotation turns about the start point and the
      // start point lands on the end point.
      return Matrix.CreateTranslation(end.Point - start.Point)
        * Matrix.CreateTranslation(start.Point - Point3D.Origin)
        * rot
        * Matrix.CreateTranslation(Point3D.Origin - start.Point);
    }

    /// <summary>
    /// Copies the part between two arc-length values given in either order. low belongs to the
    /// piece where it falls in [comp, comp + length) after adding LengthAccuracy, so a low value at
    /// a joint goes to the later piece; high belongs where it falls in (comp, comp + length], so a
    /// high value at a joint goes to the earlier piece. With pieces 3 and 5 and values 2 and 4, the
    /// first piece is cut from portion 2/3 and the second up to portion 1/5.
    /// </summary>
    public CompositeCurve TrimmedCopy(double l1, double l2)
    {
      double low = l1 < l2 ? l1 : l2;
      double high = l1 < l2 ? l2 : l1;

      double comp = 0;
      ITrimmedCurve firstCurve = null;
      double firstParam = 0;
      ITrimmedCurve lastCurve = null;
      double lastParam = 0;
      foreach (ITrimmedCurve p in trimmedCurves)
      {
        double pieceLen = p.Length;
        if (low + Accuracy.LengthAccuracy >= comp
            && low + Accuracy.LengthAccuracy < comp + pieceLen)
        {
          double portion = (low - comp) / pieceLen;
          // EvalProportion turns the length portion into the piece's own parameter.
          firstParam = p.EvalProportion(portion).Param;
          firstCurve = p;
        }
        if (high > comp + Accuracy.LengthAccuracy
            && high <= comp + pieceLen + Accuracy.DoubleAccuracy)
        {
          double portion = (high - comp) / pieceLen;
          lastParam = p.EvalProportion(portion).Param;
          lastCurve = p;
        }
        comp += pieceLen;
      }
      CompositeCurve pc = null;
      // Both values on one piece give a single trimmed piece with its parameters in increasing
      // order; equal parameters give null rather than an empty chain.
      if (firstCurve == lastCurve)
      {
        if (firstParam == lastParam)
        {
          return null;
        }
        pc = new CompositeCurve();
        if (firstParam < lastParam)
        {
          pc.Add(new TrimmedCurve(firstCurve.Curve, new Interval(firstParam, lastParam)));
        }
        else
        {
          pc.Add(new TrimmedCurve(firstCurve.Curve, new Interval(lastParam, firstParam)));
        }
      }
      else
      {
        foreach (ITrimmedCurve p2 in trimmedCurves)
        {
          // pc stays null until the first piece is reached, so pieces before it are skipped, and
          // the break at the last piece skips those after it.
          if (p2 == firstCurve)
          {
            pc = new CompositeCurve();
            pc.Add(new TrimmedCurve(firstCurve.Curve, new Interval(firstParam, firstCurve.Interval.High)));
          }
          else if (pc != null)
          {
            if (p2 == lastCurve)
            {
              pc.Add(new TrimmedCurve(lastCurve.Curve, new Interval(lastCurve.Interval.Low, lastParam)));
              break;
            }
            pc.Add(p2);
          }
        }
      }
      return pc;
    }

    /// <summary>
    /// True when the interval is [0, Length] within length accuracy, letting callers use the whole
    /// chain instead of building a trimmed copy.
    /// </summary>
    private bool IsThisInterval(Interval interval)
    {
      return (Accuracy.LengthIsZero(interval.Start) &&
        Accuracy.LengthIsZero(interval.End - this.Length()));
    }

    /// <summary>
    /// Checks only that the end tangent of each piece is parallel to the start tangent of the next;
    /// a single piece and an empty chain both pass.
    /// </summary>
    public bool CheckTrimmedCurvesG1Continuity()
    {
      if (this.trimmedCurves.Count == 1)
        return true;
      System.Collections.Generic.List<ITrimmedCurve> curves = new System.Collections.Generic.List<ITrimmedCurve>(this.trimmedCurves);
      for (int i = 0; i < curves.Count - 1; i++)
      {
        ITrimmedCurve tc1 = curves[i];
        ITrimmedCurve tc2 = curves[i + 1];

        // Tests G1 continuity
        ICurveEvaluation end = tc1.EvalProportion(1);
        ICurveEvaluation start = tc2.EvalProportion(0);
        if (!end.Tangent.IsParallelTo(start.Tangent))
          return false;
      }
      return true;
    }

    /// <summary>
    /// First merges the pieces left to right with TrimHelper.CombineCurves; one failed merge
    /// abandons that route. Otherwise it samples every piece as a polyline, thins the points and
    /// asks the modeler for a spline fitted within tol. The chain must hold at least one piece,
    /// since curves[0] is read before any count check.
    /// </summary>
    public bool TryComputeConcatenatedSmoothCurve(double tol, out ITrimmedCurve newCurve)
    {
      System.Collections.Generic.IList<ITrimmedCurve> curves = this.TrimmedCurves;
      newCurve = TrimmedCurve.Copy(curves[0]);
      if (curves.Count == 1)
        return true;
      for (int i = 1; i < curves.Count; ++i)
      {
        ITrimmedCurve combo;
        if (!TrimHelper.CombineCurves(newCurve, curves[i], out combo))
        {
          newCurve = null;
          break;
        }
        newCurve = combo;
      }
      if (newCurve != null)
      {
        return true;
      }

      double totalLen = 0;
      System.Collections.Generic.IList<Point3D> rawPoints = new System.Collections.Generic.List<Point3D>();
      foreach (ITrimmedCurve tc in curves)
      {
        foreach (Point3D pt in tc.GetPolyline(PolylineAccuracy.delta))
        {
          rawPoints.Add(pt);
        }
        // Each piece's last polyline point is dropped because the next piece starts there; the
        // chain's end point is added once after the loop.
        rawPoints.RemoveAt(rawPoints.Count - 1);
        totalLen += tc.Length;
      }
      rawPoints.Add(EndPoint);

      System.Collections.Generic.IList<Point3D> curvePoints = new System.Collections.Generic.List<Point3D>();
      Point3D lastPoint = rawPoints.GetHead();

      curvePoints.Add(lastPoint);

      // A point is kept only when it is at least this far from the last kept point: the larger of
      // LengthAccuracy and a thousandth of the total length, so a chain 50 long keeps points at
      // least 0.05 apart.
      double remove = Math.Max(Accuracy.LengthAccuracy, totalLen / 1000);
      foreach (Point3D pt in rawPoints)
      {
        double distance = (pt - lastPoint).Magnitude;
        if (distance >= remove)
        {
          curvePoints.Add(pt);
          lastPoint = pt;
        }
      }

      // Thinning can drop the true end or keep a point just short of it; the last kept point is
      // swapped for EndPoint so the fit ends exactly there.
      if (curvePoints.GetTail() != EndPoint)
      {
        curvePoints.RemoveAt(curvePoints.Count - 1);
        curvePoints.Add(EndPoint);
      }

      // With only start and end left there is nothing to fit, so a straight segment between them
      // is returned.
      if (curvePoints.Count == 2)
      {
        newCurve = new LineSegment(StartPoint, EndPoint);
        return true;
      }

      // Try to maintain start and end tangency
      Vector startTangent = Vector.Zero;
      Vector endTangent = Vector.Zero;
      ITrimmedCurve sourceStartCurve = curves[0];
      Direction sourceStartTangent = -TrimmedCurve.StartTangentOut(sourceStartCurve);
      ITrimmedCurve sourceEndCurve = curves[curves.Count - 1];
      Direction sourceEndTangent = TrimmedCurve.EndTangentOut(sourceEndCurve);

      // A closed chain keeps both tangents zero and passes the closed flag to the fitter; an open
      // chain uses the unit tangents of its first and last pieces where they are not zero.
      bool closed = IsClosed;
      if (!closed)
      {
        if (!sourceStartTangent.IsZero)
          startTangent = sourceStartTangent.UnitVector;
        if (!sourceEndTangent.IsZero)
          endTangent = sourceEndTangent.UnitVector;
      }
      double error;

      // The fitting error is not used; a null spline from the modeler gives false.
      newCurve = ((ISketchModeler) DefaultModeler.Modeler).CreateSplineByFittingPts(curvePoints, startTangent, endTangent, tol, closed, out error);
      return newCurve != null;
    }

    ICurveEvaluation IHasCurve.ProjectPoint(Point3D point)
    {
      return this.ProjectPoint(point);
    }

    /// <summary>
    /// ICurve, IGeometry and ICloneable clones all go through the copy constructor, so the chain
    /// keeps its tolerance and gets its own list.
    /// </summary>
    ICurve ICurve.Clone()
    {
      return new CompositeCurve(this);
    }

    ICurve ICurve.CreateTransformedCopy(Matrix trans)
    {
      return CreateTransformedCopy(trans);
    }

    ICurve ICurve.Mirror(IPlane plane)
    {
      throw new System.Exception("Please implement as needed");
    }

    ICurve ICurve.CreateScaledCopy(NonUniformScale scale)
    {
      return CreateScaledCopy(scale);
    }

    /// <summary>
    /// The parameter is arc length from the chain start. A value within LengthAccuracy of a joint
    /// evaluates the end of the earlier piece; otherwise the piece containing it is evaluated at
    /// the matching portion. With pieces 2 and 3 long, 3.5 gives portion (3.5 - 2) / 3 = 0.5 of the
    /// second piece. The returned Param is always the input value.
    /// </summary>
    public ICurveEvaluation Evaluate(double param)
    {
      double comp = 0;
      for (int i = 0; i < trimmedCurves.Count; i++)
      {
        ITrimmedCurve p = trimmedCurves[i];
        double piece_len = p.Length;
        comp += piece_len;
        double subl = comp - param;
        if (subl > -Accuracy.LengthAccuracy && subl < Accuracy.LengthAccuracy)
        {
          return new CompositeCurveEvaluation(p.EvalProportion(1), param, i);
        }
        if (subl > 0)
        {
          double portion = (param - (comp - piece_len)) / piece_len;
          return new CompositeCurveEvaluation(p.EvalProportion(portion), param, i);
        }
      }
      // A value beyond the total length evaluates the end of the last piece while still reporting
      // the requested parameter.
      return new CompositeCurveEvaluation(trimmedCurves[trimmedCurves.Count - 1].EvalProportion(1),
        param, trimmedCurves.Count - 1);
    }

    /// <summary>
    /// The interval is in arc-length parameters; equal ends give 0 and the full range uses Length
    /// directly, otherwise the trimmed copy is measured, which accepts the ends in either order.
    /// </summary>
    double ICurve.GetLength(Interval interval)
    {
      if (Accuracy.EqualDoubles(interval.Start, interval.End))
      {
        return 0;
      }
      if (IsThisInterval(interval))
      {
        return this.Length();
      }
      return this.TrimmedCopy(interval.Start, interval.End).Length();
    }

    /// <summary>
    /// Finds the arc-length parameter reached by moving a signed length from startParam; a negative
    /// length moves toward the chain start. A startParam before 0 or past the total is first
    /// clamped and the overshoot folded into the length: a start of -1 with length 3 becomes start
    /// 0 with length 2.
    /// </summary>
    public bool TryGetLengthParam(double startParam, double length, out double endParam)
    {
      if (startParam < Accuracy.DoubleAccuracy)
      {
        length += startParam;
        startParam = 0;
        if (length < Accuracy.DoubleAccuracy)
        {
          endParam = length;
          return true;
        }
      }
      double maxParam = this.Length();
      if (startParam > maxParam - Accuracy.DoubleAccuracy)
      {
        length -= maxParam - startParam;
        startParam = maxParam;
        if (length > maxParam - Accuracy.DoubleAccuracy)
        {
          endParam = startParam + length;
          return true;
        }
      }
      int curveIndex = -1;
      double curveParameter = 0;
      if (Math.Abs(length) < Accuracy.DoubleAccuracy)
      {
        endParam = startParam;
        return true;
      }
      // Walks the pieces of the copy from startParam to the end, subtracting whole piece lengths
      // until one holds the remaining length, then asks that piece's curve for the parameter at
      // that distance from its start.
      if (length > 0)
      {
        CompositeCurve shortenedCurve = this.TrimmedCopy(startParam, maxParam);
        // The copy leaves out pieces wholly before startParam, so its piece i is piece baseIndex +
        // i of this chain.
        int baseIndex = this.trimmedCurves.Count - shortenedCurve.trimmedCurves.Count;
        for (int i = 0; i < shortenedCurve.trimmedCurves.Count; ++i)
        {
          ITrimmedCurve curve = shortenedCurve.trimmedCurves[i];
          if (length > (curve.Length + Accuracy.DoubleAccuracy))
          {
            length -= curve.Length;
            continue;
          }
          curve.Curve.TryGetLengthParam(curve.Interval.Start, length, out curveParameter);
          curveIndex = baseIndex + i;
          break;
        }
      }
      else
      {
        // The copy from 0 to startParam keeps the leading pieces in place, so its indexes match
        // this chain; the walk runs backwards and each piece's parameter is measured from its
        // interval end.
        CompositeCurve shortenedCurve = this.TrimmedCopy(0, startParam);
        for (int i = shortenedCurve.trimmedCurves.Count - 1; i >= 0; --i)
        {
          ITrimmedCurve curve = shortenedCurve.trimmedCurves[i];
          if (length < -curve.Length - Accuracy.DoubleAccuracy)
          {
            length += curve.Length;
            continue;
          }
          curve.Curve.TryGetLengthParam(curve.Interval.End, length, out curveParameter);
          curveIndex = i;
          break;
        }
      }
      if (curveIndex == -1)
      {
        endParam = length - startParam;
        return true;
      }
      // GetParameter turns the piece index and piece parameter back into a chain arc-length
      // parameter.
      endParam = GetParameter(curveIndex, curveParameter);
      return true;
    }

    /// <summary>
    /// Sums the lengths of earlier pieces and adds this piece's length scaled by how far the
    /// parameter lies through its interval, after clamping it to no less than the interval start.
    /// For pieces 2 and 3 long with the second on [0, 6], parameter 3 gives 2 + 0.5 * 3 = 3.5.
    /// </summary>
    private double GetParameter(int curveIndex, double curveParameter)
    {
      double baseParameter = 0.0;
      for (int i = 0; i < curveIndex; ++i)
        baseParameter += trimmedCurves[i].Length;
      ITrimmedCurve curve = trimmedCurves[curveIndex];

      curveParameter = ((IHasCurve) curve).Parameterization.ClampMin(curveParameter, curve.Interval.Start);
      double result = baseParameter + ((curveParameter - curve.Interval.Start) / curve.Interval.Span) * curve.Length;
      return result;
    }

    /// <summary>
    /// The full range uses the whole chain; any other interval bounds only the trimmed copy between
    /// its arc-length ends.
    /// </summary>
    Box ICurve.GetBoundingBox(Interval interval)
    {
      if (this.IsThisInterval(interval))
      {
        return this.GetBoundingBox(Matrix.Identity);
      }
      return this.TrimmedCopy(interval.Start, interval.End).GetBoundingBox(Matrix.Identity);
    }

    Box ICurve.GetBoundingBox(Interval interval, Matrix transform)
    {
      if (this.IsThisInterval(interval))
      {
        return GetBoundingBox(transform);
      }
      return this.TrimmedCopy(interval.Start, interval.End).GetBoundingBox(transform);
    }

    /// <summary>
    /// Concatenates the piece polylines, skipping the first point of each later piece since it
    /// repeats where the previous piece ended.
    /// </summary>
    Point3D[] ICurve.GetPolyline(Interval interval, PolylineAccuracy accuracy)
    {
      CompositeCurve cc = this;
      if (!IsThisInterval(interval))
      {
        cc = TrimmedCopy(interval.Start, interval.End);
      }

      System.Collections.Generic.List<Point3D> pts = new System.Collections.Generic.List<Point3D>();
      for (int i = 0; i < cc.trimmedCurves.Count; i++)
      {
        Point3D[] ptList = cc.trimmedCurves[i].GetPolyline(accuracy);
        if (i == 0)
        {
          pts.AddRange(ptList);
        }
        else
        {
          for (int j = 1; j < ptList.Length; j++)
          {
            pts.Add(ptList[j]);
          }
        }
      }
      return pts.ToArray();
    }

    System.Collections.Generic.IEnumerable<Point3D> ICurve.WalkPolyline(Interval interval, PolylineAccuracy accuracy)
    {
      throw new System.Exception("Please implement as needed");
    }

    /// <summary>
    /// Natural parameterization on [0, Length]; periodic is decided with == on the end points
    /// rather than the vertex tolerance used by IsClosed.
    /// </summary>
    IParameterization IHasCurve.Parameterization
    {
      get
      {
        bool isPeriodic = this.StartPoint == this.EndPoint;
        return new Parameterization(isPeriodic ? ParamForm.Periodic : ParamForm.Uniform, ParamType.Natural, new Bounds<double?>(0, this.Length()));
      }
    }

    public bool TryFindMaximumCurvature(out double param)
    {
      throw new System.NotSupportedException();
    }

    /// <summary>
    /// Returns a reversed copy and leaves this chain alone, unlike the Reverse method, which
    /// changes it in place.
    /// </summary>
    ICurve ICurve.Reverse
    {
      get
      {
        CompositeCurve copy = new CompositeCurve(this);
        copy.Reverse();
        return copy;
      }
    }

    bool ICurve.TryIntersectLine(Interval interval, ILine line, double hitDistance, out Point3D hitPoint)
    {
      throw new System.Exception("Please implement as needed");
    }

    bool ICurve.TryProjectTrimmedCurve(Interval interval, IPlane plane, out ITrimmedCurve curve)
    {
      throw new System.Exception("Please implement as needed");
    }

    public bool TryFindMaximumCurvature(Interval interval, out double param)
    {
      throw new System.NotSupportedException();
    }

    IGeometry IGeometry.Clone()
    {
      return new CompositeCurve(this);
    }

    /// <summary>
    /// Comparison is by identity only: the same object gives Instance and everything else None,
    /// even a chain of the same shape; GeometryEquals compares shape.
    /// </summary>
    GeometryComparison IGeometry.CompareTo(IGeometry otherGeom)
    {
      return ReferenceEquals(otherGeom, this) ? GeometryComparison.Instance : GeometryComparison.None;
    }
	
	/// <summary>
	/// Same identity-only test for the IHasGeometry form.
	/// </summary>
	public GeometryComparison CompareGeometry(IHasGeometry otherGeom)
    {
      return ReferenceEquals(otherGeom, this) ? GeometryComparison.Instance : GeometryComparison.None;
    }

    IGeometry IGeometry.CreateTransformedCopy(Matrix trans)
    {
      return CreateTransformedCopy(trans);
    }

    IGeometry IGeometry.Mirror(IPlane plane)
    {
      throw new System.Exception("Please implement as needed");
    }

    /// <summary>
    /// Only the point of the nearest-piece projection is kept.
    /// </summary>
    Point3D ISpatial.ProjectPoint(Point3D point)
    {
      return this.ProjectPoint(point).Point;
    }

    bool ISpatial.ContainsPoint(Point3D point)
    {
      throw new System.Exception("Please implement as needed");
    }

    object System.ICloneable.Clone()
    {
      return new CompositeCurve(this);
    }

    IGeometry IHasGeometry.Geometry
    {
      get { return this; }
    }

    TGeometry IHasGeometry.GetGeometry<TGeometry>()
    {
      return this as TGeometry;
    }

    public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
    {
      return (this is TGeometry);
    }

    ICurve IHasCurve.Curve
    {
      get { return this; }
    }

    TCurve IHasCurve.GetCurve<TCurve>()
    {
      return this as TCurve;
    }

    public bool TryGetExtremePoint(
      Interval interval, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
    {
      throw new System.NotSupportedException();
    }

    public bool TryGetExtremePoint(
      Interval interval, Direction dir1, Direction dir2, Direction dir3,
      ModelerBehavior modelerBehavior, out Point3D extremePoint)
    {
      throw new System.NotSupportedException();
    }

    /// <summary>
    /// A read-only view over the list currently held; after Reverse assigns a new list, a view
    /// taken before shows the old one.
    /// </summary>
    public System.Collections.Generic.IList<ITrimmedCurve> Segments
    {
      get { return trimmedCurves.AsReadOnly(); }
    }

    public System.Collections.Generic.IList<ITrimmedCurve> GetTrimmedSegments(Interval interval)
    {
      return new CurveChain(this).GetTrimmedSegments(interval);
    }

    public ITrimmedCurve GetTrimmedSegment(Interval interval, int untrimmedSegmentIndex, int fragmentIndex)
    {
      throw new System.NotSupportedException();
    }

    /// <summary>
    /// Rebuilds chains from the given segments with this chain's tolerance and wraps each result as
    /// a trimmed curve.
    /// </summary>
    public System.Collections.Generic.ICollection<ITrimmedCurve> ReconstructFromSegments(
      System.Collections.Generic.ICollection<ITrimmedCurve> segments)
    {
      return CompositeCurveHelper.Create(segments, this.vertexTol).ConvertAll(c => TrimmedCurve.Create(c));
    }

    /// <summary>
    /// Decides whether toolCurve can be moved onto targetCurve and returns the transform in
    /// toolToTarget. Cheap checks come first: closedness, piece count, total length and planarity
    /// must match. Normal hints flip the planes to agree with them, and a hint on a non-planar
    /// chain fails. The tool is then compared as it is and reversed, with closed chains also trying
    /// every cyclic start.
    /// </summary>
    public static bool GeometryEquals(
      CompositeCurve targetCurve, Direction? targetNormalHint, CompositeCurve toolCurve, Direction? toolNormalHint, out Matrix toolToTarget)
    {
      toolToTarget = Matrix.Identity;
      if (ReferenceEquals(targetCurve, toolCurve))
      {
        return true;
      }
      if (targetCurve == null || toolCurve == null)
      {
        return false;
      }
      if (targetCurve.IsClosed != toolCurve.IsClosed)
      {
        return false;
      }
      // Check if lengths are the same
      bool isClosed = targetCurve.IsClosed;
      System.Collections.Generic.IList<ITrimmedCurve> targetCurves = targetCurve.TrimmedCurves;
      System.Collections.Generic.IList<ITrimmedCurve> toolCurves = toolCurve.TrimmedCurves;
      if (targetCurves.Count != toolCurves.Count)
      {
        return false;
      }
      double otherLength = toolCurve.Length();
      double thisLength = targetCurve.Length();
      if (!Accuracy.LengthIsZero(otherLength - thisLength))
      {
        return false;
      }
      // Prepare for planar comparison
      IPlane thisPlane = null;
      IPlane otherPlane = null;
      bool thisPlanar = TrimmedCurve.IsPlanarSet(targetCurves, out thisPlane);
      bool otherPlanar = TrimmedCurve.IsPlanarSet(toolCurves, out otherPlane);
      if (thisPlanar != otherPlanar)
      {
        return false;
      }
      if ((!thisPlanar && targetNormalHint != null) || (!otherPlanar && toolNormalHint != null))
      {
        return false;
      }
      if (targetNormalHint != null)
      {
        Direction thisDirection = thisPlane.Direction;
        if (thisDirection.IsOppositeTo(targetNormalHint.Value))
          thisPlane = thisPlane.Reverse();
      }
      if(toolNormalHint!=null)
      {
        Direction otherDirection =otherPlane.Direction;
        if (otherDirection.IsOppositeTo(toolNormalHint.Value))
          otherPlane= otherPlane.Reverse();
      }

      // Check the curve geometry
      for (int reverseTest = 0; reverseTest++ < 2;)
      {
        if (reverseTest == 2)
        {
          System.Collections.Generic.List<ITrimmedCurve> newToolCurves = new System.Collections.Generic.List<ITrimmedCurve>();
          foreach (ITrimmedCurve tc in Walk.InReverse(toolCurves))
          {
            newToolCurves.Add(TrimmedCurve.ReverseTrimmedCurve(tc));
          }
          toolCurves = newToolCurves;
          // The reversed pieces go into a new chain with the tool's tolerance, so the caller's
          // tool chain is not changed.
          toolCurve = new CompositeCurve(toolCurve.vertexTol);
          toolCurve.trimmedCurves = newToolCurves;
        }
        bool success = false;
        if (isClosed)
        {
          success = CompareClosedCurves(targetCurve, thisPlane, toolCurve, otherPlane, out toolToTarget);
        }
        else
        {
          success = CompareOpenCurves(targetCurve, thisPlane, toolCurve, otherPlane, out toolToTarget);
        }         
        if (success)
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Works on a copy of the tool and tries every cyclic start: with three pieces and start 1 the
    /// order is 1, 2, 0. The first order that passes the open comparison returns its transform.
    /// </summary>
    private static bool CompareClosedCurves(
      CompositeCurve targetCurve, IPlane thisPlane, CompositeCurve toolCurve, IPlane otherPlane, out Matrix toolToTarget)
    {
      toolToTarget = Matrix.Identity;
      CompositeCurve newToolCurve = new CompositeCurve(toolCurve);
      System.Collections.Generic.IList<ITrimmedCurve> targetCurves = targetCurve.TrimmedCurves;
      System.Collections.Generic.IList<ITrimmedCurve> toolCurves = newToolCurve.TrimmedCurves;
      if (targetCurves.Count != toolCurves.Count)
      {
        return false;
      }
      int count = toolCurves.Count;
      for (int startIndex = 0; startIndex < count; ++startIndex)
      {
        System.Collections.Generic.List<ITrimmedCurve> newTools = new System.Collections.Generic.List<ITrimmedCurve>();
        for (int index = 0; index < count; ++index)
        {
          newTools.Add(toolCurves[(startIndex + index) % count]);
        }
        newToolCurve.trimmedCurves = newTools;
        if (CompareOpenCurves(targetCurve, thisPlane, newToolCurve, otherPlane, out toolToTarget))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// The first pieces fix the initial transform through TrimmedCurve.GeometryEquals; the whole
    /// tool is moved by it and sampled against the target. When extra turns are tried and all fail,
    /// toolToTarget holds the last one tried.
    /// </summary>
    private static bool CompareOpenCurves(
      CompositeCurve targetCurve, IPlane thisPlane, CompositeCurve toolCurve, IPlane otherPlane, out Matrix toolToTarget)
    {
      toolToTarget = Matrix.Identity;
      System.Collections.Generic.IList<ITrimmedCurve> curves1 = targetCurve.TrimmedCurves;
      System.Collections.Generic.IList<ITrimmedCurve> curves2 = toolCurve.TrimmedCurves;
      int curveCount = curves1.Count;
      if (curveCount != curves2.Count)
      {
        return false;
      }
      // Get Initial Configuration
      if (!TrimmedCurve.GeometryEquals(curves1[0], thisPlane, curves2[0], otherPlane, out toolToTarget))
      {
        return false;
      }
      // If only one curve, we're done
      if (curveCount == 1)
      {
        return true;
      }
      // If first curve is not a line, addressing linear, non-planar symmetries is unnecessary
      LineSegment line = CurveSimplifyHelper.SimplifyCurveToLineSegment(curves1[0]);
      CompositeCurve newTool = toolCurve.CreateTransformedCopy(toolToTarget);
      bool test;
      if ((thisPlane != null && otherPlane != null) || line == null)
      {
        test = GeomEquals(targetCurve, newTool);
        if (line == null)
          return test;

        // Start Testing Extra Linear Symmetry
        Matrix identity = toolToTarget;
        if (!test)
        {
          // (0, 1), (0, -1)
          Matrix rot = Matrix.CreateRotationAboutAxis(line.Axis, Math.PI);
          toolToTarget = rot * identity;
          CompositeCurve rotatedTool = newTool.CreateTransformedCopy(rot);
          test = GeomEquals(targetCurve, rotatedTool);

          if (!test && thisPlane != null)
          {
            // (1, 0)
            Matrix rot3 = Matrix.CreateRotationAboutAxis(
                      new Line(line.MidPoint, Direction.Cross((line.Direction), thisPlane.Direction)), Math.PI);
            toolToTarget = rot3 * identity;
            rotatedTool = newTool.CreateTransformedCopy(rot3);
            test = GeomEquals(targetCurve, rotatedTool);

            if(!test)
            {
              // (-1, 0)
              Matrix rot4 = rot3 * rot;
              toolToTarget = rot4 * identity;
              rotatedTool = newTool.CreateTransformedCopy(rot4);
              test = GeomEquals(targetCurve, rotatedTool);
            }
          }
        }
      }
      else
      {
        // A line-segment start on non-planar chains gets the single test only.
        test = GeomEquals(targetCurve, newTool);
      }

      return test;
    }

    /// <summary>
    /// Samples the tool at ten fixed fractions of its length, both ends included, and requires each
    /// sample within 1e-6 of some target piece; the check runs one way only, from tool to target.
    /// </summary>
    private static bool GeomEquals(CompositeCurve targetCurve, CompositeCurve newToolCurve)
    {
      double length = newToolCurve.Length();
      // Some less intutive points for more confidence
      double[] testProps = new double[] { 0, 0.097, 0.212, 0.333, 0.402, 0.5514, 0.6321, 0.7896, 0.8956, 1 };
      foreach (double percent in testProps)
      {
        double comp = length * percent;
        Point3D point = newToolCurve.Point(comp);
        if (!targetCurve.ContainsPoint(point, 1e-06))
        {
          return false;
        }
      }
      return true;
    }


    /// <summary>
    /// When the trimmed curve's underlying curve is composite, each of its pieces is intersected on
    /// its own and the results are keyed by that piece; otherwise the trimmed curve is intersected
    /// as a whole and keyed by itself.
    /// </summary>
    public static MultiValueDictionary<ITrimmedCurve, ISurfaceCurveIntPoint> IntersectWithSurface(ISurface surface, ITrimmedCurve curve)
    {
      CompositeCurve compCurve = curve.Curve as CompositeCurve;
      MultiValueDictionary<ITrimmedCurve, ISurfaceCurveIntPoint> intersections = new MultiValueDictionary<ITrimmedCurve, ISurfaceCurveIntPoint>();
      if (compCurve != null)
      {
        foreach (ITrimmedCurve tc in compCurve.TrimmedCurves)
        {
         intersections.AddRange(tc, DefaultModeler.Modeler.Intersect(surface, tc));
        }
        return intersections;
      }
      intersections.AddRange(curve, DefaultModeler.Modeler.Intersect(surface, curve));
      return intersections;
    }

    /// <summary>
    /// Wraps one piece's evaluation: Param is the chain's arc-length parameter and Index the
    /// piece's position, while point, tangent, derivatives and curvature come from the piece.
    /// AddCompositeCurve reads Index and SingleEvaluation to walk the right pieces.
    /// </summary>
    public class CompositeCurveEvaluation : ICurveEvaluation
    {
      private readonly ICurveEvaluation singleEvaluation;
      private readonly double lengthParam;
      private readonly int index;
      public CompositeCurveEvaluation(ICurveEvaluation singleEvaluation, double lengthParam, int index)
      {
        this.singleEvaluation = singleEvaluation;
        this.lengthParam = lengthParam;
        this.index = index;
      }


      public ICurveEvaluation SingleEvaluation
      {
        get { return this.singleEvaluation; }
      }

      public int Index
      {
        get { return this.index; }
      }

      public double Param
      {
        get { return lengthParam; }
      }

      public Point3D Point
      {
        get { return singleEvaluation.Point; }
      }

      public Direction Tangent
      {
        get { return singleEvaluation.Tangent; }
      }

      public Vector Derivative
      {
        get { return singleEvaluation.Derivative; }
      }

      public Vector Derivative2
      {
          get { return singleEvaluation.Derivative2; }
      }

      public double Curvature
      {
          get { return singleEvaluation.Curvature; }
      }
    }

    /// <summary>
    /// Builds a rotation by following a curve's tangent from a start to an end evaluation. Each
    /// piece adds its own turn from start to end tangent, and each join adds the turn from the
    /// previous end tangent to the next start tangent; the newest rotation is multiplied on the
    /// left. initialDirection holds the first start tangent and previousDirection the latest end
    /// tangent, both read by CurrentTransform.
    /// </summary>
    private class ConcatTransformsAlongCurve
    {
      public static Matrix GetRotationAlongCurve(ITrimmedCurve curve, ICurveEvaluation start, ICurveEvaluation end)
      {
        // Evaluations at the same parameter give no rotation; a start after the end reverses the
        // curve and reprojects both points so the walk runs forward.
        if (Math.Abs(start.Param - end.Param) < Accuracy.DoubleAccuracy)
        {
          return Matrix.Identity;
        }
        if (start.Param > end.Param)
        {
          curve = TrimmedCurve.ReverseTrimmedCurve(curve);
          start = curve.ProjectPoint(start.Point);
          end = curve.ProjectPoint(end.Point);
        }
        // A fresh instance per call, since its fields hold the state of one walk.
        ConcatTransformsAlongCurve lm = new ConcatTransformsAlongCurve();
        lm.AddCurve(curve, start, end);
        return lm.CurrentTransform();
      }

      private Direction initialDirection = Direction.Zero;
      private Direction previousDirection = Direction.Zero;

      private Matrix currentTransform = Matrix.Identity;

      public ConcatTransformsAlongCurve()
      {
      }

      /// <summary>
      /// Null evaluations stand for the piece's own start or end, and a piece given one or both is
      /// re-trimmed to that range, reversed first when the start lies after the end. It then
      /// records the first start tangent and dispatches by kind: composite pieces recurse by index,
      /// lines add only the join turn, planar curves turn in their plane, and other curves use
      /// frames.
      /// </summary>
      private void AddCurve(ITrimmedCurve curve, ICurveEvaluation start, ICurveEvaluation end)
      {
        if (start == null && end == null)
        {
          start = curve.EvalProportion(0);
          end = curve.EvalProportion(1);
        }
        else
        {
          if (start == null)
          {
            start = curve.EvalProportion(0);
          }
          else if (end == null)
          {
            end = curve.EvalProportion(1);
          }
          if (start.Param > end.Param)
          {
            curve = TrimmedCurve.ReverseTrimmedCurve(curve);
            start = curve.ProjectPoint(start.Point);
            end = curve.ProjectPoint(end.Point);
            curve = new TrimmedCurve(curve.Curve, new Interval(start.Param, end.Param));
          }
          else
          {
            curve = new TrimmedCurve(curve.Curve, new Interval(start.Param, end.Param));
          }
        }
        if (initialDirection == Direction.Zero)
        {
          initialDirection = start.Tangent;
        }

        // A piece whose start and end coincide adds no turn and leaves previousDirection as it
        // was, so the next join is measured from the earlier tangent.
        if ((start.Point - end.Point).Direction == Direction.Zero)
          return;

        var line = curve.GetCurve<ILine>();
        var composite = curve.Curve as CompositeCurve;
        if (composite != null)
        {
          // The evaluations must be CompositeCurveEvaluation instances so that their piece indexes
          // are available.
          AddCompositeCurve(composite, start as CompositeCurveEvaluation, end as CompositeCurveEvaluation);
        }
        else if (line != null)
        {
          this.AddLine(start, end);
        }
        else
        {
          IPlane plane;
          if (TrimmedCurve.IsPlanarSet(new System.Collections.Generic.List<ITrimmedCurve>(new[] { curve }), Accuracy.FitTolerance, out plane))
          {
            this.AddPlanarCurve(plane.DirZ, start, end);
          }
          else
          {
            this.Add3DCurve(curve, start, end);
          }
        }
      }

      /// <summary>
      /// Adds the turn between the previous end tangent and the new start tangent; the first piece
      /// has no previous tangent, and parallel tangents need no turn.
      /// </summary>
      private void StartCurve(Direction tangent)
      {
        if (previousDirection == Direction.Zero)
        {
          return;
        }

        if (previousDirection.IsParallelTo(tangent))
        {
          return;
        }
        this.currentTransform = AngleHelper.CreateRotation(tangent, previousDirection, null) * this.currentTransform;
      }

      private void EndCurve(Direction tangent)
      {
        this.previousDirection = tangent;
      }

      /// <summary>
      /// Approximates the curve's normal at a proportion from the change in tangent across a step
      /// of LengthAccuracy on each side, clamped to [0, 1] so the ends use one side only.
      /// Coincident samples give Direction.Zero.
      /// </summary>
      private static Direction Normal(ITrimmedCurve curve, double prop)
      {
        double dt = Accuracy.LengthAccuracy;
        double da = dt / curve.Length;
        double iaBegin = prop - da;
        double iaEnd = prop + da;
        if (iaBegin < 0)
        {
          iaBegin = 0;
        }
        if (iaEnd > 1)
        {
          iaEnd = 1;
        }
        ICurveEvaluation p1 = curve.EvalProportion(iaBegin);
        ICurveEvaluation p2 = curve.EvalProportion(iaEnd);
        double mag = (p2.Point - p1.Point).Magnitude;
        if (mag == 0)
        {
          return Direction.Zero;
        }
        else
        {
          return ((p2.Tangent - p1.Tangent) / mag).Direction;
        }
      }

      /// <summary>
      /// A line's tangent does not change, so only the join turn counts.
      /// </summary>
      private void AddLine(ICurveEvaluation start, ICurveEvaluation end)
      {
        StartCurve(start.Tangent);
        EndCurve(end.Tangent);
      }

      /// <summary>
      /// Turns from the start tangent to the end tangent; when they are opposite, as on a half
      /// circle, the turn between them has no single axis, so a half turn about the plane normal is
      /// used.
      /// </summary>
      private void AddPlanarCurve(Direction planeNormal, ICurveEvaluation start, ICurveEvaluation end)
      {
        this.StartCurve(start.Tangent);
        if (start.Tangent.IsOppositeTo(end.Tangent))
        {
          this.currentTransform = Matrix.CreateRotationAboutAxis(new Line(Point3D.Origin, planeNormal), Math.PI) * this.currentTransform;
        }
        else
        {
          this.currentTransform = AngleHelper.CreateRotation(end.Tangent, start.Tangent, null) * this.currentTransform;
        }
        this.EndCurve(end.Tangent);
      }

      /// <summary>
      /// Builds frames from the tangent and the binormal (tangent cross normal) at both ends and
      /// maps one to the other, so twist along the curve is kept; when any normal or binormal is
      /// zero it falls back to the plain turn between the tangents.
      /// </summary>
      private void Add3DCurve(ITrimmedCurve curve, ICurveEvaluation start, ICurveEvaluation end)
      {
        this.StartCurve(start.Tangent);
        Direction startNormal = Normal(curve, 0);
        Direction endNormal = Normal(curve, 1);
        Direction binormalStart = Vector.Cross(start.Tangent, startNormal).Direction;
        Direction binormalEnd = Vector.Cross(end.Tangent, endNormal).Direction;

        if (binormalStart != Direction.Zero && binormalEnd != Direction.Zero && startNormal != Direction.Zero && endNormal != Direction.Zero)
        {
          Frame frame1 = new Frame(Point3D.Origin, start.Tangent, binormalStart);
          Frame frame2 = new Frame(Point3D.Origin, end.Tangent, binormalEnd);
          this.currentTransform = Matrix.CreateTransformFromFrameToFrame(frame1, frame2) * this.currentTransform;
        }
        else
        {
          this.currentTransform = AngleHelper.CreateRotation(end.Tangent, start.Tangent, null) * this.currentTransform;
        }

        this.EndCurve(end.Tangent);
      }

      /// <summary>
      /// The same piece gives one partial piece; an earlier start gives the start piece from its
      /// evaluation, the pieces between whole, and the end piece up to its evaluation. A start
      /// index after the end index adds nothing.
      /// </summary>
      private void AddCompositeCurve(CompositeCurve curve, CompositeCurveEvaluation start, CompositeCurveEvaluation end)
      {
        if (start.Index == end.Index)
        {
          this.AddCurve(curve.trimmedCurves[start.Index], start.SingleEvaluation, end.SingleEvaluation);
        }
        else if (start.Index < end.Index)
        {
          this.AddCurve(curve.trimmedCurves[start.Index], start.SingleEvaluation, null);
          for (int i = start.Index + 1; i < end.Index; ++i)
          {
            this.AddCurve(curve.trimmedCurves[i], null, null);
          }
          this.AddCurve(curve.trimmedCurves[end.Index], null, end.SingleEvaluation);
        }
      }

      /// <summary>
      /// Cleans up the accumulated rotation. When the final tangent is opposite the first, the
      /// rotation's axis is kept and its angle snapped to plus or minus pi by sign. Otherwise the
      /// turn from first to final tangent is split off and the remainder is re-expressed as a twist
      /// about the final tangent, its sign flipped when the remainder's axis does not point along
      /// that tangent; a zero twist, or a remainder that is not a rotation, returns the accumulated
      /// transform unchanged.
      /// </summary>
      public Matrix CurrentTransform()
      {
        Direction newDirection = this.previousDirection;
        if (newDirection.IsOppositeTo(initialDirection))
        {
          Matrix m2 = this.currentTransform;
          double angle;
          ILine axis;
          // This snap back could be problematic for non-equivalent but symmetric composite curves
          if (m2.TryGetRotation(out axis, out angle))
          {
            if (angle > 0)
            {
              angle = Math.PI;
            }
            else
            {
              angle = -Math.PI;
            }
            return Matrix.CreateRotationAboutAxis(axis, angle);
          }
          else
          {
            return this.currentTransform;
          }
        }
        else
        {
          Matrix m1 = AngleHelper.CreateRotation(newDirection, initialDirection, null);
          Matrix m2 = this.currentTransform * m1.Inverse;
          double angle;
          ILine axis;
          if (m2.TryGetRotation(out axis, out angle))
          {
            if (Vector.Dot(axis.Direction, newDirection) < Accuracy.DoubleAccuracy)
            {
              angle = -angle;
            }
            if (!Accuracy.AngleIsZero(angle))
              return Matrix.CreateRotationAboutAxis(new Line(Point3D.Origin, newDirection), angle) * m1;
            else
              return this.currentTransform;
          }
          else
          {
            return this.currentTransform;
          }
        }
      }
    }
  }
}
