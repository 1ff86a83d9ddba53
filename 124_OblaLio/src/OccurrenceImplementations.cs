/*
 * Represents a traceline and a traceline handle as they appear inside a transformed instance. Each
 * occurrence keeps the original it was built from, reads geometry and settings from the master,
 * and moves positions and segments into its own space with TransformFromMaster. Editable values
 * such as segment lengths, affiliations and override color are passed to the master, so a change
 * made through one occurrence is seen by every occurrence of that master. Related objects
 * (references and the handle's parent) are resolved with GetOccurrence, so they come back in this
 * occurrence's context.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio
{
    /// <summary>
    /// Represents an occurrence of a traceline.
    /// </summary>
    public class TracelineOcc : LayeredTransformOcc, ITracelineOcc
    {
        public TracelineOcc(ITransformInstance instance, ITraceline original) : base(instance, original) { }

        public new ITraceline Original { get => (ITraceline)base.Original; }

        public new ITraceline Master { get => (ITraceline)base.Master; }

        public new ITracelineDef Definition { get => (ITracelineDef)base.Definition; }

        public new IPart Parent
        {
            get => (IPart)base.Parent;
            // Reparenting is refused, because the parent comes from the original's part rather
            // than being stored here.
            set => throw ErrorNotSupported;
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // This occurrence becomes the original of the new one, so occurrences can nest through
            // further instances.
            return new TracelineOcc((ITransformInstance)instance, this);
        }

        public IMoniker<ITraceline> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ITraceline>(sourceContext);
        }

        public IMoniker<ITraceline> Moniker => GetMoniker<ITraceline>(Context);

        public IEnumerable<LineSegment> Segments(IConfigurable configurableRoot, bool showDefaults)
        {
            // Lazy: each master segment is rebuilt with TransformFromMaster when enumerated, so
            // callers get coordinates in this occurrence's space, not the master's.
            foreach (var segment in Master.Segments(configurableRoot, showDefaults))
                yield return new LineSegment(segment, TransformFromMaster);
        }

        public bool IsOverridden => Master.IsOverridden;

        public INominalFace FirstReference => GetOccurrence(Original.FirstReference);
        public INominalFace SecondReference => GetOccurrence(Original.SecondReference);
        /// <summary>
        /// Always yields exactly two faces, first then second, matching FirstReference and
        /// SecondReference.
        /// </summary>
        public IEnumerable<INominalFace> References
        {
            get
            {
                yield return GetOccurrence(Original.FirstReference);
                yield return GetOccurrence(Original.SecondReference);
            }
        }

        /// <summary>
        /// These setters write straight to the master, so they are not local overrides and affect
        /// all occurrences sharing it.
        /// </summary>
        public double? FirstSegmentLength { get => Master.FirstSegmentLength; set => Master.FirstSegmentLength = value; }
        public double? SecondSegmentLength { get => Master.SecondSegmentLength; set => Master.SecondSegmentLength = value; }
        public double? SecondToLastSegmentLength { get => Master.SecondToLastSegmentLength; set => Master.SecondToLastSegmentLength = value; }
        public double? LastSegmentLength { get => Master.LastSegmentLength; set => Master.LastSegmentLength = value; }
        public int? FirstSegmentExtremePoint { get => Master.FirstSegmentExtremePoint; set => Master.FirstSegmentExtremePoint = value; }
        public int? LastSegmentExtremePoint { get => Master.LastSegmentExtremePoint; set => Master.LastSegmentExtremePoint = value; }

        public IEnumerable<IAssemblyConfiguration> AffiliatedWith => Master.AffiliatedWith;

        public bool TryAffiliateWith(IAssemblyConfiguration assemblyConfiguration)
        {
            return Master.TryAffiliateWith(assemblyConfiguration);
        }

        public void RemoveAffiliationWith(IAssemblyConfiguration assemblyConfiguration)
        {
            Master.RemoveAffiliationWith(assemblyConfiguration);
        }

        /// <summary>
        /// The cast throws InvalidCastException if the master does not implement IHasMasterColor.
        /// </summary>
        public Color? MasterOverrideColor { get => ((IHasMasterColor)Master).MasterOverrideColor; set => ((IHasMasterColor)Master).MasterOverrideColor = value; }
    }

    /// <summary>
    /// Represents an occurrence of a traceline handle.
    /// </summary>
    public class TracelineHandleOcc : TransformOcc, ITracelineHandleOcc
    {
        public TracelineHandleOcc(ITransformInstance instance, ITracelineHandle original) : base(instance, original) { }

        public new ITracelineHandle Original { get => (ITracelineHandle)base.Original; }

        public new ITracelineHandle Master { get => (ITracelineHandle)base.Master; }

        public IMoniker<ITracelineHandle> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ITracelineHandle>(sourceContext);
        }

        public IMoniker<ITracelineHandle> Moniker => GetMoniker<ITracelineHandle>(Context);

        public new ITraceline Parent
        {
            // Resolved on each read from the original's parent traceline, so it reflects this
            // occurrence's context.
            get => GetOccurrence(Original.Parent);
            set => throw ErrorNotSupported;
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new TracelineHandleOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Validity is taken from the master through a cast, so the master must implement
        /// IValidEvaluation.
        /// </summary>
        public bool IsValid => ((IValidEvaluation)Master).IsValid;

        public TracelineHandleType Type => Master.Type;

        /// <summary>
        /// A missing master position stays null; otherwise the point is mapped by
        /// TransformFromMaster into this occurrence's space.
        /// </summary>
        public Point3D? Position { get { var result = Master.Position; if (!result.HasValue) return null;return TransformFromMaster * result.Value; } }
    }
}
