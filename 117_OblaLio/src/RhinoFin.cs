/*
 * Wraps a native brep trim as an IForeignFin and reads its loop, edge, neighbours, partner, sense
 * and 2d curve on demand through the trim's brep indices. GetFin is the only way in, since the
 * constructor is private. It caches a single wrapper per native address under a lock, so reference
 * Equals works, and the 2d curve is also kept once found. The static helpers work on flat x, y, z
 * lists: they clamp 2d points into a surface's parameter box, remove extra copies of repeated
 * interior knots through the modeler service, and turn a collinear control polygon into a
 * two-point linear B-spline.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

internal class RhinoFin : IForeignFin
{
   private unsafe ON_BrepTrim* m_fin;
   private ITrimmedCurve m_trimmed2dCurve;
   public static unsafe RhinoFin GetFin(ON_BrepTrim* fin)
   {
      RhinoFin ret = null;
      if (fin == null)
      {
         return null;
      }

      var key = new IntPtr(fin);
      lock (m_finTable)
      {
         ret = null;
         if (!m_finTable.TryGetValue(key, out ret))
         {
            ret = new RhinoFin(fin);
            m_finTable[key] = ret;
         }

         return ret;
      }
   }

   public virtual IForeignLoop Loop
   {
      get => GetLoop();
      set
      {
         throw new NotImplementedException($"Not implemented");
      }
   }

   public virtual IForeignEdge Edge
   {
      get => GetEdge();
      set
      {
         throw new NotImplementedException("Not implemented");
      }
   }

   public virtual IForeignFin Previous
   {
      get => GetNeighbour(-1);
      set
      {
         throw new NotImplementedException("Not implemented");
      }
   }

   public virtual IForeignFin Next
   {
      get => GetNeighbour(1);
      set
      {
         throw new NotImplementedException("Not implemented");
      }
   }

   public virtual IForeignFin Partner
   {
      get => GetPartner();
      set
      {
         throw new NotImplementedException("Not implemented");
      }
   }

   public virtual bool IsReversed
   {
      get => GetIsReversed();
      set
      {
         throw new NotImplementedException("Not implemented");
      }
   }

   public virtual ITrimmedCurve Trimmed2dCurve
   {
      get => GetTrimmed2dCurve();
      set
      {
         throw new NotImplementedException("Not implemented");
      }
   }

   public virtual bool Equals(IForeignFin other)
   {
      return this == other;
   }

   /// <summary>
   /// Clamps, in place, the first value of each triple into the U range and the second into the V
   /// range, leaving the third alone. With U in [0, 1] and V in [0, 2], (1.2, -0.5, 0) becomes (1,
   /// 0, 0). Trailing values that do not form a full triple are skipped.
   /// </summary>
   public static void Clamp2DTrimmedCurve(ISurface surf, IList<double> verticesList)
   {
      var paramU = surf.ParameterizationU.Range;
      var UMin = paramU.Low;
      var paramU1 = surf.ParameterizationU.Range;
      var UMax = paramU1.High;
      var paramV = surf.ParameterizationV.Range;
      var VMin = paramV.Low;
      var paramV1 = surf.ParameterizationV.Range;
      var VMax = paramV1.High;
      for (int i = 0, pntInd = 0; pntInd < verticesList.Count / 3; pntInd++, i += 3)
      {
         if (verticesList[i] < UMin)
         {
            verticesList[i] = UMin;
         }
         else if (verticesList[i] > UMax)
         {
            verticesList[i] = UMax;
         }

         var vInd = i + 1;
         if (verticesList[vInd] < VMin)
         {
            verticesList[vInd] = VMin;
         }
         else if (verticesList[vInd] > VMax)
         {
            verticesList[vInd] = VMax;
         }
      }
   }

   /// <summary>
   /// Expects knotsList flattened with repeats, and verticesList holding ctrlPntsNum triples; null
   /// weights become all 1. verticesList is cleared and refilled with the remaining points, and the
   /// curve is built with order degree + 1.
   /// </summary>
   public static ITrimmedCurve RemoveCurveKnots(int degree, int ctrlPntsNum, IList<double> knotsList, IList<double> verticesList, IList<double> weightsList, double tol)
   {
      IList<Point3D> ctrlPntsList = new List<Point3D>(ctrlPntsNum);
      var ind = 1;
      for (var k = ctrlPntsNum; k > 0; k--)
      {
         var pnt = new Point3D(verticesList[ind - 1] / 1, verticesList[ind] / 1, verticesList[ind + 1] / 1);
         ctrlPntsList.Add(pnt);
         ind += 3;
      }

      if (weightsList == null)
      {
         weightsList = new List<double>();
         for (var k = ctrlPntsNum; k > 0; k--)
         {
            weightsList.Add(1);
         }
      }

      ICollection<Pair<double, int>> knotMulList = new List<Pair<double, int>>();
      // Collects each interior knot with multiplicity above 1 and asks to remove all but one copy.
      // With degree 3, 7 points and knots [0,0,0,0,1,1,2,3,3,3,3], knot 1 at i=4 ends with nxtInd
      // 6, so mult 2 gives the pair (1, 1). Knot 2 has mult 1 and is skipped.
      for (var i = degree + 1; i < ctrlPntsNum;)
      {
         var knot = knotsList[i];
         var nxtInd = i + 1;
         if (Accuracy.EqualDoubles(knotsList[nxtInd], knot))
         {
            while (nxtInd < ctrlPntsNum)
            {
               ++nxtInd;
               if (!Accuracy.EqualDoubles(knotsList[nxtInd], knot))
               {
                  break;
               }
            }
         }

         var mult = nxtInd - i;
         if (mult > 1)
         {
            Pair<double, int> knotMul = new Pair<double, int>(knot, mult - 1);
            knotMulList.Add(knotMul);
         }

         i = nxtInd;
      }

      var remCtrlPntsNum = 0;
      // Each call gets the point count left after earlier removals. cnt goes in as the requested
      // number of removals, and on success its value afterwards is added to the total. A failed
      // call leaves the total unchanged.
      foreach (var knotMul in knotMulList)
      {
         var knot = knotMul.First;
         var cnt = knotMul.Second;
         var num = ctrlPntsNum - remCtrlPntsNum;
         var success = Rhino.ModelerService().RemoveSplineKnot(degree, num, knotsList, ctrlPntsList, weightsList, knot, ref cnt,
            tol);
         if (success)
         {
            remCtrlPntsNum += cnt;
         }
      }

      verticesList.Clear();
      var pointIndex = 0;
      // Only the first remainingCount points of ctrlPntsList are written back; with 7 points and 1
      // removed, 6 triples (18 values) go out.
      var remainingCount = ctrlPntsNum - remCtrlPntsNum;
      if (0 < remainingCount)
      {
         do
         {
            verticesList.Add(ctrlPntsList[pointIndex].X / 1);
            verticesList.Add(ctrlPntsList[pointIndex].Y / 1);
            verticesList.Add(ctrlPntsList[pointIndex].Z / 1);
            pointIndex = pointIndex + 1;
         } while (pointIndex < remainingCount);
      }

      return Rhino.Modeler().CreateTrimmedBSplineCurve(degree + 1, remainingCount, knotsList, verticesList, weightsList, Accuracy.LengthAccuracy, 1E-10);
   }

   /// <summary>
   /// Sets lineSeg and returns true only when there are at least two points, the first and last
   /// differ, and each interior point lies within 1e-6 of its projection onto the segment between
   /// them. Otherwise lineSeg stays null.
   /// </summary>
   public static bool IsLineSegment(IList<double> verticesList, ref ITrimmedCurve lineSeg)
   {
      lineSeg = null;
      IList<Point3D> ctrlPntsList = new List<Point3D>();
      int ind;
      var verCnt = 0;
      if (0 < verticesList.Count / 3)
      {
         ind = 1;
         do
         {
            var pnt = new Point3D(verticesList[ind - 1], verticesList[ind], verticesList[ind + 1]);
            ctrlPntsList.Add(pnt);
            ++verCnt;
            ind = ind + 3;
         } while (verCnt < verticesList.Count / 3);
      }

      if (ctrlPntsList.Count < 2)
      {
         return false;
      }

      var endPt = ctrlPntsList[0];
      var startPt = ctrlPntsList[ctrlPntsList.Count - 1];
      if (startPt == endPt)
      {
         return false;
      }

      var lineSegment = LineSegment.Create(endPt, startPt);
      if (lineSegment == null)
      {
         return false;
      }

      for (ind = 1; ind < ctrlPntsList.Count - 1; ++ind)
      {
         var pt = ctrlPntsList[ind];
         var projPt = lineSegment.ProjectPoint(pt).Point;
         if (Point3D.GetDistanceOfTwoPoints(pt, projPt) > 1E-06)
         {
            return false;
         }
      }

      // Knots [0, 0, 1, 1] with two points and null weights describe an order-2, degree-1 curve
      // from the first triple to the last one.
      IList<double> knotList = new List<double>();
      knotList.Add(0);
      knotList.Add(0);
      knotList.Add(1);
      knotList.Add(1);
      IList<double> verList = new List<double>();
      IList<double> weightList = null;
      verList.Add(verticesList[0]);
      verList.Add(verticesList[1]);
      verList.Add(verticesList[2]);
      verList.Add(verticesList[verticesList.Count - 3]);
      verList.Add(verticesList[verticesList.Count - 2]);
      verList.Add(verticesList[verticesList.Count - 1]);
      lineSeg = Rhino.Modeler().CreateTrimmedBSplineCurve(2, 2, knotList, verList, weightList, Accuracy.LengthAccuracy, 1E-10);
      return true;
   }

   private unsafe RhinoFin(ON_BrepTrim* fin)
   {
      m_fin = fin;
      m_trimmed2dCurve = null;
   }

   private static readonly WeakDictionary<nint, RhinoFin> m_finTable = new WeakDictionary<nint, RhinoFin>(CompactionPolicy.Periodic, 100);

   /// <summary>
   /// The body is looked up through the trim's brep on each read, unlike the 2d curve, which is
   /// kept once found.
   /// </summary>
   public virtual unsafe IForeignBody Body => RhinoBody.GetBody(m_fin->m_brep);

   public virtual IForeignFace Face => Loop?.Face;

   // The fin's loop, edge, neighbours, partner, sense and 2d curve, read from the native trim (openNURBS's
   // ON_BrepTrim; the toolkit is a stand-in here).
   private unsafe IForeignLoop GetLoop()
   {
      ON_Brep* brep = m_fin->m_brep;
      return brep == null ? null : RhinoLoop.GetLoop(brep->m_L.At(m_fin->m_li));
   }

   private unsafe IForeignEdge GetEdge()
   {
      ON_Brep* brep = m_fin->m_brep;
      return brep == null ? null : RhinoEdge.GetEdge(brep->m_E.At(m_fin->m_ei));
   }

   /// <summary>
   /// The fin before (step -1) or after (step 1) this one in its loop; the loop is closed, so the last
   /// fin's next is the first.
   /// </summary>
   private unsafe IForeignFin GetNeighbour(int step)
   {
      ON_Brep* brep = m_fin->m_brep;
      if (brep == null) return null;
      ON_BrepLoop* loop = brep->m_L.At(m_fin->m_li);
      if (loop == null) return null;
      int count = loop->m_ti.Count();
      // The modulo wraps the index: with four fins, step -1 from index 0 gives (0 - 1 + 4) % 4 =
      // 3. A trim missing from its loop's list gives null.
      for (int i = 0; i < count; ++i)
      {
         if (brep->m_T.At(loop->m_ti.m_a[i]) == m_fin)
            return GetFin(brep->m_T.At(loop->m_ti.m_a[(i + step + count) % count]));
      }
      return null;
   }

   /// <summary>
   /// The other fin of the fin's edge; none when the edge does not have exactly two fins (an open or
   /// non-manifold edge).
   /// </summary>
   private unsafe IForeignFin GetPartner()
   {
      ON_Brep* brep = m_fin->m_brep;
      if (brep == null) return null;
      ON_BrepEdge* edge = brep->m_E.At(m_fin->m_ei);
      if (edge == null || edge->m_ti.Count() != 2) return null;
      ON_BrepTrim* first = brep->m_T.At(edge->m_ti.m_a[0]);
      ON_BrepTrim* second = brep->m_T.At(edge->m_ti.m_a[1]);
      // The partner comes through GetFin's cache, so callers get the same wrapper object.
      return GetFin(first == m_fin ? second : first);
   }

   private unsafe bool GetIsReversed()
   {
      // m_bRev3d tells whether the trim runs against its edge's direction.
      return m_fin->m_bRev3d;
   }

   /// <summary>
   /// The 2d curve the body converted for the trim's 2d curve index; none if it converted none.
   /// </summary>
   private unsafe ITrimmedCurve GetTrimmed2dCurve()
   {
      // Only a found curve is kept; while the body has no entry for m_c2i, each call repeats the
      // lookup.
      if (m_trimmed2dCurve == null)
      {
         RhinoBody body = RhinoBody.GetBody(m_fin->m_brep);
         if (body != null && body.Curve2dIndexMapCurve != null)
            body.Curve2dIndexMapCurve.TryGetValue(m_fin->m_c2i, out m_trimmed2dCurve);
      }
      return m_trimmed2dCurve;
   }
}
