using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Collections.Generic;

namespace OblaLio.TranslatorUtilities
{
    public class GeometryUtilities
    {
        /// <summary>
        /// Quadrilateral panels that are projections from polar geometries can lose C1 continuity along the periodic direction,
        /// this method will adjust the control vertices such that the continuity is restored.
        /// </summary>
        /// <param name="nu">Number of vertices in U direction</param>
        /// <param name="nv">Number of vertices in V direction</param>
        /// <param name="vtxList">Vertices of a mesh</param>
        /// <param name="dir">Adjust the vertices along which direction</param>
        /// <param name="tol">Adjust the vertex if the adjusted result is within tol</param>
        public static bool AdjustQuasiG1Continuity(int nu, int nv, IList<double> vtxList, int dir, double tol)
        {
            if (vtxList == null)
            {
                return false;
            }

            // The list holds packed x,y,z triples, so a count not divisible by 3 drops the
            // trailing values, and nu*nv must match the number of whole points.
            int nvtx = vtxList.Count / 3;
            if (nu * nv != nvtx)
            {
                return false;
            }

            IList<Point3D> vts = new List<Point3D>();
            for (int ord = 0; ord < nvtx; ord++)
            {
                Point3D pt = new Point3D(vtxList[3 * ord], vtxList[3 * ord + 1], vtxList[3 * ord + 2]);
                vts.Add(pt);
            }
            // Vertices are stored V-fastest: index nv*i + j is row i in U and column j in V. A dir
            // other than 0 or 1 changes nothing and the list is rewritten unchanged.
            if (dir == 0)
            {
                if (nu < 4) return false;
                //Only for periodic U surface
                //Adjust U=2 vertices and U=nu-2 vertices. (0-based)
                for (int j = 0; j < nv; j++)
                {
                    // The first and last U rows must already coincide within LengthAccuracy;
                    // otherwise the surface is not closed in U and nothing is adjusted.
                    if (Point3D.GetDistanceOfTwoPoints(vts[j], vts[nvtx - nv + j]) > Accuracy.LengthAccuracy)
                        return false;
                }
                for (int j = 0; j < nv; j++)
                {
                    // p1 and p2 are the neighbours of the seam row on either side (rows 1 and
                    // nu-2), so the seam point is moved onto the line through them to make the
                    // tangent continuous.
                    Point3D p1 = vts[nv + j];
                    Point3D p2 = vts[nvtx - 2 * nv + j];
                    Point3D p0 = vts[j];
                    // Equal neighbours give no direction for a line; the column is accepted only
                    // if it has collapsed to that single point, as at a pole.
                    if (p1 == p2)
                    {
                        for (int k = 0; k < nu; k++)
                        {
                            if (Point3D.GetDistanceOfTwoPoints(vts[nv * k + j], p1) > Accuracy.LengthAccuracy)
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // Both copies of the seam vertex get the same projected point, which keeps
                        // the seam closed after the move.
                        Point3D pp = new Line(p1, (p2 - p1).Direction).ProjectPoint(p0).Point;
                        if (Point3D.GetDistanceOfTwoPoints(p0, pp) < tol)
                        {
                            vts[j] = pp;
                            vts[nvtx - nv + j] = pp;
                        }
                        else
                        {
                            // Returning here leaves vtxList untouched even if earlier columns were
                            // adjusted in vts, because the copy back only runs at the end.
                            return false; //Cannot make sure quasi G1 continuity was held.
                        }
                    }
                }
            }
            else if (dir == 1)
            {
                if (nv < 4) return false;
                //Only for periodic V surface
                //Adjust V=2 vertices and V=nv-2 vertices. (0-based)
                for (int i = 0; i < nu; i++)
                {
                    // For V, the seam is the first and last entry of each row (j = 0 and j =
                    // nv-1), which must coincide before anything is moved.
                    if (Point3D.GetDistanceOfTwoPoints(vts[nv * i], vts[nv * i + nv - 1]) > Accuracy.LengthAccuracy)
                        return false;
                }
                for (int i = 0; i < nu; i++)
                {
                    Point3D p1 = vts[nv * i + 1];
                    Point3D p2 = vts[nv * i + nv - 2];
                    Point3D p0 = vts[nv * i];
                    if (p1 == p2)
                    {
                        for (int j = 0; j < nv; j++)
                        {
                            if (Point3D.GetDistanceOfTwoPoints(vts[nv * i + j], p1) > Accuracy.LengthAccuracy)
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        Point3D pp = new Line(p1, (p2 - p1).Direction).ProjectPoint(p0).Point;
                        if (Point3D.GetDistanceOfTwoPoints(p0, pp) < tol)
                        {
                            vts[nv * i] = pp;
                            vts[nv * i + nv - 1] = pp;
                        }
                        else
                        {
                            return false; //Cannot make sure quasi G1 continuity was held.
                        }
                    }
                }
            }
            // Reached only when every seam vertex was either projected within tol or already lay
            // on a degenerate pole, so callers see all of the changes or none of them.
            vtxList.Clear();
            for (int i = 0; i < nvtx; i++)
            {
                vtxList.Add(vts[i].X);
                vtxList.Add(vts[i].Y);
                vtxList.Add(vts[i].Z);
            }
            return true;
        }

        /// <summary>
        /// If you want to export an IGES translator, this function will help get BSpline data. We couldn't feed a lot of
        /// different BSPlines to IGES geometries, so the only feasible idea is converting all the different splines to BSpline surfaces and curves.
        /// </summary>
        /// <param name="trCurve"></param>
        /// <param name="bsplineData"></param>
        /// <returns>the BSpline curve or null</returns>
        public static ISpline GetSplineCurveAndData(ITrimmedCurve trCurve, out BSplineData bsplineData)
        {
            bsplineData = null;
            // A curve that is already a spline is used directly when it can supply B-spline data;
            // otherwise the modeler converts the trimmed curve within LengthAccuracy.
            var splineCurve = trCurve.Curve as ISpline;
            if (splineCurve != null)
                bsplineData = splineCurve.GetBSplineData();
            if (bsplineData != null)
                return splineCurve;
            // This cast assumes the current default modeler implements ISketchModeler.
            splineCurve = ((ISketchModeler)DefaultModeler.Modeler).ConvertToSpline(trCurve, false, Accuracy.LengthAccuracy);
            if (splineCurve != null)
                bsplineData = splineCurve.GetBSplineData();
            if (bsplineData != null)
                return splineCurve;
            return null;
        }
    }
}
