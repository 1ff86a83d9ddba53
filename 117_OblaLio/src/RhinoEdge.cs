/*
 * Wraps a native brep edge pointer as an IForeignEdge whose setters and AddFin throw, and whose
 * identity is the pointer, not the wrapper object. The static helpers read an ISpline's B-spline
 * data and expand its knots by multiplicity into a flat list. RemoveCurveKnots then hands those
 * knots, coordinates and weights to RhinoFin.RemoveCurveKnots, while CheckCurveSharp tests each
 * distinct interior knot for a tangent break. Both helpers return null for a non-spline curve.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

internal partial class RhinoEdge : RhinoTopology, IForeignEdge
{
   private unsafe ON_BrepEdge* m_edge;
   private ITrimmedCurve m_trimmedCurve;
   /// <summary>
   /// A null pointer gives null. Otherwise no cache is consulted, so two calls for one edge give
   /// two objects, and they are equal only through Equals.
   /// </summary>
   public static unsafe RhinoEdge GetEdge(ON_BrepEdge* edge)
   {
      return edge == null ? null : new RhinoEdge(edge);
   }

   public virtual bool IsReversed => false;

   public virtual ITrimmedCurve TrimmedCurve
   {
      get => GetTrimmedCurve();
      set
      {
         throw new NotImplementedException("Not implemented");
      }
   }

   public virtual IForeignVertex Start
   {
      get => GetVertex(0);
      set
      {
         throw new NotImplementedException("Not implemented");
      }
   }

   public virtual IForeignVertex End
   {
      get => GetVertex(1);
      set
      {
         throw new NotImplementedException("Not implemented");
      }
   }

   public virtual bool IsSoft => false;

   public virtual void AddFin(IForeignFin fin)
   {
      throw new NotImplementedException("Not implemented");
   }

   public virtual unsafe bool Equals(IForeignEdge other)
   {
      if (other == null)
      {
         return false;
      }

      if (other == this)
      {
         return true;
      }

      // Wrappers of the same native edge compare equal even when they are different objects;
      // another IForeignEdge implementation never does.
      return other is RhinoEdge rhinoEdge && m_edge == rhinoEdge.m_edge;
   }

   public override unsafe int GetHashCode()
   {
      // Hashing the address keeps the hash consistent with Equals, which compares only m_edge.
      var key = new IntPtr(m_edge);
      return key.GetHashCode();
   }

   /// <summary>
   /// Also returns null when the spline yields no B-spline data, because newTrimmedCurve then keeps
   /// its initial null.
   /// </summary>
   public static ITrimmedCurve RemoveCurveKnots(ITrimmedCurve trimmedCurve, double tol)
   {
      var spl = trimmedCurve.GetCurve<ISpline>();
      if (spl == null)
      {
         return null;
      }

      var data = spl.GetBSplineData();
      ITrimmedCurve newTrimmedCurve = null;
      IList<double> knotsList = new List<double>();
      IList<double> ctrlPntsList = new List<double>();
      IList<double> weightsList = new List<double>();
      if (data != null)
      {
         var deg = data.Degree;
         // VertexArray holds x, y and z per control point, so 21 values give 7 points; integer
         // division drops any leftover values.
         var numCtrlPnts = data.VertexArray.Length / 3;
         // For example, distinct knots [0, 1, 2] with multiplicities [3, 1, 3] expand to [0, 0, 0,
         // 1, 2, 2, 2]. A multiplicity of zero or less adds nothing, because of the guard around
         // the do-while.
         for (var i = 0; i < data.KnotsArray.Length; i++)
         {
            var mul = data.KnotMultiplicityArray[i];
            if (0 < mul)
            {
               var m = mul;
               do
               {
                  knotsList.Add(data.KnotsArray[i]);
                  m = m - 1;
               } while (m > 0);
            }
         }

         for (var i = 0; i < data.VertexArray.Length; ++i)
         {
            ctrlPntsList.Add(data.VertexArray[i]);
         }

         if (data.WeightsArray != null)
         {
            for (var i = 0; i < data.WeightsArray.Length; i++)
            {
               weightsList.Add(data.WeightsArray[i]);
            }
         }
         else if (0 < numCtrlPnts)
         {
            var cnt = numCtrlPnts;
            do
            {
               weightsList.Add(1);
               cnt = cnt - 1;
            } while (cnt > 0);
         }

         // RhinoFin.RemoveCurveKnots clears and refills ctrlPntsList, which is only this local
         // list.
         newTrimmedCurve = RhinoFin.RemoveCurveKnots(deg, numCtrlPnts, knotsList, ctrlPntsList, weightsList, tol);
      }

      return newTrimmedCurve;
   }

   /// <summary>
   /// Returns the interior knots where the left and right tangents meet with cos below cos(85°),
   /// so bends sharper than about 85° from straight are reported. Non-spline curves give null.
   /// </summary>
   public static ICollection<double> CheckCurveSharp(ITrimmedCurve trimmedCurve)
   {
      var spl = trimmedCurve.GetCurve<ISpline>();
      if (spl == null)
      {
         return null;
      }

      var data = spl.GetBSplineData();
      ICollection<double> knotsCol = new List<double>();
      IList<double> knotsList = new List<double>();
      if (data != null)
      {
         var deg = data.Degree;
         var numCtrlPnts = data.VertexArray.Length / 3;
         for (var i = 0; i < data.KnotsArray.Length; i++)
         {
            var mul = data.KnotMultiplicityArray[i];
            if (0 < mul)
            {
               var m = mul;
               do
               {
                  knotsList.Add(data.KnotsArray[i]);
                  m = m - 1;
               } while (m > 0);
            }
         }

         // The cosine of 85° is about 0.087. Tangents at 90° (dot 0) are reported, and tangents at
         // 80° (dot about 0.17) are not.
         var angTol = AngleHelper.ToRadians(85);
         var cosAngTol = Math.Cos(angTol);
         // The loop scans flat indices deg+1 to numCtrlPnts-1. With degree 3, 7 points and knots
         // [0,0,0,0,1,1,2,3,3,3,3], i=4 tests knot 1, the skip moves i to 6, knot 2 is tested, and
         // i becomes 7.
         for (var i = deg + 1; i < numCtrlPnts;)
         {
            var pt = knotsList[i];
            var nxtInd = i + 1;
            var tanDir1 = spl.EvaluateDerivative(pt, 1, SplineTangencySide.Left);
            var tanDir2 = spl.EvaluateDerivative(pt, 1, SplineTangencySide.Right);
            // Using the signed dot means turns beyond about 85°, up to a full reversal (cusp),
            // are reported.
            var dotDir = tanDir2.Direction;
            if (Vector.Dot(tanDir1.Direction, dotDir) < cosAngTol)
            {
               knotsCol.Add(pt);
            }

            // A repeated knot is tested only once: nxtInd moves past each equal value, and the
            // search stops at numCtrlPnts at the latest.
            if (Accuracy.EqualDoubles(knotsList[nxtInd], pt))
            {
               while (nxtInd < numCtrlPnts)
               {
                  ++nxtInd;
                  if (!Accuracy.EqualDoubles(knotsList[nxtInd], pt))
                  {
                     break;
                  }
               }
            }

            i = nxtInd;
         }
      }

      return knotsCol;
   }
}
