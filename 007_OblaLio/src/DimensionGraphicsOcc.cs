/*
 * Presents a master dimension graphics object inside a transformed instance. Point data (curve
 * chains, break lines, start and end extension lines) is fetched from Master on every access and
 * mapped through TransformFromMaster into fresh collections; nothing is cached. Render items,
 * arrow heads, handles and terminator state are handed back from Master unmapped. Commands such as
 * MakeGraphics and MoveToNextLeaderTerminatorState run on Master, and this occurrence sees their
 * effect on its next read.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    public class DimensionGraphicsOcc : TransformOcc, IOccurrence<IDimensionGraphics>, IDimensionGraphicsOcc, IDimensionGraphics
    {
        public DimensionGraphicsOcc(ITransformInstance instance, IDimensionGraphics original) : base(instance, original)
        {  }

        public new IDimensionGraphics Master
        {
            get { return (IDimensionGraphics)(object)base.Master; }
        }

        public new IDimensionGraphics Original
        {
            get { return (IDimensionGraphics)(object)base.Original; }
        }

        public ICollection<Point3D[]> DimensionCurveChains
        {
            get
            {
                // Each get builds a new list of new arrays, so callers may change the result
                // without touching the master; with a shift of (5,0,0), a chain {(0,0,0),(10,0,0)}
                // comes back as {(5,0,0),(15,0,0)}.
                return (from p in Master.DimensionCurveChains
                        select (from q in p
                                select TransformFromMaster * q).ToArray()).ToList();
            }
        }

        /// <summary>
        /// Unlike the point members, these are returned exactly as Master holds them, without any
        /// transform.
        /// </summary>
        public ILineStyleRenderItem RenderedLineChains { get { return Master.RenderedLineChains; } }

        public IList<ArrowHeadDisplay> ArrowHeads { get { return Master.ArrowHeads; } }

        public ILineStyleRenderItem RenderedDimensionCurveChains { get { return Master.RenderedDimensionCurveChains; } }

        public IList<ArrowHeadDisplay> CommonDimensionCurveArrowHeads { get { return Master.CommonDimensionCurveArrowHeads; } }

        public DimensionBreakZigZagHandle ZigZagHandle { get { return Master.ZigZagHandle; } }

        public LeaderTerminatorPosition CurrentLeaderTerminatorPosition { get { return Master.CurrentLeaderTerminatorPosition; } }

        /// <summary>
        /// The master's break points, mapped into instance space.
        /// </summary>
        public DimensionBreakLine? DimensionBreakLineData
        {
            get
            {
                DimensionBreakLine? masterData = Master.DimensionBreakLineData;
                // An absent value or a null Lines array has nothing to map and is passed through
                // unchanged.
                if (!masterData.HasValue || masterData.Value.Lines == null)
                {
                    return masterData;
                }
                return new DimensionBreakLine { Lines = masterData.Value.Lines.Select(p => TransformFromMaster * p).ToArray() };
            }
        }

        /// <summary>
        /// Regenerates on the master; because this class stores no copies, later reads reflect the
        /// new graphics.
        /// </summary>
        public void MakeGraphics()
        {
            Master.MakeGraphics();
        }

        public IEnumerable<IDimensionExtensionCurveHandle> GetDimensionExtensionCurveHandles()
        {
            return Master.GetDimensionExtensionCurveHandles();
        }

        public IEnumerable<IDimensionExtensionLineHandle> GetDimensionExtensionLineHandles()
        {
            return Master.GetDimensionExtensionLineHandles();
        }

        /// <summary>
        /// The moniker is built for this occurrence, not for Master, so it resolves to the
        /// instance-side object.
        /// </summary>
        IMoniker<IDimensionGraphics> IDimensionGraphics.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDimensionGraphics>(sourceContext);
        }

        IDimensionGraphics IOccurrence<IDimensionGraphics>.Original
        {
            get { return (IDimensionGraphics)(object)base.Original; }
        }

        IDimensionGraphics IOccurrence<IDimensionGraphics>.Master
        {
            get { return (IDimensionGraphics)(object)base.Master; }
        }

        IDimensionPresentation IDimensionGraphics.Parent
        {
            get { return (IDimensionPresentation)(object)base.Parent; }
            set { base.Parent = (IEvaluation)value; }
        }

        /// <summary>
        /// Passing this as the original makes a nested instance wrap this occurrence rather than
        /// the master directly.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new DimensionGraphicsOcc((ITransformInstance)(object)instance, this);
        }

        public bool MoveToNextLeaderTerminatorState()
        {
            return Master.MoveToNextLeaderTerminatorState();
        }

        public new bool TryGetEndExtensionLine(out Point3D[] endExtLine)
        {
            // On a false return from Master the out value stays the shared empty array; on success
            // it is a mapped copy of the master's points.
            endExtLine = EmptyArray<Point3D>.Default;
            Point3D[] pts;
            if (!Master.TryGetEndExtensionLine(out pts))
            {
                return false;
            }
            endExtLine = pts.Select(p => TransformFromMaster * p).ToArray();
            return true;
        }

        public new bool TryGetStartExtensionLine(out Point3D[] startExtLine)
        {
            startExtLine = EmptyArray<Point3D>.Default;
            Point3D[] pts;
            if (!Master.TryGetStartExtensionLine(out pts))
            {
                return false;
            }
            startExtLine = pts.Select(p => TransformFromMaster * p).ToArray();
            return true;
        }
    }
}
