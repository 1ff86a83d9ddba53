/*
 * Exposes a face's iso-parameter curves as a read-only sketch, one curve per unique knot value in
 * each direction. The sketch caches the face's unique U and V knots and reloads them whenever the
 * face's update state object changes. Each UVSketchCurve lazily asks the sketch for its trimmed
 * curve and drops it when that state changes. Curves are keyed by a (U or V, index) pair, created
 * on first request and reused. Monikers carry that pair so a curve can be resolved again from its
 * parent sketch. GetSketch keeps one sketch per master face and returns the occurrence matching
 * the requested face.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Sketch
{
    public interface IUVCurveSketch : ISketchCurveContainer, IBounded, IHasMoniker<IUVCurveSketch>
    {
        // Hmm, seems I can't say that Parentis either a SpatialSketch or a Face, but just knowing it's a
        // ISketchCurveContainer is enough for most clients.
        new INominalFace Parent { get; set; }

        INominalFace Face { get; }

        bool TryGetCommonPoint(IUVSketchCurve curve1, IUVSketchCurve curve2, out Point3D point);

        IUVSketchCurve GetUVCurve(Pair<UorV, int> index);
        bool IsUVCurveOnSurface(Pair<UorV, int> index);

        ITrimmedCurve GetUVTrimmedCurve(Pair<UorV, int> index);
    }

    class UVCurveSketch : ImplicitSketchCurveContainerBase, IUVCurveSketch
    {
        /// <summary>
        /// The setter discards assignments; the parent is fixed by the constructor.
        /// </summary>
        new public INominalFace Parent
        {
            get
            {
                return (INominalFace)base.Parent;
            }
            set
            {
            }
        }

        /// <summary>
        /// Shared by all sketches and keyed by the master face's moniker, so every occurrence of a
        /// face reuses one sketch.
        /// </summary>
        static readonly WeakDictionary<IMoniker<INominalFace>, UVCurveSketch> sketchCache = new WeakDictionary<IMoniker<INominalFace>, UVCurveSketch>();
        private IUpdateState faceUpdateState;
        IList<double> uKnots;
        IList<double> vKnots;

        /// <summary>
        /// Curve objects are kept per (direction, index) pair, so repeated requests return the same
        /// instance.
        /// </summary>
        readonly Dictionary<Pair<UorV, int>, UVSketchCurve> curves = new Dictionary<Pair<UorV, int>, UVSketchCurve>();

        public UVCurveSketch(INominalFace parent)
            : base(parent)
        {
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new UVCurveSketchOcc((ITransformInstance)instance, this);
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new UVCurveSketchMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext));
        }

        public override bool HasAnySketchCurves
        {
            get { return true; }
        }

        public IMoniker<IUVCurveSketch> Moniker
        {
            get { return GetMoniker<IUVCurveSketch>(Context); }
        }

        public IMoniker<IUVCurveSketch> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IUVCurveSketch>(sourceContext);
        }

        public INominalFace Face
        {
            get { return Parent; }
        }

        public bool TryGetCommonPoint(IUVSketchCurve curve1, IUVSketchCurve curve2, out Point3D point)
        {
            // Both curves must belong to this sketch and run in different directions, otherwise
            // they have no single crossing point.
            if (curve1.Parent != this || curve2.Parent != this || curve1.UorV == curve2.UorV)
                return TryGetHelper.Failed(out point);

            int u, v;
            if (curve1.UorV == UorV.U)
            {
                u = curve1.Index;
                v = curve2.Index;
            }
            else
            {
                u = curve2.Index;
                v = curve1.Index;
            }
            CheckUpdateUVKnots();
            // A U curve sits at a V knot and a V curve at a U knot, so the U parameter comes from
            // the V curve's index and the V parameter from the U curve's index; e.g. U curve 2 and
            // V curve 5 meet at (uKnots[5], vKnots[2]).
            ParamUV param = new ParamUV(uKnots[v], vKnots[u]);

            point = Face.ModelerFace.Evaluate(param).Point;
            return true;
        }

        public IUVSketchCurve GetUVCurve(Pair<UorV, int> index)
        {
            UVSketchCurve result;
            if (!curves.TryGetValue(index, out result))
            {
                result = new UVSketchCurve(this, index.First, index.Second);
                curves.Add(index, result);
            }
            return result;
        }

        /// <summary>
        /// The update state is compared by reference. The field starts null, so the first call
        /// loads the knots when the face reports a state. Knots closer than 1e-08 are merged, and
        /// the index lists are not kept.
        /// </summary>
        void CheckUpdateUVKnots()
        {
            IUpdateState state = this.UpdateState;
            if (state != this.faceUpdateState)
            {
                this.faceUpdateState = state;
                IList<double> uKnots, vKnots;
                Face.ModelerFace.GetUVKnots(out uKnots, out vKnots);
                IList<int> indices;
                BSplineMath.GetUniqueKnots(uKnots, 1e-08, out this.uKnots, out indices);
                BSplineMath.GetUniqueKnots(vKnots, 1e-08, out this.vKnots, out indices);
            }
        }


        public bool IsUVCurveOnSurface(Pair<UorV, int> index)
        {
            // The U curve at index i is tested against the V range and the V curve against the U
            // range, each within the face's parameter tolerance.
            double standardValue = (index.First == UorV.U) ? vKnots[index.Second] : uKnots[index.Second];
            Interval knotsInterval = (index.First == UorV.U) ? Face.ModelerFace.BoxUV.IntervalV : Face.ModelerFace.BoxUV.IntervalU;
            double epsilon = (index.First == UorV.U) ? Face.ModelerFace.ParameterizationV.Epsilon : Face.ModelerFace.ParameterizationU.Epsilon;
            return knotsInterval.Contains(standardValue, epsilon);
        }

        public ITrimmedCurve GetUVTrimmedCurve(Pair<UorV, int> index)
        {
            CheckUpdateUVKnots();
            ITrimmedCurve curve = null;
            // lenKnots counts knots along the curve itself, while the index selects a knot in the
            // other direction.
            int lenKnots = index.First == UorV.U ? uKnots.Count : vKnots.Count;
            if (index.First == UorV.U && index.Second < vKnots.Count)
            {
                curve = Face.ModelerFace.GetUParamCurve(vKnots[index.Second]);
            }
            if (index.First == UorV.V && index.Second < uKnots.Count)
            {
                curve = Face.ModelerFace.GetVParamCurve(uKnots[index.Second]);
            }
            // When the face yields no curve, its two ends are evaluated: coincident ends give a
            // point curve, and otherwise the result is null.
            if (curve == null)
            {
                GetStartAndEnd(index, lenKnots, out Point3D start, out Point3D end);
                if (start == end)
                {
                    return TrimmedCurve.Create(new PointGeometryCurve(start));
                }
                return null;
            }
            // The check against ParametrizationV and ParametrizationU accounts for the arbitrary
            // orientation we impose on UV curves.
            Interval curveInterval;
            // With matching parameterization types, the curve's parameter is taken to span the
            // knots, so it is trimmed from the first to the last knot; otherwise both end points
            // are projected onto the curve to find its range.
            if ((index.First == UorV.U ? Face.ModelerFace.ParameterizationU : Face.ModelerFace.ParameterizationV).Type == curve.Parameterization.Type)
            {
                curveInterval = (index.First == UorV.U) ?
                    new Interval(uKnots[0], uKnots[lenKnots - 1]) :
                    new Interval(vKnots[0], vKnots[lenKnots - 1]);
            }
            else
            {
                GetStartAndEnd(index, lenKnots, out Point3D start, out Point3D end);
                curveInterval = Interval.CreatePositive(curve.ProjectPointToCurve(start).Param, curve.ProjectPointToCurve(end).Param);
            }

            // A zero-span interval leaves the curve untrimmed instead of reducing it to a point.
            if (!Accuracy.EqualDoubles(curveInterval.Span, 0))
            {
                curve = TrimmedCurve.Create(curve.Curve, curveInterval);
            }
            // Simplification is tried only when the curve spans a single knot span, that is, two
            // unique knots.
            if (lenKnots == 2 && CurveSimplifyHelper.TrySimplifyGeometry(curve, out var simplified, out _))
            {
                // We transfored a spline into a simplified geometry, for example an ellipse or a line.
                return simplified;
            }
            return curve;
        }

        /// <summary>
        /// Ends are taken at the first and last knot along the curve, with the index knot fixed in
        /// the other direction.
        /// </summary>
        void GetStartAndEnd(Pair<UorV, int> index, int knotsOnCurve, out Point3D start, out Point3D end)
        {
            if (index.First == UorV.U)
            {
                start = Face.ModelerFace.Evaluate(new ParamUV(uKnots[0], vKnots[index.Second])).Point;
                end = Face.ModelerFace.Evaluate(new ParamUV(uKnots[knotsOnCurve - 1], vKnots[index.Second])).Point;
            }
            else
            {
                start = Face.ModelerFace.Evaluate(new ParamUV(uKnots[index.Second], vKnots[0])).Point;
                end = Face.ModelerFace.Evaluate(new ParamUV(uKnots[index.Second], vKnots[knotsOnCurve - 1])).Point;
            }
        }

        public bool IsDeleted
        {
            get { return ((IDeleteStateProvider)Parent).IsDeleted; }
        }

        /// <summary>
        /// Only requests that can hold an IUVSketchCurve are served here. U curves (one per V knot)
        /// come first, then V curves; e.g. 3 U knots and 4 V knots give 4 U curves, then 3 V
        /// curves, 7 in all.
        /// </summary>
        public override IList<TChild> GetChildren<TChild>()
        {
            if (!typeof(TChild).IsAssignableFrom(typeof(IUVSketchCurve)))
                return base.GetChildren<TChild>();

            CheckUpdateUVKnots();
            List<TChild> result = new List<TChild>();
            for (int i = 0; i < vKnots.Count; ++i)
                result.Add((TChild)GetUVCurve(new Pair<UorV, int>(UorV.U, i)));
            for (int i = 0; i < uKnots.Count; ++i)
                result.Add((TChild)GetUVCurve(new Pair<UorV, int>(UorV.V, i)));
            return result;
        }

        public static IUVCurveSketch GetSketch(INominalFace parent)
        {
            // Sketches are built on the master face so that occurrences share one cached sketch,
            // then mapped back to the caller's occurrence.
            INominalFace master = Occurrence.GetMaster(parent);
            if (!sketchCache.TryGetValue(master.Moniker, out var result))
            {
                result = new UVCurveSketch(master);
                sketchCache[master.Moniker] = result;
            }
            return Occurrence.GetEquivalentOccurrence<IUVCurveSketch>((IEvaluation)parent, (IUVCurveSketch)result);
        }

        public IUpdateState UpdateState
        {
            get { return ((IEvaluation)Parent).UpdateState; }
        }
    }

    /// <summary>
    /// Resolves a UV curve by asking the parent sketch for the curve at the stored pair, and leaves
    /// resolvability to the parent moniker.
    /// </summary>
    [Serializable]
    class UVSketchCurveMoniker<TEvaluation>
        : ImplicitEvalMonikerBase<IUVCurveSketch, Pair<UorV, int>, TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        public UVSketchCurveMoniker() { }
        public UVSketchCurveMoniker(IMoniker<IUVCurveSketch> parentMoniker, Pair<UorV, int> index) : base(parentMoniker, index) { }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return ParentMoniker.IsDirectlyResolvable(doc, def);
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new UVSketchCurveMoniker<TOtherEvaluation>(ParentMoniker, Index);
        }

        protected override IEvaluation GetObjectFromParent(IUVCurveSketch parent, Pair<UorV, int> index)
        {
            return parent.GetUVCurve(index);
        }
    }

    /// <summary>
    /// One iso-parameter curve of a face, identified by direction and knot index. Its geometry is
    /// derived from the face and is cached until the face changes.
    /// </summary>
    class UVSketchCurve : ImplicitSketchCurveBase, IUVSketchCurve, IHasImplicitEvalIndex<Pair<UorV, int>>, IHasImplicitEvalIndex, IHasMasterColor
    {
        readonly UorV uOrV;
        readonly int index;
        IUpdateState faceUpdateState;
        ITrimmedCurve trimmedCurve;

        public UVSketchCurve(UVCurveSketch parent, UorV uOrV, int index)
            : base(parent)
        {
            this.uOrV = uOrV;
            this.index = index;
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new UVSketchCurveMoniker<TEvaluation>(((IHasMoniker<IUVCurveSketch>)Parent).GetTargetMoniker(sourceContext), ImplicitEvalIndex);
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new UVSketchCurveOcc((ITransformInstance)instance, this);
        }

        public override ITrimmedCurve TrimmedCurve
        {
            get
            {
                IUpdateState state = this.UpdateState;
                // A new state object means the face changed, so cached child data and the curve
                // are dropped and rebuilt below.
                if (state != this.faceUpdateState)
                {
                    this.faceUpdateState = state;
                    InvalidateChildCache();
                    trimmedCurve = null;
                }
                if (trimmedCurve == null)
                    trimmedCurve = Parent.GetUVTrimmedCurve(new Pair<UorV, int>(uOrV, index));
                return trimmedCurve;
            }
            set
            {
                // The geometry comes from the face, so assignment always throws.
                throw Error.ReadOnly;
            }
        }

        public override bool IsGeneratedCurve
        {
            get { return true; }
        }

        public IMoniker<IUVSketchCurve> Moniker
        {
            get { return GetMoniker<IUVSketchCurve>(Context); }
        }

        public IMoniker<IUVSketchCurve> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IUVSketchCurve>(sourceContext);
        }

        public UorV UorV
        {
            get { return uOrV; }
        }

        public int Index
        {
            get { return index; }
        }

        new public IUVCurveSketch Parent
        {
            get
            {
                return (IUVCurveSketch)base.Parent;
            }
            set
            {
            }
        }

        public Pair<UorV, int> ImplicitEvalIndex
        {
            get { return new Pair<UorV, int>(uOrV, index); }
        }

        public IUpdateState UpdateState
        {
            get { return ((IEvaluation)Parent).UpdateState; }
        }

        public Color? MasterOverrideColor
        {
            // U curves display red and V curves blue; the setter discards assignments.
            get { return uOrV == UorV.U ? Color.Red : Color.Blue; }
            set
            {
            }
        }

        IComparable IHasImplicitEvalIndex.ImplicitEvalIndex
        {
            // The pair is cast to IComparable to satisfy the non-generic interface.
            get { return (IComparable)ImplicitEvalIndex; }
        }
    }
}
