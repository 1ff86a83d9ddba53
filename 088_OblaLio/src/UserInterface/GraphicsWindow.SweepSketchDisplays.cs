using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsWindow
    {
        private readonly SweepSketchDisplayCache sweepSketchDisplays = new SweepSketchDisplayCache();

        private SweepSketchDisplayCache SweepSketchDisplays
        {
            get { return this.sweepSketchDisplays; }
        }

        /// <summary>
        /// The displays of the faces being edited: the sweep sketches of the bodies whose faces are edited as
        /// sweeps (each with the faces it is shown for), and the faces whose control points are edited.
        /// </summary>
        private sealed class SweepSketchDisplayCache
        {
            private readonly Dictionary<ISweepCurveSketch, RenderSketchItem> items = new Dictionary<ISweepCurveSketch, RenderSketchItem>();

            public MultiValueDictionary<RenderSketchItem, IEvaluation> DemandDisplays(GraphicsWindow window)
            {
                var displays = new MultiValueDictionary<RenderSketchItem, IEvaluation>();
                var shown = new Set<ISweepCurveSketch>();
                foreach (INominalFace face in Walk.Filter<INominalFace>(window.RootContext.BucketSelections[SelectionBucket.EditAsSweepFaces]))
                {
                    foreach (ISweepCurveSketch sketch in face.Parent.GetChildren<ISweepCurveSketch>())
                    {
                        // An item is kept while its sketch is shown; one whose master was deleted or whose
                        // occurrence stopped matching is made afresh.
                        RenderSketchItem item;
                        if (!this.items.TryGetValue(sketch, out item) || item.IsMasterDeletedOrStoppedMatchingOcc)
                        {
                            if (item != null)
                                Disposable.DisposeIfPossible(item);
                            item = RenderSketchItem.GetSketchItem(sketch, new LineStyleRenderingKey(), null, true, false, EmptyArray<RenderSketchItem>.Default, window);
                            this.items[sketch] = item;
                        }
                        shown.Add(sketch);
                        displays.Add(item, face);
                    }
                }

                // Items of sketches no longer shown are dropped and disposed.
                foreach (ISweepCurveSketch sketch in new List<ISweepCurveSketch>(this.items.Keys))
                {
                    if (!shown.Contains(sketch))
                    {
                        Disposable.DisposeIfPossible(this.items[sketch]);
                        this.items.Remove(sketch);
                    }
                }
                return displays;
            }

            public ICollection<INominalFace> DemandFaceControlPoints(GraphicsScene scene)
            {
                var faces = new Set<INominalFace>();
                faces.AddRange(Walk.Filter<INominalFace>(scene.HostWindow.RootContext.BucketSelections[SelectionBucket.EditControlPoints]));
                return faces;
            }

            /// <summary>
            /// Whether the master face is one being edited, as a sweep or by its control points;
            /// isAnyFaceBeingTweaked tells whether any face is.
            /// </summary>
            public bool Contains(INominalFace nomFace, GraphicsWindow window, out bool isAnyFaceBeingTweaked)
            {
                isAnyFaceBeingTweaked = false;
                bool contains = false;
                var buckets = window.RootContext.BucketSelections;
                foreach (SelectionBucket bucket in new[] { SelectionBucket.EditAsSweepFaces, SelectionBucket.EditControlPoints })
                {
                    foreach (INominalFace face in Walk.Filter<INominalFace>(buckets[bucket]))
                    {
                        isAnyFaceBeingTweaked = true;
                        if (Occurrence.GetMaster(face) == nomFace)
                            contains = true;
                    }
                }
                return contains;
            }
        }
    }
}
