/*
 * Orders each loft section's blend points so that matching points line up from one section to the
 * next, and exposes the loft's settings and inputs as properties. SortSectionPoints is the entry
 * point: it first checks whether every point is AlignedHard and off the other sections' faces. It
 * then reorders each section's points by walking its fins or curves. For face-based profiles it
 * calls LocateStartPoints, which uses MatchVertices, MatchDirectionNew, MatchVerticesNew and
 * ShiftPoints to give consecutive sections a common start point and winding. The methods share
 * loftSections, the pointsCount field and Periodic; pointsCount must hold the per-section point
 * count before any of the index-wrapping helpers run.
 */
namespace OblaLio.Commands
{
  using System;
  using System.Collections.Generic;

  using OblaLio.Modeler;
  using OblaLio.Geometry;
  using OblaLio.Collections;
  using Geo = OblaLio.Geometry;
  using Mod = OblaLio.Modeler;

  public partial class LoftSet : ILoftSet
  {
    public bool CreateGlobalGuideBlend
    {
      get { return createGlobalGuideBlend; }
      set { createGlobalGuideBlend = value; }
    }

    public bool ClockIt
    {
      get { return clockIt; }
      set { clockIt = value; }
    }

    /// <summary>
    /// The setter casts to IUILoftSection, so assigning an ILoftSection that does not implement
    /// that interface throws InvalidCastException.
    /// </summary>
    public ILoftSection this[int i]
    {
      get { return loftSections[i]; }
      set { loftSections[i] = (IUILoftSection)value; }
    }

    public IList<Pair<Guide, int>> GuideCurves
    {
      get { return guides; }
      set { guides = value; }
    }

    public IList<Pair<ITrimmedCurve, int>> RenderGuides
    {
      get { return renderGuides; }
      set { renderGuides = value; }
    }

    public ISolidBody StartBody
    {
      get { return startBody; }
      set { startBody = value; }
    }
    
    public ISolidBody EndBody
    {
      get { return endBody; }
      set { endBody = value; }
    }

    public IList<Pair<IFace, IEdge>> StartTangencyFaceEdgePairs
    {
      get { return startTangencyFaceEdgePairs; }
    }

    public IList<Pair<IFace, IEdge>> EndTangencyFaceEdgePairs
    {
      get { return endTangencyFaceEdgePairs; }
    }

    public bool IsWithInnerStandaloneCurves
    {
      get { return isWithInnerStandaloneCurves; }
    }

    public bool IgnoreRotationalGuides
    {
      get { return ignoreRotationalGuides; }
      set { ignoreRotationalGuides = value; }
    }

    public bool CreateSurfaceWhenSweepingCurves
    {
      get { return createSurfaceWhenSweepingCurves; }
      set { createSurfaceWhenSweepingCurves = value; }
    }
    
    public IFace StartFace
    {
      get { return startFace; }
    }

    public IFace EndFace
    {
      get { return endFace; }
    }

    public double GuidesPrecision
    {
      get { return guidesPrecision; }
    }

    public Set<ISolidBody> TemporaryBodies
    {
      get { return temporaryBodies; }
    }

    #region default ILoftSet impl
    /// <summary>
    /// Sets pointsCount to the largest number of blend points any section needs, with a floor of 1,
    /// which is also the result when loftSections is null or empty.
    /// </summary>
    private void ComputePointsCount()
    {
      int max = 1;
      for (int i = 0; loftSections != null && i < loftSections.Count; i++)
      {
        IUILoftSection section = loftSections[i];
        if (section.NominalFace != null)
        { 
          // section defined by face
          max = Math.Max(max, section.NominalFace.Edges.Count);
        }
        else 
        {
          // section defined by curves
          IList<ITrimmedCurve> curves = new List<ITrimmedCurve>();
          for (int j = 0; j < section.StandaloneCurves.Count; j++)
          {
            curves.Add(section.StandaloneCurves[j].First);
          }
          IList<IList<ITrimmedCurve>> chains;
          IList<Pair<Point3D, Point3D>> chainRanges;
          if (EdgeHelper.TryAssortByChains((ICollection<ITrimmedCurve>)curves, out chains, out chainRanges) && chainRanges.Count == 1)
          {
            Pair<Point3D, Point3D> pair = chainRanges[0];
            Point3D firstEnd = pair.First;
            // Ends within section precision mean a closed loop with as many vertices as curves;
            // otherwise the open chain has one extra end, e.g. 3 open curves give 4 points.
            if (firstEnd.IsInVicinity(chainRanges[0].Second, section.SectionPrecision))
            {
              // closed chain(s)
              max = Math.Max(max, section.StandaloneCurves.Count);
            }
            else 
            {
              max = Math.Max(max, 1 + section.StandaloneCurves.Count);
            }
          }
        }
      }
      pointsCount = max;
    }
    
    /// <summary>
    /// Sets each section's Orient from its face normal line, and sets Periodic; every section must
    /// have a NominalFace here.
    /// </summary>
    private void OrientSections()
    {
      ILine prevLine = null;
      ILine firstLine = null;
      for (int i = 0; i < loftSections.Count; i++)
      {
        ILine line = FaceGeometry.NormalLine(loftSections[i].NominalFace.ModelerFace);
        if (i != 0)
        {
          // A section is oriented when its normal points away from the previous section's normal
          // origin, i.e. along the direction of travel.
          loftSections[i].Orient = Vector.Dot(line.Direction, line.Origin - prevLine.Origin) > 0;
        }
        else 
        {
          firstLine = line;
        }
        // The first section can only be judged once the second is known, so it is set on the
        // second pass using its own normal against the step from section 0 to section 1.
        if (i == 1)
        {
          loftSections[0].Orient = Vector.Dot(prevLine.Direction, line.Origin - prevLine.Origin) > 0;
        }
        // For the last section, Periodic is true when its normal points toward the first section
        // exactly as its Orient says, i.e. the profile sequence wraps back to the start; with a
        // single section the vector is zero, the dot is 0 and Periodic equals that section's
        // existing Orient.
        if (i == loftSections.Count - 1)
        {
          Vector dirToFirstSectionCenter = firstLine.Origin - line.Origin;
          bool normalSameDir = Vector.Dot(line.Direction, dirToFirstSectionCenter) >= 0;
          Periodic = normalSameDir == loftSections[i].Orient;
        }
        prevLine = line;
      }
    }
    
    /// <summary>
    /// Reorders the points of every section and returns false as soon as one section cannot be
    /// ordered; sections handled before the failure keep their new order.
    /// </summary>
    public virtual bool SortSectionPoints()
    {
      bool isMarshaldByFace = false;
      bool allHard = true;
      // allHard stays true only if every point is AlignedHard and none lies on another section's
      // live nominal face; the loops stop at the first counterexample.
      for (int i = 0; i < loftSections.Count; i++)
      {
        IUILoftSection section = loftSections[i];
        for (int j = 0; allHard && j < section.Points.Count; j++)
        {
          foreach (IUILoftSection section2 in loftSections)
          {
            if (section2.Equals(section))
            {
              continue;
            }
            // The break leaves only the inner search over other sections; the type check below
            // still runs for the same point.
            if ((section2.NominalFace != null) &&
                !section2.NominalFace.IsDeleted &&
                section2.NominalFace.ModelerFace.ContainsPoint(section.Points[j].Point))
            {
              allHard = false;
              break;
            }
          }
          if (section.Points[j].Type != BlendPointType.AlignedHard)
          {
            allHard = false;
          }
        }
        if (!allHard)
        {
          break;
        }
      }
      // The all-hard edge walk is tried first; if it is not applicable or fails, the general face
      // or curve marshalling is used as a fallback.
      foreach (IUILoftSection section in loftSections)
      {
        if (allHard)
        {
          isMarshaldByFace = MarshalSectionPointsAllHard(section);
        }
        else 
        {
          isMarshaldByFace = false;
        }
        if (!isMarshaldByFace)
        {
          if (!IsOfStandaloneCurves ||
              isOfMulticurveClosedProfiles)
          {
            isMarshaldByFace = MarshalSectionPoints(section);
          }
          else 
          {
            isMarshaldByFace = MarshalSectionPointsOnStandaloneCurves(section);
          }
        }
        if (!isMarshaldByFace)
        {
          return false;
        }
      }
      // Start point and direction matching across sections runs only for face-based or multicurve
      // closed profiles.
      if (!IsOfStandaloneCurves ||
          isOfMulticurveClosedProfiles)
      {
        LocateStartPoints();
      }

      // Take-off vectors are optional: when disabled the sort succeeds without them, and when
      // their creation fails both ends are cleared while the sort still reports success.
      if (UseTakeOffVects == null || !UseTakeOffVects.UseThem)
      {
        return true;
      }
      if (!CreateTakeOffVectors())
      {
        startTakeOffs = null;
        endTakeOffs = null;
      }
      return true;
    }

    /// <summary>
    /// Aligns start points and winding of consecutive sections pairwise, so each section is matched
    /// against its already aligned predecessor; nothing happens with fewer than two sections.
    /// </summary>
    private void LocateStartPoints()
    {
      if (loftSections.Count < 2)
      {
        return;
      }
      int index1, index2;
      // The closest pair of points between the first two sections becomes index 0 in both before
      // their frame transforms are built.
      MatchVertices(loftSections[0], loftSections[1], out index1, out index2);
      ShiftPoints(loftSections[0], index1);
      loftSections[0].CreateTransformToFrame();
      ShiftPoints(loftSections[1], index2);
      loftSections[1].CreateTransformToFrame();
      // After a possible reversal of section 1, its start is refined again; only index2 is used
      // here because section 0 is treated as the reference.
      MatchDirectionNew(0, 1);
      MatchVerticesNew(loftSections[0], loftSections[1], out index1, out index2);
      ShiftPoints(loftSections[1], index2);
      for (int i = 2; i < loftSections.Count; i++)
      {
        loftSections[i].CreateTransformToFrame();
        MatchDirectionNew(i - 1, i);
        MatchVerticesNew(loftSections[i - 1], loftSections[i], out index1, out index2);
        // Rotating by index2 - index1 makes point index1 of the previous section face point index2
        // of this one, e.g. with 5 points, index1 = 3 and index2 = 1 the shift is 3, so the new
        // position 3 holds the old point 1.
        int index = (index2 - index1 + pointsCount) % (pointsCount);
        ShiftPoints(loftSections[i], index);
      }
    }

    /// <summary>
    /// Rotates a section's points left by index, so the point at index becomes first; returns false
    /// when the section, its points or their count do not match PointsCount.
    /// </summary>
    private bool ShiftPoints(IUILoftSection section, int index)
    {
      // For face-based sections the count is validated even when no shift is needed;
      // standalone-curve sections skip that check for a zero shift.
      if (!IsOfStandaloneCurves)
      {
        if (section == null ||
          section.Points == null ||
          section.Points.Count != PointsCount)
        {
          return false;
        }
      }
      if (index == 0)
      {
        return true;
      }
      if (section == null ||
        section.Points == null ||
        section.Points.Count != PointsCount)
      {
        return false;
      }
      IList<BlendPoint> shiftedPoints = new List<BlendPoint>();
      for (int j = 0; j < pointsCount; j++)
      {
        // Example with 4 points and index 1: the new order is old 1, 2, 3, 0.
        int i = (j + index) % (pointsCount);
        shiftedPoints.Add(section.Points[i]);
      }
      section.Points = shiftedPoints;
      return true;
    }

    /// <summary>
    /// Brute-force search for the closest pair of points between two sections by squared distance;
    /// with no points both indices stay 0.
    /// </summary>
    private void MatchVertices(IUILoftSection section1, IUILoftSection section2, out int index1, out int index2)
    {
      index1 = index2 = 0;
      IList<BlendPoint> points1 = section1.Points;
      IList<BlendPoint> points2 = section2.Points;
      double? bestDist = null;
      for (int i = 0; i < pointsCount; i++)
      {
        // The bounds checks allow sections that hold fewer points than pointsCount.
        if (i < points1.Count)
        {
          for (int j = 0; j < pointsCount; j++)
          {
            if (j < points2.Count)
            {
              double distSquared = (points1[i].Point - points2[j].Point).MagnitudeSquared;
              // A pair replaces the best only if it is closer by more than the squared length
              // accuracy, so near-ties keep the earliest pair found.
              if (!bestDist.HasValue || distSquared < bestDist.Value - Accuracy.LengthAccuracySquared)
              {
                bestDist = distSquared;
                index1 = i;
                index2 = j;
              }
            }
          }
        }
      }

    }

    /// <summary>
    /// Like MatchVertices, but without count guards, so both sections must hold at least
    /// pointsCount points; the closest pair is then improved by trying every cyclic offset of the
    /// second section.
    /// </summary>
    private void MatchVerticesNew(IUILoftSection section1, IUILoftSection section2, out int index1, out int index2)
    {
      index1 = index2 = 0;
      IList<BlendPoint> points1 = section1.Points;
      IList<BlendPoint> points2 = section2.Points;
      double? bestDist = null;
      for (int i = 0; i < pointsCount; i++)
      {
        for (int j = 0; j < pointsCount; j++)
        {
          double distSquared = (points1[i].Point - points2[j].Point).MagnitudeSquared;
          if (!bestDist.HasValue ||
            distSquared < bestDist.Value - Accuracy.LengthAccuracySquared)
          {
            bestDist = distSquared;
            index1 = i;
            index2 = j;
          }
        }
      }
      // Shift start point on top or bottom profile to be as close as possible to
      // the start point on other profile
      IList<Point3D> pl1 = new List<Point3D>();
      // pl1 and pl2 are both point lists rotated so that the closest pair sits at index 0 in each.
      for (int i = 0; i < pointsCount; i++)
      {
        int ii = (index1 + i < pointsCount) ? (index1 + i) : (index1 + i - pointsCount);

        pl1.Add(points1[ii].Point);
      }
      IList<Point3D> pl2 = new List<Point3D>();
      for (int i = 0; i < pointsCount; i++)
      {
        int ii = (index2 + i < pointsCount) ? (index2 + i) : (index2 + i - pointsCount);
        pl2.Add(points2[ii].Point);
      }
      int i2 = index2;
      int jj = 0;
      double deltas = Double.MaxValue;
      // For each offset j the summed distance between pl1[i] and pl2[i + j] (wrapped) is computed,
      // and the smallest total wins; equal totals keep the smaller offset.
      for (int j = 0; j < pointsCount; j++)
      {
        double delta = 0;
        for (int i = 0; i < pointsCount; i++)
        {
          if (i + j < pointsCount)
          {
            i2 = i + j;
          }
          else
          {
            i2 = i + j - pointsCount;
          }
          delta = delta + (pl1[i] - pl2[i2]).Magnitude;
        }
        if (delta < deltas)
        {
          deltas = delta;
          jj = j;
        }
      }
      // The winning offset is added to index2 and wrapped, e.g. with 4 points, index2 = 3 and jj =
      // 2 give 1.
      if (index2 + jj < pointsCount)
      {
        index2 = index2 + jj;
      }
      else
      {
        index2 = index2 + jj - pointsCount;
      }
      if (index2 >= pointsCount)
      {
        index2 = index2 - pointsCount;
      }
    }

    /// <summary>
    /// Reverses section2's point and fin order when its winding, seen in its own frame, opposes
    /// section1's; sections with fewer than 3 points are left as they are.
    /// </summary>
    private void MatchDirection(IUILoftSection section1, IUILoftSection section2)
    {
      int count = section1.PointsCount;
      if (count < 3)
      {
        return;
      }
      // Missing frame transforms are replaced by the identity on the sections themselves, not just
      // for this computation.
      if (section1.TransformToFrame == null)
      {
        section1.TransformToFrame = Matrix.Identity;
      }
      if (section2.TransformToFrame == null)
      {
        section2.TransformToFrame = Matrix.Identity;
      }
      // Each section gives two directions from point 0: toward point 1 and toward its last point.
      Direction dir1 = section1.TransformToFrame * (section1.Points[1].Point - section1.Points[0].Point).Direction;
      Direction dir2 = section2.TransformToFrame * (section2.Points[1].Point - section2.Points[0].Point).Direction;
      Direction dir3 = section1.TransformToFrame * (section1.Points[count - 1].Point - section1.Points[0].Point).Direction;
      Direction dir4 = section2.TransformToFrame * (section2.Points[count - 1].Point - section2.Points[0].Point).Direction;
      // Crossing with a fixed x axis keeps only the components perpendicular to x, so the dot
      // products compare the directions projected onto the plane perpendicular to x.
      Direction arb = new Direction(1.0, 0.0, 0.0);
      double[] arr = new double[]
        {
          Vector.Dot(Vector.Cross(arb, dir1), Vector.Cross(arb, dir2)),
          Vector.Dot(Vector.Cross(arb, dir1), Vector.Cross(arb, dir4)),
          Vector.Dot(Vector.Cross(arb, dir3), Vector.Cross(arb, dir2)),
          Vector.Dot(Vector.Cross(arb, dir3), Vector.Cross(arb, dir4))
        };
      // The comparison with the largest magnitude decides: same-role pairs (first with first, last
      // with last) mean reverse when negative, cross-role pairs mean reverse when positive.
      double M = Math.Abs(arr[0]);
      bool reverse = arr[0] < 0;
      if (Math.Abs(arr[3]) > M)
      {
        reverse = arr[3] < 0;
        M = Math.Abs(arr[3]);
      }
      if (Math.Abs(arr[1]) > M)
      {
        reverse = arr[1] > 0;
        M = Math.Abs(arr[1]);
      }
      if (Math.Abs(arr[2]) > M)
      {
        reverse = arr[2] > 0;
        M = Math.Abs(arr[2]);
      }
      if (reverse)
      {
        IList<BlendPoint> points2 = new List<BlendPoint>();
        IList<IFin> fins = new List<IFin>();
        for (int j = 0; j < pointsCount; j++)
        {
          // Index (n - j) % n keeps point 0 in place and reverses the rest, e.g. with 4 points the
          // order becomes 0, 3, 2, 1; the fins are reversed the same way using their own count.
          points2.Add(section2.Points[(pointsCount - j) % (pointsCount)]);
        }
        int count2 = section2.Fins.Count;
        for (int j = 0; j < count2; j++)
        {
          fins.Add(section2.Fins[(count2 - j) % (count2)]);
        }
        section2.Points = points2;
        section2.Fins = fins;
      }
    }

    /// <summary>
    /// Decides the winding of sec2 against sec1 relative to the loft path; returns true when no
    /// change is needed or the test cannot be made, and false after sec2 has been reversed.
    /// </summary>
    private bool MatchDirectionNew(int secNum1, int secNum2)
    {
      IUILoftSection sec1 = loftSections[secNum1];
      IUILoftSection sec2 = loftSections[secNum2];
      if ((sec1.PointsCount < 3) || (sec2.PointsCount < 3))
      {
        return true;
      }
      // All sections' centers of mass are used, so the path reflects the whole loft rather than
      // just the two sections.
      IList<Point3D> com = new List<Point3D>();
      for (int i = 0; i < this.SectionsCount; i++)
      {
        Point3D point = this[i].CenterOfMass;
        com.Add(point);
      }

      // Create a spline through the center of mass of every section.
      bool periodic = false;
      // A periodic loft closes the interpolation by repeating the first center; this needs at
      // least 3 centers.
      if (this.Periodic && com.Count > 2)
      {
        periodic = true;
        com.Add(com[0]);
      }
      ISpline spline = SplineCurve.InterpolateCubic(com, null, null, periodic);
      if (spline == null)
      {
        return true;
      }
      ITrimmedCurve tc = TrimmedCurve.Create(spline);

      // Only the derivatives of the spline at the section centers of mass are needed.
      IList<Geo.Point3D> splinePoints = spline.GetPoints();
      IList<Vector> tangents = new List<Vector>();
      // Tangents are indexed by section number below, so the spline's points are taken to be the
      // section centers in section order.
      for (int i = 0; i < splinePoints.Count; i++)
      {
        double param = tc.ProjectPointToCurve(splinePoints[i]).Param;
        Vector tangent = tc.Evaluate(param).Derivative;
        tangents.Add(tangent);
      }
      Vector bigSum = Vector.Zero;
      Vector revBigSum = Vector.Zero;
      List<Vector> polyPoints = new List<Vector>();
      // Sums the cross products of consecutive center-relative points, closing the loop from the
      // last point back to the first; the halved sum is an area vector whose sign follows the
      // winding.
      for (int i = 0; i < sec1.Points.Count; i++)
      {
        Vector cd = new Vector(com[secNum1], sec1.Points[i].Point);
        // Points are mapped into the frame only when both sections share the same frame transform.
        if (sec2.TransformToFrame.Equals(sec1.TransformToFrame))
        {
          cd = sec1.TransformToFrame * cd;
        }
        polyPoints.Add(cd);
        if (i >= 1)
        {
          Vector cross = Vector.Cross(polyPoints[i], polyPoints[i - 1]);
          bigSum = bigSum + cross;
          if (i == sec1.Points.Count - 1)
          {
            cross = Vector.Cross(polyPoints[0], polyPoints[i]);
            bigSum = bigSum + cross;
            bigSum = bigSum * 0.5;
          }
        }
      }
      List<Vector> revPolyPoints = new List<Vector>();
      for (int i = 0; i < sec2.Points.Count; i++)
      {
        Vector cd = new Vector(com[secNum2], sec2.Points[i].Point);
        if (sec2.TransformToFrame.Equals(sec1.TransformToFrame))
        {
          cd = sec2.TransformToFrame * cd;
        }
        revPolyPoints.Add(cd);
        if (i >= 1)
        {
          Vector cross = Vector.Cross(revPolyPoints[i], revPolyPoints[i - 1]);
          revBigSum = revBigSum + cross;
          if (i == sec2.Points.Count - 1)
          {
            cross = Vector.Cross(revPolyPoints[0], revPolyPoints[i]);
            revBigSum = revBigSum + cross;
            revBigSum = revBigSum * 0.5;
          }
        }
      }
      // Opposite signs of the area vectors along the path tangent mean opposite windings; a zero
      // product, e.g. from a tangent perpendicular to a section, leaves the order unchanged.
      bool reverse = false;
      double tg = Vector.Dot(bigSum, tangents[secNum1]);
      double tg2 = Vector.Dot(revBigSum, tangents[secNum2]);
      if ((tg * tg2) < 0)
      {
        reverse = true;
      }
      if (!reverse)
      {
        return true;
      }
      // The same reversal as in MatchDirection: point 0 stays first and the rest, and the fins,
      // run backwards.
      IList<BlendPoint> points2 = new List<BlendPoint>();
      IList<IFin> fins = new List<IFin>();
      for (int j = 0; j < pointsCount; j++)
      {
        points2.Add(sec2.Points[(pointsCount - j) % (pointsCount)]);
      }
      int count2 = sec2.Fins.Count;
      for (int j = 0; j < count2; j++)
      {
        fins.Add(sec2.Fins[(count2 - j) % (count2)]);
      }
      sec2.Points = points2;
      sec2.Fins = fins;
      return false;
    }

    /// <summary>
    /// Orders all-AlignedHard points by walking the edges of the section face from the vertex at
    /// the first point; points not reached by the walk are dropped from the section.
    /// </summary>
    public bool MarshalSectionPointsAllHard(IUILoftSection section)
    {
      foreach (BlendPoint bp in section.Points)
      {
        if (bp.Type != BlendPointType.AlignedHard)
        {
          return false;
        }
      }
      Matrix unTransform1 = Matrix.Identity;
      // Sections without a nominal face are cast to LoftSection to get their section face.
      IFace secFace = (section.NominalFace != null)
        ? section.NominalFace.ModelerFace
        : ((LoftSection)section).SectionFace.First;
      // Points live in transformed space, so the inverse transform brings them back into the
      // face's own space before they are compared with edge vertices.
      if (secFace is TransformedFace)
      {
        unTransform1 = ((TransformedFace)secFace).Transform.Inverse;
      }
      Set<BlendPoint> oset1 = new Set<BlendPoint>(section.Points);
      IList<BlendPoint> newPoints = new List<BlendPoint>();
      IList<IFin> fins = section.Fins;
      int numFins = (fins == null) ? 0 : fins.Count;
      IList<IEdge> edges = new List<IEdge>();
      for (int i = 0; i < numFins; i++)
      {
        edges.Add(fins[i].Edge);
      }
      IList<IList<IEdge>> chains;
      IList<Pair<Point3D, Point3D>> chainRanges;
      // Only the first chain found is walked.
      if (!EdgeHelper.TryAssortByChains((ICollection<IEdge>)edges, out chains, out chainRanges))
      {
        return false;
      }
      IList<IEdge> chain = chains[0];
      if (section.Points.Count == 0)
      {
        return false;
      }
      int sPos = 0;
      // Finds the edge of the chain that starts or ends exactly at the first point, and puts the
      // matching blend point first.
      for (int i = 0; i < numFins; i++)
      {
        Point3D regiSP = Point3D.UnDefined;
        if (chain[i].StartVertexPoint == unTransform1 * section.Points[0].Point)
        {
          regiSP = chain[i].StartVertexPoint;
        }
        else if (chain[i].EndVertexPoint == unTransform1 * section.Points[0].Point)
        {
          regiSP = chain[i].EndVertexPoint;
        }
        if (regiSP.IsSet)
        {
          sPos = i;
          foreach (BlendPoint bp in oset1)
          {
            if (unTransform1 * bp.Point == regiSP)
            {
              if (!newPoints.Contains(bp))
              {
                newPoints.Add(bp);
                // Leaving the loop right after removal avoids continuing an enumeration of the set
                // that has just been changed.
                oset1.Remove(bp);
                break;
              }
            }
          }
          break;
        }
      }
      if (newPoints.Count == 0)
      {
        return false;
      }
      // Each step asks for the edge after the current one on the current fin's face and takes the
      // first unused point near the connecting point; the fin index wraps to 0 after the last fin.
      int nextFin = sPos;
      Point3D curPos = unTransform1 * newPoints[0].Point;
      IEdge nextEdge = chain[sPos];
      for (int i = 0; i < numFins; i++)
      {
        Point3D point;
        IEdge edge;
        bool foundNext = ConnectivityHelper.GetNextEdge(nextEdge, fins[nextFin].Face, curPos, out edge, out point);

        nextFin = (nextFin < numFins - 1) ? (nextFin + 1) : 0;
        nextEdge = edge;
        // When no next edge is found, curPos stays put and no point is added for this step.
        if (foundNext)
        {
          double prec = section.SectionPrecision;
          foreach (BlendPoint bp in oset1)
          {
            if ((unTransform1 * bp.Point).IsInVicinity(point, prec))
            {
              newPoints.Add(bp);
              oset1.Remove(bp);
              break; // Same Blend Point cannot be used twice.
            }
          }
          curPos = point;
        }
      }
      // The walk order becomes the section's point order, possibly with fewer points than before.
      section.Points = newPoints;
      return true;
    }

    /// <summary>
    /// Orders a section's points along its fins: the first fin contributes its end vertices, every
    /// fin contributes the points on its edge sorted in fin direction, and the list is finally
    /// rotated so the original first point stays first.
    /// </summary>
    public bool MarshalSectionPoints(IUILoftSection section)
    {
      Set<BlendPoint> orderedPoints = new Set<BlendPoint>(section.Points);
      IList<BlendPoint> newPoints = new List<BlendPoint>();
      IList<IFin> fins = section.Fins;
      int numFins = (fins == null) ? 0 : fins.Count;
      bool inOrder = true;
      Matrix transform = Matrix.Identity;
      Matrix unTransform = Matrix.Identity;
      IFace secFace = null;
      if (section.NominalFace != null)
      {
        secFace = section.NominalFace.ModelerFace;
      }
      else
      {
        secFace = section.FindSectionFace().First;
      }
      // Without a nominal face or a findable section face, nothing can be ordered.
      if (secFace == null)
      {
        return false;
      }
      // transform maps fin vertices into the points' space and unTransform maps points back onto
      // the edges; both stay identity for an untransformed face.
      if (secFace is TransformedFace)
      {
        transform = ((TransformedFace)secFace).Transform;
        unTransform = transform.Inverse;
      }
      for (int i = 0; i < numFins; i++)
      {
        Point3D startPt = transform * FinHelper.StartVertexPoint(fins[i]);
        Point3D endPt = transform * FinHelper.EndVertexPoint(fins[i]);
        // Only the first fin has its vertices placed here; later fins pick up their vertices as
        // points on their edge in the next pass.
        bool doneForStart = i > 0;
        bool doneForEnd = false;
        using (var modifier = CollectionHelper.GetModifier(orderedPoints))
        {
          foreach (BlendPoint bp in orderedPoints)
          {
            Point3D pt = bp.Point;
            // A single fin forms a closed loop, so only its start point is needed, and it counts
            // as both ends.
            if (numFins == 1 && pt == startPt)
            {
              newPoints.Add(bp);
              modifier.Remove(bp);
              doneForStart = doneForEnd = true;
            }
            else if (!doneForStart && startPt == pt)
            {
              // When the end was found first, the start is inserted before it, so the list reads
              // start, end.
              if (doneForEnd)
              {
                newPoints.Insert(newPoints.Count - 1, bp);
              }
              else
              {
                newPoints.Add(bp);
              }
              modifier.Remove(bp);
              doneForStart = true;
            }
            else if (!doneForEnd && endPt == pt && i == 0)
            {
              newPoints.Add(bp);
              modifier.Remove(bp);
              doneForEnd = true;
            }
            if (doneForStart && doneForEnd)
            {
              break;
            }
          }
        }
        // add points lying in middle of edge and sort them by params
        IList<BlendPoint> newPointsOnEdge = new List<BlendPoint>();
        // Collects points on the fin's edge, including its vertices, with parameters projected
        // when missing and clamped to the edge range; removals go through the modifier while the
        // set is enumerated.
        using (var modifier = CollectionHelper.GetModifier(orderedPoints))
        {
          foreach (BlendPoint bp in orderedPoints)
          {
            Point3D pt = bp.Point;
            IEdge edge = fins[i].Edge;
            if (edge.ContainsPoint(unTransform * pt) || edge.StartVertexPoint == unTransform * pt || edge.EndVertexPoint == unTransform * pt)
            {
              ICurve curve = fins[i].Edge.Curve;
              if (!bp.Param.HasValue)
              {
                bp.Param = curve.ProjectPoint(unTransform * pt).Param;
              }
              bp.Param = fins[i].Edge.Clamp(bp.Param.Value);
              int j = newPointsOnEdge.Count;
              bool accepted = true;
              // accepted is the fin's direction: forward fins sort by ascending parameter and
              // reversed fins by descending.
              accepted = !fins[i].IsReversed;
              for (int k = 0; k < newPointsOnEdge.Count; k++)
              {
                bool currentAccept = accepted;
                double tcParam = newPointsOnEdge[k].Param.Value;
                double paramk = bp.Param.Value;
                // The new point goes before the first point that follows it in fin direction, e.g.
                // forward params 0.2 and 0.7 with a new 0.5 give 0.2, 0.5, 0.7.
                if (currentAccept == (tcParam > paramk))
                {
                  j = k;
                  break;
                }
              }
              newPointsOnEdge.Insert(j, bp);
              modifier.Remove(bp);
            }
          }
        }
        // add collected points to newPoints list
        for (int j = 0; j < newPointsOnEdge.Count; j++)
        {
          BlendPoint bp = newPointsOnEdge[j];
          // The parameter is cleared so a later call projects the point again.
          bp.Param = null;
          if (numFins == 1)
          {
            newPoints.Add(bp);
            continue;
          }
          else if (inOrder)
          {
            // On the first fin each point goes just before the last element, keeping start, sorted
            // edge points, end: [s, e] becomes [s, a, e], then [s, a, b, e].
            int jj = newPoints.Count - 1;
            if (i > 0)
            {
              int ind = j;
              if (ind > 0)
              {
                // On later fins each further point follows the previous one from the same fin.
                jj = newPoints.IndexOf(newPointsOnEdge[ind - 1]) + 1;
              }
            }
            newPoints.Insert(jj, bp);
          }
          else
          {
            // The first point of a later fin goes to the front if that fin's edge reaches the
            // list's first point, i.e. it closes the loop; otherwise it is appended, and the rest
            // of the fin then follows it.
            if ((newPoints.Count > 0) && fins[i].Edge.ContainsPoint(unTransform * newPoints[0].Point))
            {
              newPoints.Insert(0, bp);
            }
            else
            {
              newPoints.Add(bp);
            }
            inOrder = true;
          }
        }
        // Reset so that the first point of the next fin takes the front-or-end decision.
        inOrder = false;
      }
      // sort points by edges
      if (section.Points.Count == 0)
      {
        return false;
      }
      // The new list is rotated so the section's original first point becomes first again.
      int index = newPoints.IndexOf(section.Points[0]);
      section.Points = newPoints;
      if (!ShiftPoints(section, index))
      {
        return false;
      }
      return true;
    }
    #endregion
  }
}
