/*
 * Keeps a grid of trimmed curves, indexed by face and section, for a set of blend faces on one
 * body, and exposes each cell as a sketch-curve child. GetSketch finds or creates the one master
 * sketch for a body and face list and registers it in MasterSketches under its moniker, which is
 * where EditBlendSketchMoniker resolves it. Edits made through SetCurve, AddSection and
 * RemoveSection run inside RecordUndoAction, which snapshots the grid before and after,
 * invalidates every sketch curve and raises the counter that UpdateState reports. The curves lists
 * and the sketchCurves lists must keep the same shape, because each sketch curve is created with
 * only its (face, section) position.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.UserInterface;
using OblaLio.Sketch;
using OblaLio.Geometry;
using OblaLio.Collections;
namespace OblaLio
{

    internal class EditBlendSketch : ImplicitSketchCurveContainerBase, IEditBlendSketch, IHasMoniker<IEditBlendSketch>
    {
        /// <summary>
        /// Master faces in the order given; the outer index of both curves and sketchCurves follows
        /// this order.
        /// </summary>
        readonly List<INominalFace> faces;
        /// <summary>
        /// Indexed as curves[face][section]; every face is expected to hold the same number of
        /// sections, since section bounds are checked against curves[0] only.
        /// </summary>
        readonly List<List<ITrimmedCurve>> curves;
        /// <summary>
        /// One sketch curve per cell of curves, each created with its (face, section) position as a
        /// Pair&lt;int, int&gt;.
        /// </summary>
        readonly List<List<IEditBlendSketchCurve>> sketchCurves;
        /// <summary>
        /// Counts edits, undos and redos; UpdateState builds a chain one state longer than this
        /// value.
        /// </summary>
        int updateState = 0;

        /// <summary>
        /// Returns null for an empty face list, and the body is taken from the first face only. An
        /// existing master sketch is reused when its parent is the same master body and
        /// ListHelper.Equals matches its face list, and it then takes the new curves through
        /// Update. Otherwise a new sketch is built and stored in MasterSketches, so later calls
        /// with the same faces find it.
        /// </summary>
        public static IEditBlendSketch GetSketch(IList<INominalFace> faces, List<IList<Pair<double, ITrimmedCurve>>> baseKnotsAndGrids)
        {
            if (faces.Count == 0)
                return null;
            INominalBody body = faces[0].Parent;
            INominalBody master = body.GetMaster<INominalBody>();
            List<INominalFace> masterFaces = new List<INominalFace>(faces.GetMasters<INominalFace>());
            EditBlendSketch sketch = null;
            foreach (var entry in MasterSketches.WalkLiveEntries)
            {
                if (entry.Value.Parent == master && ListHelper.Equals<INominalFace, INominalFace>(entry.Value.faces, masterFaces, null))
                {
                    sketch = entry.Value;
                    sketch.Update(baseKnotsAndGrids);
                    break;
                }
            }
            if (sketch == null)
            {
                sketch = new EditBlendSketch(master, masterFaces, baseKnotsAndGrids);
                MasterSketches[sketch.Moniker] = sketch;
            }
            // GetEquivalentOccurrence maps the master sketch into the context of the body the
            // faces came from.
            return body.GetEquivalentOccurrence<IEditBlendSketch>(sketch);
        }
        

        /// <summary>
        /// Only the curve (Second) of each pair is kept and the double is dropped. For example, two
        /// faces with three curves each give a 2-by-3 grid and six sketch curves, with positions
        /// (0,0) through (1,2).
        /// </summary>
        private EditBlendSketch(INominalBody parent, IList<INominalFace> faces, List<IList<Pair<double, ITrimmedCurve>>> curves)
            : base(parent)
        {
            this.faces = new List<INominalFace>(faces);
            this.curves = new List<List<ITrimmedCurve>>();
            this.sketchCurves = new List<List<IEditBlendSketchCurve>>();
            for (int i = 0; i < curves.Count; i++)
            {
                var curveList = new List<ITrimmedCurve>();					
				foreach(var curve in curves[i])
				{
					curveList.Add(curve.Second);
				}
				this.curves.Add(curveList);

				var sketchCurveList = new List<IEditBlendSketchCurve>();
                for (int j = 0; j < curveList.Count; j++)
                {
                    sketchCurveList.Add(new EditBlendSketchCurve(this, new Pair<int, int>(i, j)));
                }
                this.sketchCurves.Add(sketchCurveList);
            }
        }
        /// <summary>
        /// Refreshes curves in place without recording undo or raising updateState. If the face
        /// count differs, it returns with nothing changed or invalidated. For each face only the
        /// overlapping sections are replaced: with 3 stored and 2 given, sections 0 and 1 are
        /// replaced and section 2 keeps its old curve. Extra given curves are dropped, and sections
        /// are never added or removed here.
        /// </summary>
        private void Update(List<IList<Pair<double, ITrimmedCurve>>> latestCurves)
        {
            if (latestCurves.Count != this.curves.Count)
                return;

            for (int i = 0; i < this.curves.Count; i++)
            {
                for (int j = 0; j < Math.Min(latestCurves[i].Count, this.curves[i].Count); j++)
                {
                    this.curves[i][j] = latestCurves[i][j].Second;
                }
            }
            this.InvalidateSketchCurves();
        }
        private void InvalidateSketchCurves()
        {
            foreach (var curveList in this.sketchCurves)
            {
                foreach (EditBlendSketchCurve curve in curveList)
                {
                    curve.Invalidate();
                }
            }
        }
        /// <summary>
        /// The cast throws InvalidCastException if the instance is not an ITransformInstance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new EditBlendSketchOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// The moniker depends only on the parent body's moniker and the face monikers, so it
        /// equals the moniker of any sketch on the same body and faces; sourceContext is not used.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            var masterFaceMonikers = new IMoniker<INominalFace>[this.faces.Count];
            for (int i = 0; i < this.faces.Count; i++)
            {
                masterFaceMonikers[i] = this.faces[i].Moniker;
            }
            return new EditBlendSketchMoniker<TEvaluation>(this.Parent.Moniker, masterFaceMonikers);
        }

        /// <summary>
        /// Reports true even when there are no sections.
        /// </summary>
        public override bool HasAnySketchCurves
        {
            get
            {
                return true;
            }
        }                        
        public INominalBody Parent { get { return (INominalBody)base.Parent; } }

        /// <summary>
        /// Returns null for any face or section index out of range instead of throwing.
        /// </summary>
        public ITrimmedCurve GetCurve(int faceIndex, int sectionIndex)
        {
            if (faceIndex < 0 || faceIndex >= curves.Count)
                return null;
            if (sectionIndex < 0 || curves[faceIndex].Count <= sectionIndex)
                return null;
            return curves[faceIndex][sectionIndex];
        }
        /// <summary>
        /// Bounds are checked against curves, which is valid only while sketchCurves has the same
        /// shape.
        /// </summary>
        public IEditBlendSketchCurve GetSketchCurve(int faceIndex, int sectionIndex)
        {
            if (faceIndex < 0 || faceIndex >= curves.Count)
                return null;
            if (sectionIndex < 0 || curves[faceIndex].Count <= sectionIndex)
                return null;
            return sketchCurves[faceIndex][sectionIndex];
        }
        /// <summary>
        /// The before-snapshot has to be taken before action runs, or undo would restore the
        /// already edited grid. After the undo entry is added, every sketch curve is invalidated
        /// and the counter is raised so that UpdateState changes.
        /// </summary>
        private void RecordUndoAction(Action action)
        {
            var undoable = new UndoEditBlendSketch(this);
            EditBlendSketchState oldState = undoable.GetState();
            action();
            UIStateChangeHelper.AddUIStateUndoAction<EditBlendSketchState>(undoable, oldState, undoable.GetState());
            InvalidateSketchCurves();
            updateState++;
        }

        /// <summary>
        /// Snapshot of the curve grid passed to the undo system; Name is the fixed text this state
        /// reports through IUIState.
        /// </summary>
        class EditBlendSketchState : IUIState
        {
            public List<List<ITrimmedCurve>> curves;
            public string Name { get { return "Edit Blend"; } }
        }

        class UndoEditBlendSketch : IUndoableState<EditBlendSketchState>
        {
            readonly EditBlendSketch sketch;
            public UndoEditBlendSketch(EditBlendSketch editBlendSketch)
            {
                this.sketch = editBlendSketch;
            }
            /// <summary>
            /// Each inner list is copied so that later edits to the sketch leave the snapshot
            /// unchanged; the ITrimmedCurve objects themselves are shared with the sketch.
            /// </summary>
            public EditBlendSketchState GetState()
            {
                EditBlendSketchState state = new EditBlendSketchState();
                state.curves = new List<List<ITrimmedCurve>>();
                foreach(var cs in this.sketch.curves)
                {
                    state.curves.Add(new List<ITrimmedCurve>(cs));
                }
                return state;				
            }

            /// <summary>
            /// Rebuilds curves from the snapshot, then grows or shrinks every face's sketch-curve
            /// list at its end until it matches face 0's section count. This needs at least one
            /// face and equal section counts across faces. For example, restoring 3 sections when 2
            /// sketch curves exist adds one curve at position (i, 2) for each face i.
            /// </summary>
            public void RestoreState(EditBlendSketchState state)
            {
                this.sketch.curves.Clear();
                foreach(var cs in state.curves)
                {
                    this.sketch.curves.Add(new List<ITrimmedCurve>(cs));
                }

                while (this.sketch.sketchCurves[0].Count < this.sketch.curves[0].Count)
                {
                    for(int i = 0; i < this.sketch.sketchCurves.Count; i++)
                    {
                        var list = this.sketch.sketchCurves[i];
                        list.Add(new EditBlendSketchCurve(this.sketch, new Pair<int, int>(i, list.Count)));
                    }
                }
                while(this.sketch.sketchCurves[0].Count > this.sketch.curves[0].Count)
                {
                    foreach (var list in this.sketch.sketchCurves)
                    {
                        list.RemoveAt(list.Count - 1);
                    }
                }

                // Undo and redo both raise the counter, so every restore reports a change.
                this.sketch.InvalidateSketchCurves();
                this.sketch.updateState++;
            }
        }
        /// <summary>
        /// Inside this class this nested delegate hides System.Action, so RecordUndoAction takes
        /// this parameterless type.
        /// </summary>
        private delegate void Action();
        /// <summary>
        /// Out-of-range indices are ignored, and in that case no undo entry is made.
        /// </summary>
        public void SetCurve(int faceIndex, int sectionIndex, ITrimmedCurve curve)
        {
            if (faceIndex < 0 || faceIndex >= curves.Count)
                return;
            if (sectionIndex < 0 || curves[faceIndex].Count <= sectionIndex)
                return;

            this.RecordUndoAction(
                () =>
                    {
                        curves[faceIndex][sectionIndex] = curve;
                    }
                );

        }
        /// <summary>
        /// The section is removed from every face's curves at sectionIndex, but each sketch-curve
        /// list loses its last entry, because sketch curves are created by position. With sections
        /// [c0, c1, c2] and sectionIndex 1, curves become [c0, c2] and position (i, 1) now holds
        /// c2. The bound uses face 0's count.
        /// </summary>
        public void RemoveSection(int sectionIndex)
        {
            if (sectionIndex < 0 || sectionIndex > curves[0].Count - 1)
                return;

            this.RecordUndoAction(
                () =>
                    {
                        foreach (var list in this.curves)
                        {
                            list.RemoveAt(sectionIndex);
                        }
                        foreach (var list in this.sketchCurves)
                        {
                            list.RemoveAt(list.Count - 1);
                        }
                    }
                );
        }
        /// <summary>
        /// sectionIndex may equal the section count, which appends. section must have exactly one
        /// curve per face, in face order, or nothing happens. Each face gains a new sketch curve at
        /// the end with position (i, old count), so positions keep running from 0 to count minus 1.
        /// </summary>
        public void AddSection(int sectionIndex, IList<ITrimmedCurve> section)
        {
            if (sectionIndex < 0 || sectionIndex > curves[0].Count)
                return;
            if (section.Count != this.faces.Count)
                return;

            this.RecordUndoAction(
                () =>
                {
                    for (int i = 0; i < faces.Count; i++)
                    {
                        curves[i].Insert(sectionIndex, section[i]);
                    }
                    for (int i = 0; i < this.sketchCurves.Count; i++)
                    {
                        var list = sketchCurves[i];
                        list.Add(new EditBlendSketchCurve(this, new Pair<int, int>(i, list.Count)));
                    }
                }
            );


        }
        /// <summary>
        /// Returns one entry per face; the entries are null when sectionIndex is out of range,
        /// because GetSketchCurve returns null then.
        /// </summary>
        public IList<ISketchCurve> GetSection(int sectionIndex)
        {
            ISketchCurve[] section = new ISketchCurve[this.faces.Count];
            for (int i = 0; i < faces.Count; i++)
            {
                section[i] = this.GetSketchCurve(i, sectionIndex);
            }
            return section;
        }
        /// <summary>
        /// Any TChild that IEditBlendSketchCurve converts to, such as ISketchCurve, gets all sketch
        /// curves in face-major order; other types fall back to the base class.
        /// </summary>
        public override IList<TChild> GetChildren<TChild>()
        {
            if (!typeof(TChild).IsAssignableFrom(typeof(IEditBlendSketchCurve)))
                return base.GetChildren<TChild>();

            var list = new List<TChild>();
            foreach (var curveSet in this.sketchCurves)
            {
                foreach( var curve in curveSet)
                {
                    list.Add((TChild)(object)curve);
                }
            }
            return list;
        }
        public IMoniker<IEditBlendSketch> Moniker { get { return GetMoniker<IEditBlendSketch>(this.Context); } }
        public IMoniker<IEditBlendSketch> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IEditBlendSketch>(sourceContext);
        }

        /// <summary>
        /// True as soon as any master face is deleted; false for an empty face list.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                foreach ( INominalFace face in faces)
                {
                    if (face.IsDeleted)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Builds a chain with one extra state for each edit, undo or redo, so its depth changes
        /// whenever an edit is made, undone or redone.
        /// </summary>
        public IUpdateState UpdateState
        {
            get
            {
                // For example, after two edits and one undo the counter is 3, giving a root state
                // plus three added states.
                IUpdateState state = new UpdateState(ObjectId.Empty);
                for (int i = 0; i < updateState; i++)
                {
                    state.AddState(new UpdateState(ObjectId.Empty));
                }
                return state;
            }
        }

        /// <summary>
        /// Master sketches keyed by moniker; GetSketch searches it, and EditBlendSketchMoniker
        /// resolves through it.
        /// </summary>
        public static WeakDictionary<IMoniker, EditBlendSketch> MasterSketches = new WeakDictionary<IMoniker, EditBlendSketch>();
    }
}
