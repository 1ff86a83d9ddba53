/*
 * Keeps, per design body and per master face, cached Gaussian curvature data for coloring faces,
 * along with the overall absolute curvature range across all of them. Faces can be added and
 * looked up through any occurrence, because face keys are always resolved to their master first.
 * Values are computed lazily: InvalidateFaceCurvature sets dirty flags, the AbsMin and AbsMax
 * getters call UpdateFaceCurvature when needed, and that pass marks graphics dirty so
 * UpdateFaceCurvatureGraphics can rebuild face meshes from the cached values. Clear disposes every
 * per-face info, and RemoveFace disposes one when asked.
 */
namespace OblaLio.UserInterface
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Linq;
    using global::DxWrapper;
    using global::OblaLio.Modeler;

    public class AnalysisFacesCurvatureDrawInfo
    {
        /// <summary>
        /// Set by InvalidateFaceCurvature and cleared at the end of UpdateFaceCurvature. While it
        /// is false the range getters return the stored values, which are 0 before any update.
        /// </summary>
        internal bool needUpdateFaceCurvature;
        /// <summary>
        /// Set whenever values change so that face meshes get rebuilt; only
        /// UpdateFaceCurvatureGraphics clears it.
        /// </summary>
        internal bool needUpdateFaceCurvatureGraphics;

        /// <summary>
        /// Overall range of absolute curvature. Each update resets it to double.MaxValue and
        /// double.MinValue, so both stay at those extremes if no face yields values.
        /// </summary>
        internal double absMinFaceCurvature;
        internal double absMaxFaceCurvature;

        /// <summary>
        /// The outer key is the face's parent body as given; the inner key is the master face, so
        /// all occurrences of one face share an entry.
        /// </summary>
        internal Dictionary<IDesignBody, Dictionary<IDesignFace, AnalysisFaceCurvatureDrawInfo>> faces = new Dictionary<IDesignBody, Dictionary<IDesignFace, AnalysisFaceCurvatureDrawInfo>>();

        public AnalysisFacesCurvatureDrawInfo()
        {
        }

        /// <summary>
        /// Looks up the parent body first and then the face's master; a parent that is not an
        /// IDesignBody makes the cast throw.
        /// </summary>
        public bool Contains(INominalFace nomFace)
        {
            bool result = false;
            if (faces.TryGetValue((IDesignBody)nomFace.Parent, out var bodyDict))
            {
                var master = Occurrence.GetMaster<INominalFace>(nomFace);
                result = bodyDict.ContainsKey((IDesignFace)master);
            }
            return result;
        }

        /// <summary>
        /// Uses the same two-step lookup as Contains. Returns false and leaves info null when the
        /// body or master face is missing, or when the stored value is null.
        /// </summary>
        public bool TryGetValue(INominalFace nomFace, out AnalysisFaceCurvatureDrawInfo info)
        {
            info = null;
            if (faces.TryGetValue((IDesignBody)nomFace.Parent, out var bodyDict))
            {
                var master = Occurrence.GetMaster<INominalFace>(nomFace);
                bodyDict.TryGetValue((IDesignFace)master, out info);
            }
            return info != null;
        }

        /// <summary>
        /// Creates the inner dictionary for a new body on demand, then adds the master face only if
        /// it is absent. On a duplicate the existing info is kept, the given one is ignored and
        /// false is returned. A null info is replaced by a new default instance.
        /// </summary>
        public bool AddFace(INominalFace nomFace, AnalysisFaceCurvatureDrawInfo info)
        {
            while (true)
            {
                bool result = false;
                var nomBody = nomFace.Parent;
                var master = Occurrence.GetMaster<INominalFace>(nomFace);
                if (faces.TryGetValue((IDesignBody)nomBody, out var bodyDict) == false)
                {
                    bodyDict = new Dictionary<IDesignFace, AnalysisFaceCurvatureDrawInfo>();
                    faces.Add((IDesignBody)nomBody, bodyDict);
                }
                if (bodyDict.ContainsKey((IDesignFace)master) == false)
                {
                    var toAdd = info;
                    if (toAdd == null)
                        toAdd = new AnalysisFaceCurvatureDrawInfo();
                    bodyDict.Add((IDesignFace)master, toAdd);
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Removes the master face's entry, disposing it first when dispose is true. The body's
        /// dictionary is dropped once it becomes empty, so IsEmpty stays accurate. Returns false
        /// when the body or face is not present.
        /// </summary>
        public bool RemoveFace(INominalFace nomFace, bool dispose)
        {
            while (true)
            {
                bool result = false;
                var nomBody = nomFace.Parent;
                if (faces.TryGetValue((IDesignBody)nomBody, out var bodyDict))
                {
                    var master = Occurrence.GetMaster<INominalFace>(nomFace);
                    if (bodyDict.TryGetValue((IDesignFace)master, out var toRemove))
                    {
                        if (dispose)
                        {
                            toRemove.Dispose();
                        }
                        bodyDict.Remove((IDesignFace)master);
                        if (bodyDict.Count == 0)
                        {
                            faces.Remove((IDesignBody)nomBody);
                        }
                        result = true;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// True when no body has entries; RemoveFace removes a body together with its last face.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return faces.Count == 0;
            }
        }

        /// <summary>
        /// Runs the full curvature pass when values are dirty, so the first read after an
        /// invalidation can be slow.
        /// </summary>
        public double AbsMinFaceCurvature
        {
            get
            {
                if (this.needUpdateFaceCurvature)
                {
                    this.UpdateFaceCurvature();
                }
                return absMinFaceCurvature;
            }
        }

        public double AbsMaxFaceCurvature
        {
            get
            {
                if (this.needUpdateFaceCurvature)
                {
                    this.UpdateFaceCurvature();
                }
                return absMaxFaceCurvature;
            }
        }

        /// <summary>
        /// Marks both values and graphics stale; the next range read or explicit update recomputes
        /// them.
        /// </summary>
        public void InvalidateFaceCurvature()
        {
            this.needUpdateFaceCurvature = true;
            this.needUpdateFaceCurvatureGraphics = true;
        }

        public void InvalidateFaceCurvatureGraphics()
        {
            this.needUpdateFaceCurvatureGraphics = true;
        }

        /// <summary>
        /// Replacing the dictionary neither disposes the old entries nor sets any dirty flag.
        /// </summary>
        public Dictionary<IDesignBody, Dictionary<IDesignFace, AnalysisFaceCurvatureDrawInfo>> Faces
        {
            get
            {
                return faces;
            }
            set
            {
                faces = value;
            }
        }

        #region Gaussian Curvature

        /// <summary>
        /// Computes curvature only for faces whose gaussValues are still null, using the body's
        /// faceting vertices. Faces that already have values keep them and only have their graphics
        /// disposed. Every face with values then widens the overall range. Example: faces spanning
        /// 0.2 to 0.5 and 0.1 to 0.9 give an overall range of 0.1 to 0.9.
        /// </summary>
        internal void UpdateFaceCurvature()
        {
            using (new SetWaitCursor(true))
            {
                absMinFaceCurvature = double.MaxValue;
                absMaxFaceCurvature = double.MinValue;
                foreach (var body in Faces)
                {
                    foreach (var face in body.Value)
                    {
                        var info = face.Value;
                        if (info.gaussValues == null)
                        {
                            var modelerFace = face.Key.ModelerFace;
                            // The display is looked up by the master body, while the dictionary
                            // key may be an occurrence.
                            var graphics = GraphicsSceneContext.GetBodyDisplay((IDesignBody)Occurrence.GetMaster<IDesignBody>(body.Key));
                            if (graphics != null)
                            {
                                // Faceting must exist before PerFaceInfo can hold the face's
                                // vertices.
                                graphics.EnsureBodyFaceting();
                                if (((IBodyFaceting)graphics).PerFaceInfo.TryGetValue(modelerFace, out var faceInfo))
                                {
                                    var facetsVertices = faceInfo.GetFacetsVertices();
                                    // Positions are enumerated in vertex order, so the indexes the
                                    // curvature helper returns also index facetsVertices below.
                                    var points = new FacePoints(facetsVertices);
                                    if (FaceHelper.TryGetGaussCurvatures(modelerFace, points.Positions, out var allCurvatures, out var iPositiveCurvatureMin, out var iPositiveCurvatureMax))
                                    {
                                        // Values are stored as absolute magnitudes, and the face's
                                        // min and max positions come from the same indexes as its
                                        // extreme values.
                                        info.gaussValues = new PagedArray<double>(allCurvatures.Count, 32768);
                                        info.absMinCurvature = Math.Abs(allCurvatures[iPositiveCurvatureMin]);
                                        info.absMaxCurvature = Math.Abs(allCurvatures[iPositiveCurvatureMax]);
                                        info.minPosition = facetsVertices[iPositiveCurvatureMin].Position;
                                        info.maxPosition = facetsVertices[iPositiveCurvatureMax].Position;
                                        for (int i = 0; i < allCurvatures.Count; ++i)
                                        {
                                            info.gaussValues[i] = Math.Abs(allCurvatures[i]);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            info.DisposeGraphics();
                        }
                        // Both per-face extremes are tested against both bounds, so the overall
                        // range holds whichever of the two is larger after taking absolute values.
                        if (info.gaussValues != null)
                        {
                            if (absMinFaceCurvature > info.absMinCurvature)
                            {
                                absMinFaceCurvature = info.absMinCurvature;
                            }
                            if (absMinFaceCurvature > info.absMaxCurvature)
                            {
                                absMinFaceCurvature = info.absMaxCurvature;
                            }
                            if (absMaxFaceCurvature < info.absMinCurvature)
                            {
                                absMaxFaceCurvature = info.absMinCurvature;
                            }
                            if (absMaxFaceCurvature < info.absMaxCurvature)
                            {
                                absMaxFaceCurvature = info.absMaxCurvature;
                            }
                        }
                    }
                }
                this.needUpdateFaceCurvature = false;
                // New values make the meshes built from the old ones stale.
                this.needUpdateFaceCurvatureGraphics = true;
            }
        }

        /// <summary>
        /// Builds a mesh only for faces that already have values and skips the rest, so it is meant
        /// to run after UpdateFaceCurvature. The container itself is passed along with the face
        /// info.
        /// </summary>
        internal void UpdateFaceCurvatureGraphics()
        {
            foreach (var body in Faces)
            {
                foreach (var face in body.Value)
                {
                    var info = face.Value;
                    if (info.gaussValues != null)
                    {
                        var modelerFace = face.Key.ModelerFace;
                        var graphics = GraphicsSceneContext.GetBodyDisplay((IDesignBody)Occurrence.GetMaster<IDesignBody>(body.Key));
                        if (graphics != null)
                        {
                            graphics.EnsureBodyFaceting();
                            if (((IBodyFaceting)graphics).PerFaceInfo.TryGetValue(modelerFace, out var faceInfo))
                            {
                                GraphicsScene.CreateFaceMesh(info, (FaceInfo)faceInfo, this);
                            }
                        }
                    }
                }
            }
            this.needUpdateFaceCurvatureGraphics = false;
        }

        #endregion

        /// <summary>
        /// Disposes every per-face info and empties the map; the dirty flags and the stored range
        /// are left as they were.
        /// </summary>
        public void Clear()
        {
            while (true)
            {
                foreach (var body in faces.Values)
                {
                    if (body.Values != null)
                    {
                        foreach (var faceInfo in body.Values)
                        {
                            faceInfo.Dispose();
                        }
                    }
                }
                faces.Clear();
                break;
            }
        }

        /// <summary>
        /// Lazy view of a facet vertex list's positions; each enumeration reads the list again in
        /// index order.
        /// </summary>
        internal class FacePoints
        {
            internal FacePoints(FacetsVertices vertices)
            {
                this.vertices = vertices;
            }

            FacetsVertices vertices;

            internal IEnumerable<Geometry.Point3D> Positions
            {
                get
                {
                    for (int i = 0; i < vertices.Count; ++i)
                    {
                        yield return vertices[i].Position;
                    }
                }
            }
        }
    }
}
