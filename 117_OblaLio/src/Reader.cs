/*
 * Turns geometry from a native model, reached through unsafe pointers, into solid, sheet, curve
 * and facet bodies for the modeler held in m_model and m_rhino, and holds helpers that tidy that
 * geometry up. TransformMesh, TransformCurve, TransformPoint and TransformSurface each look up the
 * object pointer in m_processedGeometry, convert it once, then append the pointer and its name to
 * m_processedGeometry and m_instanceNameList together, so repeat visits are skipped and the two
 * lists stay parallel. ImportBrep takes either the foreign-body import route or ProcessBrep,
 * chosen by m_bUseTopoRoute. Disposing stops the modeler through m_rhino.
 */
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Debug = System.Diagnostics.Debug;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

#region Reader
unsafe partial class Reader : IDisposable
{
    #region Private Members

    /// <summary>
    /// Called only from Dispose(bool) when bDisposing is true, so the modeler is stopped on
    /// explicit disposal and not from a finalizer.
    /// </summary>
    private void DisposeModeler()
    {
        m_rhino.StopModeler();
    }

    #endregion

    #region Public Methods
    public ITranslationProgressReporter ProgressReporter()
    {
        return m_rhino.ProgressReporter();
    }

    public bool UseTopoRoute()
    {
        return m_bUseTopoRoute;
    }

    public int BrepCount()
    {
        return m_brepCount;
    }

    public int CurveCount()
    {
        return m_curveCount;
    }

    public int PointCount()
    {
        return m_pointCount;
    }

    public int SurfaceCount()
    {
        return m_surfaceCount;
    }

    /// <summary>
    /// Linear scan over every pointer recorded so far, so each lookup costs time in proportion to
    /// the number of objects already converted.
    /// </summary>
    public bool AlreadyProcessedGeometry(IntPtr ptr)
    {
        for (int i = 0; i < m_processedGeometry.Count; ++i)
        {
            if (ptr == m_processedGeometry[i]) return true;
        }
        return false;
    }

    /// <summary>
    /// Control points are stored u-major with v varying fastest (index = iu * nv + iv), three
    /// doubles each. dir 0 tests closure in u by comparing the first u row with the last; dir 1
    /// tests closure in v by comparing the first and last point of each row. Any other dir, a null
    /// vtxList or a count that does not equal nu * nv gives false.
    /// </summary>
    public bool IsClosedSurface(int du, int dv, int nu, int nv, IList<double> knotsUList, IList<double> knotsVList, IList<double> vtxList, int dir, double tol)
    {
        if (vtxList == null) return false;
        int nCtrlPts = vtxList.Count /3;
        if (nu * nv != nCtrlPts) return false;
        IList<Point3D> ctrlPtList = new List<Point3D>();
        for (int i = 1; i < nCtrlPts * 3; i += 3)
        {
            Point3D pt = new Point3D(vtxList[i - 1], vtxList[i], vtxList[i + 1]);
            ctrlPtList.Add(pt);
        }
        if (dir == 0)
        {
            // The end knots must repeat: knot 0 must equal knot du and the last knot must equal
            // the one du places before it; otherwise the surface is reported open without looking
            // at points.
            if ((Accuracy.EqualDoubles(knotsUList[0], knotsUList[du])) && (Accuracy.EqualDoubles(knotsUList[knotsUList.Count - du - 1], knotsUList[knotsUList.Count - 1])))
            {
                for (int i = 0; i < nv; ++i)
                {
                    Point3D pStart = ctrlPtList[i];
                    // For nu = 3, nv = 4 (12 points), i = 1 pairs point 1 with point 9, the same v
                    // column in the first and last u row.
                    Point3D pEnd = ctrlPtList[nCtrlPts - nv + i];
                    if (Point3D.GetDistanceOfTwoPoints(pStart, pEnd) > tol) return false;
                }
                return true;
            }
            return false;
        }

        if (dir == 1)
        {
            if ((Accuracy.EqualDoubles(knotsVList[0], knotsVList[dv])) && (Accuracy.EqualDoubles(knotsVList[knotsVList.Count - dv - 1], knotsVList[knotsVList.Count - 1])))
            {

                for (int i = 0; i < nu; ++i)
                {
                    // For nv = 4, row i = 2 compares point 11 (its last) with point 8 (its first).
                    Point3D pStart = ctrlPtList[nv - 1 + i * nv];
                    Point3D pEnd = ctrlPtList[i * nv];
                    if (Point3D.GetDistanceOfTwoPoints(pStart, pEnd) > tol) return false;
                }
                return true;
            }
            return false;
        }

        return false;
    }

    /// <summary>
    /// Returns null when the curve is not a spline or has no B-spline data; otherwise it builds
    /// flat lists and defers to the overload below.
    /// </summary>
    public ITrimmedCurve RemoveCurveKnots(ITrimmedCurve trimmedCurve, double tol)
    {
        ITrimmedCurve spTrimmedCurve = null;
        ISpline spline = trimmedCurve.GetCurve<ISpline>();
        if (spline == null) return null;
        BSplineData bsplineData = spline.GetBSplineData();
        IList<double> knotsList = new List<double>();
        IList<double> verticesList = new List<double>();
        IList<double> weightsList = new List<double>();
        if (bsplineData != null)
        {
            int degree = bsplineData.Degree;
            int nCtrlPnts = bsplineData.VertexArray.Length / 3;
            // Expands the compact knot form into a flat knot vector: knots {0, 1} with
            // multiplicities {4, 4} become 0,0,0,0,1,1,1,1. Entries with multiplicity 0 or less
            // add nothing.
            for (int i = 0; i < bsplineData.KnotsArray.Length; ++i)
            {
                int knotTimes = bsplineData.KnotMultiplicityArray[i];
                if (knotTimes > 0)
                {
                    for (int j = knotTimes; j > 0; --j)
                    {
                        knotsList.Add(bsplineData.KnotsArray[i]);
                    }
                }
            }
            for (int i = 0; i < bsplineData.VertexArray.Length; ++i)
            {
                verticesList.Add(bsplineData.VertexArray[i]);
            }
            if (bsplineData.WeightsArray != null)
            {
                for (int i = 0; i < bsplineData.WeightsArray.Length; ++i)
                {
                    weightsList.Add(bsplineData.WeightsArray[i]);
                }
            }
            else
            {
                // Non-rational data gets a weight of 1.0 for each control point so the overload
                // always receives one weight per point.
                for (int i = nCtrlPnts; i > 0; --i)
                {
                    weightsList.Add(1.0);
                }
            }
            spTrimmedCurve = RemoveCurveKnots(degree, nCtrlPnts, knotsList, verticesList, weightsList, tol);
        }
        return spTrimmedCurve;
    }

    /// <summary>
    /// The caller's verticesList is cleared and rewritten with the reduced control points, and
    /// knotsList and weightsList are passed to RemoveSplineKnot, so all three are read back after
    /// that call instead of being copied.
    /// </summary>
    public ITrimmedCurve RemoveCurveKnots(int degree, int ctrlPntsNum, IList<double> knotsList, IList<double> verticesList, IList<double> weightsList, double tol)
    {
        IList<Point3D> ctrlPointsList = new List<Point3D>(ctrlPntsNum);
        for (int i = 1; i < ctrlPntsNum * 3; i += 3)
        {
            Point3D pt = new Point3D(verticesList[i - 1], verticesList[i], verticesList[i + 1]);
            ctrlPointsList.Add(pt);
        }
        if (weightsList == null)
        {
            weightsList = new List<double>();
            for (int i = ctrlPntsNum; i > 0; --i)
            {
                weightsList.Add(1.0);
            }
        }
        ICollection<Pair<double, int>> paramList = new List<Pair<double, int>>();
        // Scans the interior knots from index degree + 1 and groups runs of equal values; each run
        // of length k records (value, k - 1), asking to keep a single copy. With degree 3 and
        // knots 0,0,0,0,1,1,1,2,2,2,2 (7 points), i = 4 finds three 1s, records (1, 2), then i = 7
        // ends the loop.
        for (int i = degree + 1; i < ctrlPntsNum;)
        {
            double val = knotsList[i];
            int j = i + 1;
            if (Accuracy.EqualDoubles(knotsList[j], val))
            {
                for (; j < ctrlPntsNum;)
                {
                    ++j;
                    if (!Accuracy.EqualDoubles(knotsList[j], val)) break;
                }
            }
            int times = j - i;
            if (times > 1)
            {
                Pair<double, int> param = new Pair<double, int>(val, times - 1);
                paramList.Add(param);
            }
            i = j;
        }

        int nRemoved = 0;

        // times is passed by reference and its returned value is what gets added to nRemoved, so
        // the control point count given to each later removal shrinks by the knots actually
        // removed, not by the number requested.
        foreach (Pair<double, int> param in paramList)
        {
            double val = param.First;
            int times = param.Second;
            int nCtrlPnts = ctrlPntsNum - nRemoved;
            bool bRes = Rhino.ModelerService().RemoveSplineKnot(degree, nCtrlPnts, knotsList, ctrlPointsList, weightsList, val, ref times, tol);
            if (bRes)
            {
                nRemoved += times;
            }
        }
        // Only the first ctrlPntsNum - nRemoved points are written back; with 7 points and 2
        // removals, points 0 to 4 are kept.
        verticesList.Clear();
        int finalNCtrlPnts = ctrlPntsNum - nRemoved;
        for (int i = 0; i < finalNCtrlPnts; ++i)
        {
            verticesList.Add(ctrlPointsList[i].X);
            verticesList.Add(ctrlPointsList[i].Y);
            verticesList.Add(ctrlPointsList[i].Z);
        }

        // The first argument is degree + 1, so a cubic passes 4.
        return Rhino.Modeler().CreateTrimmedBSplineCurve(degree + 1, finalNCtrlPnts, knotsList, verticesList, weightsList, Accuracy.LengthAccuracy, 1e-10);
    }

    public ISolidBody CreateAcisTrimmedSheet(ISurface surface, double precision, IList<ICollection<ITrimmedCurve>> loops)
    {
        // An empty loop list yields null without calling the model.
        if (loops.Count == 0) return null;
        return m_model.CreateTrimmedSheet(surface, precision, loops, true);
    }

    public void Directory(string directory)
    {
        m_directoryName = directory;
    }

    public string Directory()
    {
        return m_directoryName;
    }

    public void TransformMesh(ONX_Model* model, ON_ModelGeometryComponent* modelObj, string name, ON_Mesh* mesh, List<Triple<FacetBody, Matrix, Color>> facetBodyInfoList)
    {
        // Unlike the other Transform methods, a null object pointer is rejected here before the
        // lookup.
        if (modelObj == null) return;
        IntPtr ptr = new IntPtr(modelObj);
        if (!AlreadyProcessedGeometry(ptr))
        {
            RhinoColor rhinoColor = GetColor(modelObj);
            FacetBody facetBody = ProcessMesh(model, mesh);
            if (facetBody != null && !facetBody.IsEmpty)
            {
                // Gray is used when the object has no color; the facet body is given the identity
                // matrix.
                Color col = Color.Gray;
                if (rhinoColor != null) col = Color.FromArgb(rhinoColor.ARGB);
                Triple<FacetBody, Matrix, Color> facetInfo = new Triple<FacetBody, Matrix, Color>(facetBody, Matrix.Identity, col);
                facetBodyInfoList.Add(facetInfo);
            }
            // The object is recorded as processed even when the mesh gave no facets, so it is not
            // tried again. No count is kept for meshes.
            m_processedGeometry.Add(new IntPtr(modelObj));
            m_instanceNameList.Add(name);
        }
    }

    public void ImportBrep(ONX_Model* model, ON_Brep* brep, string name, RhinoColor color, List<ISolidBody> solidList)
    {
        if (UseTopoRoute())
        {
            IForeignBody foreignBody = BuildForeignBody(model, brep);
            ITranslationProgressReporter progressReporter = m_rhino.ProgressReporter();
            // The foreign body is disposed right after import whether or not a body came back.
            ISolidBody body = m_model.ImportBody(foreignBody, progressReporter, new ForeignBodyImporterOptions());
            (foreignBody as IDisposable)?.Dispose();
            if (body != null)
            {
                if (color != null)
                    body.RGB = color.ARGB;
                // Post-processing runs only when m_bUseParasolidModeler is false.
                if (!m_bUseParasolidModeler)
                {
                    PostProcessBody(body);
                }
                solidList.Add(body);
            }
            else
            {
		Trace.WriteLine("Failed to import geometry : " + name);
            }
        }
        else
            ProcessBrep(model, solidList, brep, color);
    }

    /// <summary>
    /// Acts only when m_improveImportedBodies is set and the body has exactly one face bounded by
    /// exactly one edge; that edge is split at its discontinuities through the modeler service.
    /// </summary>
    public void PostProcessBody(ISolidBody body)
    {
        if (m_improveImportedBodies && (body.Faces.Count == 1))
        {
            IFace face = body.Faces.GetFirstMember();
            if (face.Edges.Count == 1)
            {
                IEdge edge = face.Edges.GetFirstMember();
                Rhino.ModelerService().SplitEdgeAtDiscontinuity(edge, 1);
            }
        }
    }

    public void TransformCurve(ONX_Model* model, ON_ModelGeometryComponent* modelObj, string name, ON_NurbsCurve* curve, List<ISolidBody> solidList)
    {
        IntPtr ptr = new IntPtr(modelObj);
        if (!AlreadyProcessedGeometry(ptr))
        {
            // The counter rises only on the first visit to an object, so BrepCount-style totals
            // count distinct objects.
            ++m_curveCount;
            RhinoColor rhinoColor = GetColor(modelObj);
            ProcessCurve(model, solidList, curve, rhinoColor);
            m_processedGeometry.Add(new IntPtr(modelObj));
            m_instanceNameList.Add(name);
        }
    }

    public void TransformPoint(ONX_Model* model, ON_ModelGeometryComponent* modelObj, string name, ON_Point* onPoint, List<ISolidBody> solidList)
    {
        IntPtr ptr = new IntPtr(modelObj);
        if (!AlreadyProcessedGeometry(ptr))
        {
            ++m_pointCount;
            RhinoColor rhinoColor = GetColor(modelObj);
            ProcessPoint(model, solidList, onPoint, rhinoColor);
            m_processedGeometry.Add(new IntPtr(modelObj));
            m_instanceNameList.Add(name);
        }
    }

    public void TransformSurface(ONX_Model* model, ON_ModelGeometryComponent* modelObj, string name, ON_Surface* onSurf, List<ISolidBody> solidList)
    {
        IntPtr ptr = new IntPtr(modelObj);
        // A null surface is neither counted nor recorded, so a later call with the same object can
        // still convert it.
        if (!AlreadyProcessedGeometry(ptr) && onSurf != null)
        {
            ++m_surfaceCount;
            RhinoColor rhinoColor = GetColor(modelObj);
            ProcessSurface(model, solidList, onSurf, rhinoColor);
            m_processedGeometry.Add(new IntPtr(modelObj));
            m_instanceNameList.Add(name);
        }
    }

    public bool AllowImportHiddenComponents()
    {
        return m_bAllowImportHiddenComponents;
    }

    /// <summary>
    /// Sews every later body onto the first one; while the result still has more than one piece it
    /// sews again with an empty list at double, quadruple and then eight times the precision.
    /// mainSolid goes to output only if the last sew returned true, and fewer than two inputs leave
    /// output untouched.
    /// </summary>
    public void TrySewAcisBodies(IList<ISolidBody> input, double precision, IList<ISolidBody> output)
    {
        if (input.Count >= 2)
        {
            ISolidBody mainSolid = null;
            IList<ISolidBody> toolBodies = new List<ISolidBody>();
            foreach (ISolidBody body in input)
            {
                if (mainSolid == null)
                    mainSolid = body;
                else
                    toolBodies.Add(body);
            }
            bool bRet = mainSolid.Sew(toolBodies, precision, false);
            ICollection<ISolidBody> rejected = new List<ISolidBody>();
            if (mainSolid.PieceCount > 1)
                bRet = mainSolid.Sew(rejected, precision * 2, false);
            if (mainSolid.PieceCount > 1)
                bRet = mainSolid.Sew(rejected, precision * 4, false);
            if (mainSolid.PieceCount > 1)
                bRet = mainSolid.Sew(rejected, precision * 8, false);
            if (bRet)
                output.Add(mainSolid);
        }
    }
    /// <summary>
    /// Closed bodies go straight to output. Open bodies are split by a minimum check into those
    /// that pass and those that fail. Passing bodies are pre-stitched only when both groups are
    /// non-empty, then everything is stitched together. The return value is the last stitching
    /// result.
    /// </summary>
    public bool TrySewBodies(IList<ISolidBody> input, double precision, List<ISolidBody> output)
    {
        if (input.Count < 2)
        {
            // Zero or one body needs no sewing, so it is passed through and reported as success.
            output.AddRange(input);
            return true;
        }

        List<ISolidBody> checkClosedAndLeakyBodies = new List<ISolidBody>();
        List<ISolidBody> closedAndLeakyBodies = new List<ISolidBody>();
        List<ISolidBody> sewResults = new List<ISolidBody>();
        List<ISolidBody> stitchingResults = new List<ISolidBody>();

        foreach (ISolidBody body in input)
        {
            if (body.IsClosedBody)
            {
                output.Add(body);
            }
            else
            {
                if (body.Check(ModelerCheckLevel.MinimumAutochecks, false, null))
                {
                    checkClosedAndLeakyBodies.Add(body);
                }
                else
                {
                    closedAndLeakyBodies.Add(body);
                }
            }
        }

        // All inputs were closed and are already in output.
        if (checkClosedAndLeakyBodies.Count == 0 && closedAndLeakyBodies.Count == 0)
            return true;
        else if (checkClosedAndLeakyBodies.Count > 0 && closedAndLeakyBodies.Count == 0)
        {
            sewResults.AddRange(checkClosedAndLeakyBodies);
        }
        else if (checkClosedAndLeakyBodies.Count == 0 && closedAndLeakyBodies.Count > 0)
        {
            sewResults.AddRange(closedAndLeakyBodies);
        }
        else if (checkClosedAndLeakyBodies.Count > 0 && closedAndLeakyBodies.Count > 0)
        {
            Rhino.ModelerService().DoStitching(checkClosedAndLeakyBodies, precision, sewResults, true);
            sewResults.AddRange(closedAndLeakyBodies);
        }

        if (sewResults.Count == 0)
            return false;


        bool bRet = Rhino.ModelerService().DoStitching(sewResults, precision, stitchingResults, false);
        // When the joint stitch fails and failing bodies took part, any new body it created is
        // disposed, only the passing bodies are stitched again, and the failing ones go to output
        // unchanged.
        if (!bRet && closedAndLeakyBodies.Count > 0)
        {
            // fix ACIS rollback issue
            foreach (ISolidBody newBody in stitchingResults)
            {
                if (newBody != null && !newBody.IsDeleted && !sewResults.Contains(newBody))
                {
                    Debug.WriteLine("WARNING: Stitching -- ACIS rollback problem!");
                    newBody.Dispose();
                }
            }
            stitchingResults.Clear();
            bRet = Rhino.ModelerService().DoStitching(checkClosedAndLeakyBodies, precision, stitchingResults, false);
            output.AddRange(closedAndLeakyBodies);
        }
        foreach (ISolidBody body in stitchingResults)
        {
            if (body != null && !body.IsDeleted)
            {
                output.Add(body);
            }
        }

        // Any live input body that none of the paths above put in output is added, so no input is
        // lost.
        foreach (ISolidBody body in input)
        {
            if (body != null && !body.IsDeleted && !output.Contains(body))
            {
                Debug.WriteLine("WARNING: Stitching logic missed out a body!");
                output.Add(body);
            }
        }

        return bRet;
    }

    /// <summary>
    /// Estimates the largest gap between two curves by sampling five proportions (0, 0.25, 0.5,
    /// 0.75, 1) on each and projecting every sample onto the other curve. The result is the largest
    /// distance seen; a gap of 0.2 at one end and 0.5 in the middle gives 0.5.
    /// </summary>
    public static double ComputeDeviationBetween2TrimmedCurves(ITrimmedCurve trimmedCurve1, ITrimmedCurve trimmedCurve2)
    {
        double deviation = 0.0;

        for (int i = 0; i < 5; ++i)
        {
            double param = i * 0.25;
            Point3D param1OnCurve1 = trimmedCurve1.EvalProportion(param).Point;
            Point3D param1OnCurve2 = trimmedCurve2.EvalProportion(param).Point;
            Point3D param1OnCurve1Proj = trimmedCurve2.ProjectPoint(param1OnCurve1).Point;
            Point3D param1OnCurve2Proj = trimmedCurve1.ProjectPoint(param1OnCurve2).Point;
            double delta1 = (param1OnCurve1 - param1OnCurve1Proj).Magnitude;
            double delta2 = (param1OnCurve2 - param1OnCurve2Proj).Magnitude;
            if (deviation < delta1 || deviation < delta2 )
                deviation = delta1 > delta2 ? delta1 : delta2;
        }
        return deviation;
    }

    /// <summary>
    /// Snaps (u, v) control points that lie just outside the surface's parameter range back onto
    /// its boundary. Vertices use a stride of 3 and the third value is left alone. With uMin 0 and
    /// tol 1e-6, u = -5e-7 becomes 0 but u = -1e-3 is kept.
    /// </summary>
    public void Clamp2DTrimmedCurve(ISurface surf, IList<double> verticesList, double tol)
    {
        double uMin = surf.ParameterizationU.Range.Low;
        double uMax = surf.ParameterizationU.Range.High;
        double vMin = surf.ParameterizationV.Range.Low;
        double vMax = surf.ParameterizationV.Range.High;
        for (int i = 0; i < verticesList.Count / 3; ++i)
        {
            double u = verticesList[i * 3];
            double v = verticesList[i * 3 + 1];
            if (u < uMin && Math.Abs(u - uMin) < tol)
            {
                verticesList[i * 3] = uMin;
            }
            else if (u > uMax && Math.Abs(u - uMax) < tol)
            {
                verticesList[i * 3] = uMax;
            }
            if (v < vMin && Math.Abs(v - vMin) < tol)
            {
                verticesList[i * 3 + 1] = vMin;
            }
            else if (v > vMax && Math.Abs(v - vMax) < tol)
            {
                verticesList[i * 3 + 1] = vMax;
            }
        }
    }

    /// <summary>
    /// Renames each leaf whose name matches any ancestor's, walking ParentId links up to a negative
    /// id. Only leaves are renamed, and only clashes along their own parent chain count; siblings
    /// may still share a name.
    /// </summary>
    public void FixSameName(List<TranUtil.DataArray> data)
    {
        for (int i = 0; i < data.Count; ++i)
        {
            if (!data[i].LeafNode) continue;
            Set<string> ancestorNodes = new Set<string>();
            int nAncestor = data[i].ParentId;
            while (nAncestor >= 0)
            {
                ancestorNodes.Add(data[nAncestor].Name);
                nAncestor = data[nAncestor].ParentId;
            }
            if (ancestorNodes.Contains(data[i].Name))
            {
                // The new name is chosen against the ancestor name set, so it differs from every
                // name on that chain.
                data[i].Name = Names.GetUniqueName(ancestorNodes, data[i].Name);
            }
        }
    }
    #endregion

    #region Protected mthods
    /// <summary>
    /// Only the explicit path (bDisposing true) stops the modeler; a false argument does nothing.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool bDisposing)
    {
        if (bDisposing)
            DisposeModeler();
    }
    /// <summary>
    /// Dispose of the interop object.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

    #region Structure Members

    private string m_directoryName;
    /// <summary>
    /// Pointers of native objects already converted; m_instanceNameList gets the matching name at
    /// the same index.
    /// </summary>
    private IList<IntPtr> m_processedGeometry;
    private IList<string> m_instanceNameList;

    private IModel m_model;
    private bool m_bUseParasolidModeler;
    private Rhino m_rhino;
    private bool m_improveImportedBodies;
    private bool m_bAllowImportHiddenComponents;
    private IList<RhinoLayer> m_layerList;
    private IList<RhinoMaterial> m_materialList;
    private bool m_convertRhinoLayersToComponentsOnImport;
    private bool m_bUseTopoRoute;

    private int m_brepCount;
    private int m_curveCount;
    private int m_pointCount;
    private int m_surfaceCount;

    IDictionary<string, int> m_NamesList;
    #endregion
}
#endregion
