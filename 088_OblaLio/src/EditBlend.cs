/*
 * Holds the edit-blend layout as a list of EditBlendSet objects. Each set pairs a chain of faces
 * with per-face surface directions and knot/curve grids. CreateDefaultBlendLayoutCurves rebuilds
 * the list: SortFaces groups the faces into chains on one body, and TryCreateBlendSet builds one
 * set per chain. GetNewBlendLayoutPlaneAndCurves adds a section by inserting a knot into every
 * face's stored grid list and into the set's sketch. GetUndoableState snapshots the list through
 * cloned sets. The static window helpers clear the list and record the change for undo.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;
namespace OblaLio {
    public class EditBlend {
        /// <summary>
        /// Snapshots clone each set so later edits do not alter stored undo states; restore puts
        /// clones of the stored sets back.
        /// </summary>
        private class UndoEditBlend : IUndoableState<EditBlendState> {
            private readonly EditBlend editBlend;
            public UndoEditBlend(EditBlend editBlend) {
                this.editBlend = editBlend;
            }
            /// <summary>
            /// The tool object is stored by reference, not cloned like the sets.
            /// </summary>
            public EditBlendState GetState() {
                EditBlendState state = default(EditBlendState);
                state.sets = new List<EditBlendSet>();
                foreach (EditBlendSet set in editBlend.sets) {
                    state.sets.Add(set.Clone());
                }
                state.editBlendToolObj = editBlend.EditBlendToolObj;
                return state;
            }
            public void RestoreState(EditBlendState state) {
                editBlend.sets.Clear();
                foreach (EditBlendSet set in state.sets) {
                    editBlend.sets.Add(set.Clone());
                }
                editBlend.EditBlendToolObj = state.editBlendToolObj;
            }
        }
        /// <summary>
        /// Order matters: lookups such as TryGetParamForNewSketch use the first set containing a
        /// face.
        /// </summary>
        private readonly List<EditBlendSet> sets = new List<EditBlendSet>();
        public bool TryGetParamForNewSketch(INominalFace face, Point3D point, out double param) {
            foreach (EditBlendSet set in sets) {
                if (set.Faces.Contains(face)) {
                    return TryGetParamForNewSketch(set, face, point, out param);
                }
            }
            return TryGetHelper.Failed(out param);
        }
        /// <summary>
        /// Returns the surface parameter across the blend direction. With surfaceDir V it yields
        /// the projected point's U, and otherwise its V. For a point projecting to (0.2, 0.7) with
        /// direction V, param is 0.2.
        /// </summary>
        public static bool TryGetParamForNewSketch(EditBlendSet set, INominalFace face, Point3D point, out double param) {
            int index = set.Faces.IndexOf(face);
            if (index == -1) {
                return TryGetHelper.Failed(out param);
            }
            UorV surfaceDir = set.SurfaceDirs[index];
            ParamUV uv = face.ModelerFace.ProjectPointToSurface(point).Param;
            param = ((surfaceDir == UorV.V) ? uv.U : uv.V);
            return true;
        }
        /// <summary>
        /// Fails on empty input and when faces share a master, since the master set then shrinks
        /// below faces.Count. It also fails when the masters lie on different bodies. Each chain
        /// gets an array ordered like the chain's faces. Input faces, which may be occurrences, are
        /// placed by their master's modeler face, and chain positions with no matching input stay
        /// null.
        /// </summary>
        public static bool SortFaces(ICollection<INominalFace> faces, out IList<Pair<FaceChain, IList<INominalFace>>> sortedFaces) {
            if (faces.Count == 0) {
                return TryGetHelper.FailedList(out sortedFaces);
            }
            Set<INominalFace> masterSet = new Set<INominalFace>(Occurrence.GetMasters(faces));
            if (masterSet.Count != faces.Count) {
                return TryGetHelper.FailedList(out sortedFaces);
            }
            INominalBody nomBody;
            if (!masterSet.TryGetCommonNominalBody(out nomBody)) {
                return TryGetHelper.FailedList(out sortedFaces);
            }
            IList<IFace> faceChain = new List<IFace>();
            foreach (INominalFace face in masterSet) {
                faceChain.Add(face.ModelerFace);
            }
            sortedFaces = new List<Pair<FaceChain, IList<INominalFace>>>();
            foreach (FaceChain fc in FaceChain.Create(faceChain)) {
                IList<INominalFace> faceSet = new INominalFace[fc.Count];
                foreach (INominalFace face2 in faces) {
                    IFace modelerFace = Occurrence.GetMaster(face2).ModelerFace;
                    int index = fc.Faces.IndexOf(modelerFace);
                    if (index != -1) {
                        faceSet[index] = face2;
                    }
                }
                sortedFaces.Add(new Pair<FaceChain, IList<INominalFace>>(fc, faceSet));
            }
            return sortedFaces.Count > 0;
        }
        /// <summary>
        /// Clears the existing sets before building new ones. If a later chain fails, sets built
        /// for earlier chains remain, and sections is returned through FailedList.
        /// </summary>
        public bool CreateDefaultBlendLayoutCurves(IList<INominalFace> nomFaces, out IList<IList<IList<ITrimmedCurve>>> sections) {
            if (!SortFaces(nomFaces, out IList<Pair<FaceChain, IList<INominalFace>>> sortedFaces)) {
                return TryGetHelper.FailedList(out sections);
            }
            sets.Clear();
            sections = new List<IList<IList<ITrimmedCurve>>>();
            foreach (Pair<FaceChain, IList<INominalFace>> keyValue in sortedFaces) {
                if (!TryCreateBlendSet(keyValue.Second, keyValue.First, out IList<IList<ITrimmedCurve>> setSections)) {
                    return TryGetHelper.FailedList(out sections);
                }
                sections.Add(setSections);
            }
            return sections.Count > 0;
        }
        /// <summary>
        /// numCurves comes from the first face's grid list, so every face needs at least that many
        /// entries. The loop transposes per-face grids into per-curve sections. With 3 faces and 4
        /// curves, this gives 4 arrays of 3 curves each.
        /// </summary>
        private bool TryCreateBlendSet(IList<INominalFace> faces, FaceChain chain, out IList<IList<ITrimmedCurve>> setSections) {
            if (!FaceOrientationHelper.GetFaceOrientations(chain, out IList<UorV> surfaceDirs)) {
                return TryGetHelper.FailedList(out setSections);
            }
            if (!EditBlendHelper.GetUVGridsMultipleFaces(chain, surfaceDirs, out IList<IList<Pair<double, ITrimmedCurve>>> baseKnotsAndGrids)) {
                return TryGetHelper.FailedList(out setSections);
            }
            int numCurves = baseKnotsAndGrids[0].Count;
            EditBlendSet set = new EditBlendSet(faces, surfaceDirs, baseKnotsAndGrids);
            sets.Add(set);
            setSections = new IList<ITrimmedCurve>[numCurves];
            for (int iFace = 0; iFace < faces.Count; iFace++) {
                IList<Pair<double, ITrimmedCurve>> faceKnotsAndGrids = set.BaseKnotsAndGrids[iFace];
                for (int iCurve = 0; iCurve < numCurves; iCurve++) {
                    // Rows are allocated on the first face pass, which relies on the face loop
                    // being the outer one.
                    if (iFace == 0) {
                        setSections[iCurve] = new ITrimmedCurve[faces.Count];
                    }
                    setSections[iCurve][iFace] = faceKnotsAndGrids[iCurve].Second;
                }
            }
            return true;
        }
        /// <summary>
        /// Checks whether par lies near an existing knot of the face. The tolerance is 3% of the
        /// distance between that face's first and last knots: for knots 0 to 1, par 0.52 matches a
        /// knot at 0.5. A face whose grid count differs from the first face's returns false at
        /// once, without checking later sets.
        /// </summary>
        public bool FindSketchAtParameter(INominalFace aNomFace, double par) {
            foreach (EditBlendSet set in sets) {
                int iFace = set.Faces.IndexOf(aNomFace);
                if (iFace == -1) {
                    continue;
                }
                int numGrids = set.BaseKnotsAndGrids[iFace].Count;
                if (set.BaseKnotsAndGrids[0].Count != numGrids) {
                    return false;
                }
                double par2 = System.Math.Abs(set.BaseKnotsAndGrids[iFace][0].First - set.BaseKnotsAndGrids[iFace].GetTail().First);
                for (int iGrid = 0; iGrid < numGrids; iGrid++) {
                    if (Accuracy.CompareWithTolerance(par, set.BaseKnotsAndGrids[iFace][iGrid].First, 0.03 * par2, 0.03 * par2) == 0) {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Returns null for any direction other than U or V.
        /// </summary>
        public static IParameterization GetFaceParameterization(INominalFace face, UorV surfaceDir) {
            switch (surfaceDir) {
            case UorV.U:
                return face.ModelerFace.ParameterizationU;
            case UorV.V:
                return face.ModelerFace.ParameterizationV;
            default:
                return null;
            }
        }
        /// <summary>
        /// Re-sorts the set's faces and needs them to form exactly one chain. The face's position
        /// in that chain selects which face par is measured on. Every failure returns the shared
        /// empty list.
        /// </summary>
        public static IList<Pair<double, ITrimmedCurve>> GetSection(EditBlendSet set, INominalFace face, double par) {
            if (!set.Faces.Contains(face)) {
                return EmptyList<Pair<double, ITrimmedCurve>>.Default;
            }
            if (!SortFaces(set.Faces, out IList<Pair<FaceChain, IList<INominalFace>>> sortedFaces)) {
                return EmptyList<Pair<double, ITrimmedCurve>>.Default;
            }
            if (sortedFaces.Count != 1) {
                return EmptyList<Pair<double, ITrimmedCurve>>.Default;
            }
            Pair<FaceChain, IList<INominalFace>> keyValue = sortedFaces[0];
            int iFace = keyValue.Second.IndexOf(face);
            if (iFace == -1) {
                return EmptyList<Pair<double, ITrimmedCurve>>.Default;
            }
            return EditBlendHelper.GetSection(keyValue.First, set.SurfaceDirs, iFace, par);
        }
        /// <summary>
        /// section is indexed in set.Faces order, one knot and curve per face.
        /// </summary>
        public bool GetNewBlendLayoutPlaneAndCurves(INominalFace face, double par, out IList<ISketchCurve> newSketchCurves, out IDictionary<INominalFace, int> updatedIndices) {
            foreach (EditBlendSet set in sets) {
                IList<Pair<double, ITrimmedCurve>> section = GetSection(set, face, par);
                // A set that does not yield a section is skipped, so a later set holding the face
                // can still be used.
                if (section.Count == 0) {
                    continue;
                }
                List<ITrimmedCurve> newCurves = new List<ITrimmedCurve>();
                updatedIndices = new Dictionary<INominalFace, int>();
                for (int i = 0; i < set.Faces.Count; i++) {
                    INominalFace nomFace = set.Faces[i];
                    Pair<double, ITrimmedCurve> keyValue = section[i];
                    IList<Pair<double, ITrimmedCurve>> faceKnotsAndGrids = set.BaseKnotsAndGrids[i];
                    double newKnot = keyValue.First;
                    // Each face uses the epsilon of its own parameterization in its set's
                    // direction to place the knot.
                    double epsilon = GetFaceParameterization(nomFace, set.SurfaceDirs[i]).Epsilon;
                    int knotIndex = SurfaceHelper.GetKnotInsertionIndex(newKnot, faceKnotsAndGrids, epsilon);
                    updatedIndices[nomFace] = knotIndex;
                    // This inserts into the set's own stored list, so the set changes in place.
                    // Undo snapshots hold clones, so those stay unaffected.
                    faceKnotsAndGrids.Insert(knotIndex, keyValue);
                    newCurves.Add(keyValue.Second);
                }
                // The sketch section is inserted at the first face's knot index, and the curves
                // are then read back from that index.
                Occurrence.GetMaster(set.Sketch).AddSection(updatedIndices[set.Faces[0]], newCurves);
                newSketchCurves = set.Sketch.GetSection(updatedIndices[set.Faces[0]]);
                return true;
            }
            // The non-short-circuit | evaluates both calls, so both out parameters are assigned on
            // this path.
            return TryGetHelper.FailedList(out newSketchCurves) | TryGetHelper.FailedDict(out updatedIndices);
        }
        /// <summary>
        /// The state is captured before the selection and sets are cleared and again after.
        /// Together these record one undo step that can restore the sets.
        /// </summary>
        public static void CloseEditBlend(IInteractionWindow window) {
            IUndoableState<EditBlendState> undoEditBlend = ((IEditBlend)window).EditBlend.GetUndoableState();
            EditBlendState stateBefore = undoEditBlend.GetState();
            if (window != null && ((IEditBlend)window).EditBlend != null) {
                if (window.RootContext.Selection.Count != 0) {
                    window.RootContext.ClearSelection();
                }
                ((IEditBlend)window).EditBlend.ClearEditBlendData();
            }
            EditBlendState stateAfter = undoEditBlend.GetState();
            UIStateChangeHelper.AddUIStateUndoAction(undoEditBlend, stateBefore, stateAfter);
        }
        /// <summary>
        /// Closes the edit blend as soon as any face in any set is found deleted.
        /// </summary>
        public static void CleanupEditBlendOnUpdated(IInteractionWindow window) {
            if (!((IEditBlend)window).IsEditBlend()) {
                return;
            }
            bool closeEditBlend = false;
            foreach (INominalFace face in ((IEditBlend)window).EditBlend.Faces) {
                if (face.IsDeleted) {
                    closeEditBlend = true;
                    break;
                }
            }
            if (closeEditBlend) {
                CloseEditBlend(window);
            }
        }
        public ICollection<EditBlendSet> Sets {
            get {
                return ListHelper.AsReadOnly<EditBlendSet>(sets);
            }
        }
        /// <summary>
        /// Builds one compound view over every set's face collection.
        /// </summary>
        public ICollection<INominalFace> Faces {
            get {
                ICollection<INominalFace>[] array = new ICollection<INominalFace>[sets.Count];
                for (int i = 0; i < sets.Count; i++) {
                    array[i] = sets[i].Faces;
                }
                return CompoundCollection<INominalFace>.Create(array);
            }
        }
        /// <summary>
        /// The edit blend counts as active exactly while at least one set exists.
        /// </summary>
        public bool IsEditBlend() {
            return sets.Count > 0;
        }
        object editBlendToolObj;
        public object EditBlendToolObj {
            get {
                return editBlendToolObj;
            }
            set {
                editBlendToolObj = value;
            }
        }
        /// <summary>
        /// Forwards the section indices to every set whose sketch is the same instance as the one
        /// passed in.
        /// </summary>
        public bool PreparedBlendPlaneToDelete(IEditBlendSketch sketch, ICollection<int> sections) {
            foreach (EditBlendSet set in sets) {
                if (set.Sketch == sketch) {
                    set.PreparedBlendPlaneToDelete(sections);
                }
            }
            return false;
        }
        /// <summary>
        /// Only the sets are cleared; EditBlendToolObj keeps its value.
        /// </summary>
        public void ClearEditBlendData() {
            sets.Clear();
        }
        /// <summary>
        /// Each call wraps this live instance, so GetState reads the sets as they are at that
        /// moment.
        /// </summary>
        public IUndoableState<EditBlendState> GetUndoableState() {
            return new UndoEditBlend(this);
        }
    }
}
