/*
 * Helper types and small iterators for the scene: a cache record whose readiness lapses when the
 * session update state moves on, a watermark sketch that presents plain trimmed curves as sketch
 * children, a holder for a set of render transforms, and lazy sequences that flatten faces or
 * evaluations. The iterators run only when enumerated, so they read their source collections at
 * that time and not at the call.
 */
#pragma warning disable 1591 // missing XML comment

using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using DxWrapper;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using Thread = System.Threading.Thread;
using Color = System.Drawing.Color;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay,
        ICustomSelection, WpfInterop, INotifyDisposed
    {
        /// <summary>
        /// Holds cached lists for one mirror pass together with a readiness stamp; Clear drops the
        /// lists and the stamp together, so a cleared instance never reports ready.
        /// </summary>
        public class MirrorDetails
        {
            internal List<RenderBodyItem> subds;
            internal List<IComponent> comps;
            internal List<IEvaluation> firstPass;
            internal List<IEvaluation> secondPass;
            bool ready;


            internal SessionCore.SessionUpdateState sessionUpdateState = SessionCore.SessionUpdateState.Empty;
            /// <summary>
            /// The getter is true only while the stored state still equals the session's current
            /// one. For example, after it is set true at state S, a session update to S2 makes the
            /// getter compare S with S2 and return false, without anyone touching this object.
            /// </summary>
            internal bool Ready
            {
                get
                {
                    return ready && sessionUpdateState == Session.Current.CurrentSessionUpdateState;
                }
                set
                {
                    ready = value;
                    sessionUpdateState = value ? Session.Current.CurrentSessionUpdateState : SessionCore.SessionUpdateState.Empty;
                }
            }

            public void Clear()
            {
                ready = false;
                sessionUpdateState = SessionCore.SessionUpdateState.Empty;
                subds = null;
                comps = null;
                firstPass = null;
                secondPass = null;
            }
        }

        private class WaterMarkSketchCurve : SketchCurveFactory
        {
            public WaterMarkSketchCurve(ITrimmedCurve curve)
                : base(curve)
            {

            }
        }

        private class WaterMarkSketch : SketchFactory
        {
            ICollection<ITrimmedCurve> curves;
            public WaterMarkSketch(ICollection<ITrimmedCurve> curves)
            {
                this.curves = curves;
            }

            /// <summary>
            /// Builds a new list on each call, with one wrapper per curve in the collection's
            /// enumeration order; an empty collection yields an empty list.
            /// </summary>
            public override IList<TChild> GetChildren<TChild>()
            {
                List<TChild> items = new List<TChild>();
                foreach (ITrimmedCurve curve in curves)
                {
                    TChild c = new WaterMarkSketchCurve(curve) as TChild;
                    items.Add(c);
                }
                return items;
            }
        }

        /// <summary>
        /// Plain field bag for transforms, their inverses, a pixel size and an eye point; it
        /// computes nothing, and nothing here keeps a transform and its inverse in step.
        /// </summary>
        internal class RenderMatrices
        {
            internal Transform4 transformWorld;
            internal Transform4 transformWorldInverse;
            internal Transform4 transformView;
            internal Transform4 transformProj;
            internal Transform4 transformProjInv;
            internal Transform4 transformViewProj;
            internal Transform4 transformViewProjInverse;
            internal Transform4 transformViewProjScreen;
            internal double pixelSize;
            internal Point3D eye;
        }

        /// <summary>
        /// Wraps a single face as a one-element sequence, so callers can treat one face and a whole
        /// body's faces through the same enumerable type.
        /// </summary>
        private IEnumerable<INominalFace> GetNomFaces(INominalFace face)
        {
            yield return face;
        }

        private IEnumerable<INominalFace> GetNomFaces(INominalBody nomBody)
        {
            foreach (INominalFace face in nomBody.Faces)
                yield return face;
        }

        /// <summary>
        /// Flattens the side-1 evaluations of every location pair in pair order; GetEvaluations2
        /// does the same walk over side 2.
        /// </summary>
        private IEnumerable<IEvaluation> GetEvaluations(IPhysicsConditionDisplay pc)
        {
            foreach (AssociatedPair pair in pc.LocationPairs)
                foreach (IEvaluation evaluation in pair.Side1Evals)
                    yield return evaluation;
        }

        private IEnumerable<IEvaluation> GetEvaluations2(IPhysicsConditionDisplay pc)
        {
            foreach (AssociatedPair pair in pc.LocationPairs)
                foreach (IEvaluation evaluation in pair.Side2Evals)
                    yield return evaluation;
        }

        /// <summary>
        /// The array form walks conditions in array order and, within each, pairs in order; a null
        /// array throws only once enumeration starts, because the body runs lazily.
        /// </summary>
        private IEnumerable<IEvaluation> GetEvaluations(IPhysicsConditionDisplay[] pcs)
        {
            foreach (IPhysicsConditionDisplay pc in pcs)
                foreach (AssociatedPair pair in pc.LocationPairs)
                    foreach (IEvaluation evaluation in pair.Side1Evals)
                        yield return evaluation;
        }

        private IEnumerable<IEvaluation> GetEvaluations2(IPhysicsConditionDisplay[] pcs)
        {
            foreach (IPhysicsConditionDisplay pc in pcs)
                foreach (AssociatedPair pair in pc.LocationPairs)
                    foreach (IEvaluation evaluation in pair.Side2Evals)
                        yield return evaluation;
        }
    }
}
