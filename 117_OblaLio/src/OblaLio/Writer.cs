/*
 * Holds the export context (modeler session, model, layer and material lookup tables, units,
 * scale, version) and offers helpers for writing a model out. The helpers do linear searches in
 * edge and vertex lists, split file paths, map a version name to a number, and test loop, fin and
 * body topology. SaveAcis2DLoopToSAT writes a face loop's parameter-space curves to a SAT file.
 * Disposing calls vf, which stops the modeler held by m_rhino and drops the model, so no helper
 * that uses m_rhino should be called after Dispose.
 */
#define DEBUG

using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Runtime.InteropServices;
using System.Globalization;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;

namespace OblaLio
{
    internal class Writer : IDisposable
    {
        private Rhino m_rhino;

        private IModel m_model;

        private Dictionary<string, int> m_entityIdToOnLayerIndex;

        private Dictionary<string, int> m_rhinoLayerIdToOnLayerIndex;

        private Dictionary<string, int> m_materialMap;

        private Dictionary<int, int> m_partMaterialMap;

        private bool m_improveDataOnExport;

        private bool m_convertComponentsToRhinoLayersOnExport;

        private ON.LengthUnitSystem m_exportUnits;

        private double m_scale;

        private string m_version;

        /// <summary>
        /// Runs only from Dispose(true): stops the modeler first, then clears m_model so the
        /// stopped session's model is no longer reachable.
        /// </summary>
        private void vf()
        {
            m_rhino.StopModeler();
            m_model = null;
        }

        public ITranslationProgressReporter ProgressReporter() => m_rhino.ProgressReporter();

        public unsafe void DumpModel(ONX_Model* model)
        {
        }

        public void AddEdgeToList(IList<SCEdge> edgeList, IEdge curve, int edgeIndex)
        {
            edgeList.Add(new SCEdge(curve, edgeIndex));
        }

        public void AddVertToList(IList<SCVertex> vertexList, ON_3dPoint point, int index)
        {
            vertexList.Add(new SCVertex(point, index));
        }

        /// <summary>
        /// Returns the Index() stored in the first SCEdge whose MatchEdge accepts the curve, not
        /// its position in the list, or -1 when nothing matches or the list is empty.
        /// </summary>
        public int EdgeIndex(IList<SCEdge> edgeList, IEdge curve)
        {
            for (int i = 0; i < edgeList.Count; ++i)
            {
                if (edgeList[i].MatchEdge(curve))
                {
                    return edgeList[i].Index();
                }
            }
            return -1;
        }

        /// <summary>
        /// Looks only at entries before currentCount, so it returns the earliest earlier entry with
        /// the same TranslatedFile. For example, files [a, b, a] with currentCount 2 give 0;
        /// currentCount 0 always gives -1.
        /// </summary>
        public int FindPartId(List<TranUtil.DataArray> data, int currentCount)
        {
            string name = data[currentCount].TranslatedFile;
            for (int i = 0; i < currentCount; ++i)
            {
                if (data[i].TranslatedFile == name)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// For "C:\d\part.sat", last is 4 and dot is 9, so Substring(5, 4) gives "part". With no
        /// backslash, last is -1 and the name starts at 0. A missing dot, or a dot before the last
        /// backslash, gives a negative length and Substring throws.
        /// </summary>
        public string GetNameFromPath(string path)
        {
            int last = path.LastIndexOf('\\');
            int dot = path.LastIndexOf(".");
            return path.Substring(last + 1, dot - last - 1);
        }

        /// <summary>
        /// Returns everything before the last backslash; a path with no backslash makes the length
        /// -1 and Substring throws.
        /// </summary>
        public string GetPath(string path)
        {
            int last = path.LastIndexOf('\\');

            return path.Substring(0, last);
        }

        /// <summary>
        /// Same search as EdgeIndex, but MatchVertex compares positions within the given tolerance;
        /// the stored Index() of the first match is returned.
        /// </summary>
        public int VertexIndex(IList<SCVertex> vertexList, ON_3dPoint point, double tolerance)
        {
            for (int i = 0; i < vertexList.Count; ++i)
            {
                if (vertexList[i].MatchVertex(point, tolerance))
                {
                    return vertexList[i].Index();
                }
            }
            return -1;
        }

        /// <summary>
        /// A face with a single loop gives false. Otherwise the result is true only if every fin's
        /// partner fin is also in this same loop. An empty fin set leaves the result true.
        /// </summary>
        public bool IsCurvesOnFace(ILoop scLoop)
        {
            bool result = true;
            bool scLoopIsOuter = scLoop.IsOuter;
            if (scLoop.Face.Loops.Count == 1)
            {
                result = false;
            }
            else
            {
                foreach (IFin fin in scLoop.Fins)
                {
                    IFin partner = FinHelper.GetPartner(fin);
                    if (!scLoop.Fins.Contains(partner))
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        public bool IsClosedFin(IFin fin)
        {
            // False only when both the start points and the start and end vertices differ, so a
            // fin counts as closed if either pair matches.
            if (FinHelper.Start(fin) != FinHelper.End(fin) && FinHelper.StartVertex(fin) != FinHelper.EndVertex(fin))
            {
                return false;
            }
            return true;
        }

        public void SaveAcis2DLoopToSAT(ILoop scLoop)
        {
            ICollection<IFin> fins = scLoop.Fins;
            IFace face = scLoop.Face;
            var curves = new List<ITrimmedCurve>(fins.Count);
            // A missing p-curve gets one attempt to be built with Create2DCurve. If it is still
            // missing, the method returns before anything is saved. Curves that
            // TrimmedCurve.Create rejects are dropped without stopping the loop.
            foreach (IFin item in fins)
            {
                BSplineData pCurve = item.Edge.GetPCurve(face);
                if (pCurve == null)
                {
                    if (item.Create2DCurve())
                    {
                        pCurve = item.Edge.GetPCurve(face);
                    }
                    if (pCurve == null)
                    {
                        return;
                    }
                }
                ITrimmedCurve item2 = TrimmedCurve.Create((ICurve)Rhino.Modeler().CreateModelerCurve(pCurve));
                if (item2 != null)
                {
                    curves.Add(item2);
                }
            }
            string sat2DLoopName = "c:\\temp\\acis2dLoop.sat";
            Rhino.ModelerService().SaveTrimmedCurves(sat2DLoopName, curves, true);
        }

        public int ConvertVersion(string version)
        {
            System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(version));
            // The names are compared case-insensitively with the invariant culture. An
            // unrecognized name is reported through Debug.UnexpectedCase and then falls back to 4.
            int onversion = 4;
            if (string.Compare(version, Enum.GetName(typeof(RhinoVersionEnum), RhinoVersionEnum.V40), true, CultureInfo.InvariantCulture) == 0)
            {
                onversion = 4;
            }
            else if (string.Compare(version, Enum.GetName(typeof(RhinoVersionEnum), RhinoVersionEnum.V50), true, CultureInfo.InvariantCulture) == 0)
            {
                onversion = 5;
            }
            else if (string.Compare(version, Enum.GetName(typeof(RhinoVersionEnum), RhinoVersionEnum.V60), true, CultureInfo.InvariantCulture) == 0)
            {
                onversion = 6;
            }
            else if (string.Compare(version, Enum.GetName(typeof(RhinoVersionEnum), RhinoVersionEnum.V70), true, CultureInfo.InvariantCulture) == 0)
            {
                onversion = 7;
            }
            else
            {
                Debug.UnexpectedCase("unexpected Rhino file version: " + version);
            }
            return onversion;
        }

        public bool IsSphereBody(ISolidBody body)
        {
            // check for 1 face with no loops and is sphere
            if (body.Faces.Count == 1)
            {
                var face = CollectionHelper.GetFirstMember<IFace>(body.Faces);
                if (face.Loops.Count == 0 && face.SurfaceType == SurfaceType.Sphere)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only the disposing path does work; a call with false releases nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                vf();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
