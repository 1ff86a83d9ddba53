/*
 * Implements a body's nominal edge as an evaluation. Geometric queries resolve the modeler edge
 * stored under the definition's id in the definition parent's form template. Color queries use an
 * edge-color attribute on the parent body when a visual override supplies an attribute table, and
 * otherwise the body's stored EdgeColor. The edge location is cached and rebuilt only when the
 * definition's update state changes or a rebuild is forced. HandleReversed compares locations to
 * decide whether to flip the definition's reversed flag. Every typed moniker comes from the base
 * GetMoniker.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public class NominalEdge : Evaluation, INominalEdge, IHasParentColorOverride, IHasColor, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IClip, IDesignEdge, ISegment, IGeometric, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasMoniker<ISegment>, IHasMoniker<IDesignEdge>, IHasMoniker<INominalEdge>, IHasCurveProxy, IHasMoniker<IHasCurveProxy>
    {
        /// <summary>
        /// The definition's UpdateState at the time edgeLocation was last built; GetLocation
        /// rebuilds when the current state differs.
        /// </summary>
        private ObjectId edgeLocationUpdateState;
        /// <summary>
        /// Created lazily by GetLocation, and handed to the source edge in AssumeIdentityInPlace.
        /// </summary>
        private EdgeLocation edgeLocation;
        /// <summary>
        /// Edge-point cache behind the GetCurvePoint overloads, GetEndPoints and the edge-point
        /// children from GetChildren.
        /// </summary>
        private EdgePoint.EdgePointCache edgePoints;

        IHasColor IHasParentColorOverride.Parent
        {
            get
            {
                // Color overrides resolve against the parent body, which is also the key for the
                // attribute lookups and the EdgeColor used below.
                return (IHasColor)this.Parent;
            }
        }

        bool IHasParentColorOverride.CanOverrideColor
        {
            get
            {
                return true;
            }
        }

        Color? IHasParentColorOverride.GetOverrideColor(
          IHasVisualOverride hasVisualOverride)
        {
            // Lookup order: first an EdgeColorAttribute on the body in the override's table, where
            // an empty color yields no color and suppresses the fallback. Next a nonzero
            // EdgeColor, read as ARGB. Zero means no color, so an ARGB value of 0 reads back as
            // none.
            if (hasVisualOverride != null)
            {
                IAttributeTable attributeTable = hasVisualOverride.AttributeTable;
                if (attributeTable != null)
                {
                    EdgeColorAttribute attribute = attributeTable.GetAttribute<EdgeColorAttribute>((IEvaluation)this.Parent);
                    if (attribute != null)
                    {
                        if (attribute.Color.IsEmpty)
                            return new Color?();
                        return new Color?(attribute.Color);
                    }
                }
            }
            if (this.Parent.EdgeColor != 0)
                return new Color?(Color.FromArgb(this.Parent.EdgeColor));
            return new Color?();
        }

        void IHasParentColorOverride.UpdateOverrideColor(
          Color edgeColor,
          Color bodyColor,
          IHasVisualOverride hasVisualOverride)
        {
            // Without an override the color goes straight into the body's EdgeColor, with an empty
            // color stored as zero.
            if (hasVisualOverride == null)
            {
                if (edgeColor.IsEmpty)
                    this.Parent.EdgeColor = 0;
                else
                    this.Parent.EdgeColor = edgeColor.ToArgb();
            }
            else if (edgeColor.IsEmpty)
            {
                // Clearing under an override removes the body's attribute if there is one.
                // EdgeColor is cleared only when no attribute exists. Nothing happens if the
                // override has no table.
                IAttributeTable attributeTable = hasVisualOverride.AttributeTable;
                if (attributeTable != null)
                {
                    EdgeColorAttribute attribute = attributeTable.GetAttribute<EdgeColorAttribute>((IEvaluation)this.Parent);
                    if (attribute != null)
                        attributeTable.Remove((IEvaluation)this.Parent, (IAttribute)attribute);
                    else
                        this.Parent.EdgeColor = 0;
                }
            }
            else
            {
                // Setting uses DemandAttributeTable instead of the nullable AttributeTable and
                // writes a new attribute unless the current one already holds this color.
                IAttributeTable attributeTable = hasVisualOverride.DemandAttributeTable();
                EdgeColorAttribute attribute = attributeTable.GetAttribute<EdgeColorAttribute>((IEvaluation)this.Parent);
                if (attribute != null)
                {
                    if (attribute.Color == edgeColor)
                        return;
                    attributeTable.SetAttribute((IEvaluation)this.Parent, (IAttribute)new EdgeColorAttribute(edgeColor));
                }
                else
                    attributeTable.SetAttribute((IEvaluation)this.Parent, (IAttribute)new EdgeColorAttribute(edgeColor));
            }
        }

        public static INominalEdge Create(INominalBody parent)
        {
            // A new definition is made under the body's definition and evaluated in the body's
            // context.
            Argument.IsNotNull(nameof(parent), (object)parent);
            return NominalEdgeDef.Create(parent.Definition).GetEvaluation(parent.Context);
        }

        protected internal NominalEdge(IEvalContext context, INominalEdgeDef def)
          : base(context, (IDefinition)def)
        {
        }

        public override void AssumeIdentityInPlace(IEvaluation source)
        {
            // The modeler edge is read before the base call changes identity, so the relabelling
            // below uses the edge resolved from this edge's earlier definition.
            IEdge modelerEdge = this.ModelerEdge;
            base.AssumeIdentityInPlace(source);
            NominalEdge nominalEdge = source as NominalEdge;
            // The source edge takes over this edge's cached location.
            if (nominalEdge != null)
                nominalEdge.edgeLocation = this.edgeLocation;
            // The parent body relabels the captured modeler edge so that it maps to this edge.
            this.Parent.LabelEdge(modelerEdge, (INominalEdge)this);
        }

        public IMoniker<INominalEdge> GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<INominalEdge>(sourceContext);
        }

        public IMoniker<INominalEdge> Moniker
        {
            get
            {
                return base.GetMoniker<INominalEdge>(this.Context);
            }
        }

        public INominalEdgeDef Definition
        {
            get
            {
                return (INominalEdgeDef)base.Definition;
            }
        }

        public new INominalBody Parent
        {
            get
            {
                return (INominalBody)base.Parent;
            }
            set
            {
                base.Parent = (IEvaluation)value;
            }
        }

        /// <summary>
        /// Each typed moniker member delegates to base GetMoniker with its own interface as the
        /// type argument. Moniker uses this edge's context; GetTargetMoniker uses the caller's.
        /// </summary>
        IMoniker<IDesignEdge> IHasMoniker<IDesignEdge>.GetTargetMoniker(
          IEvalContext sourceContext)
        {
            return base.GetMoniker<IDesignEdge>(sourceContext);
        }

        IMoniker<IDesignEdge> IHasMoniker<IDesignEdge>.Moniker
        {
            get
            {
                return base.GetMoniker<IDesignEdge>(this.Context);
            }
        }

        IMoniker<IDesignEdge> IDesignEdge.GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IDesignEdge>(sourceContext);
        }

        IMoniker<IDesignEdge> IDesignEdge.Moniker
        {
            get
            {
                return base.GetMoniker<IDesignEdge>(this.Context);
            }
        }

        IDesignBody IDesignEdge.Parent
        {
            get
            {
                return (IDesignBody)base.Parent;
            }
        }

        IMoniker<ISegment> IHasMoniker<ISegment>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<ISegment>(sourceContext);
        }

        IMoniker<ISegment> IHasMoniker<ISegment>.Moniker
        {
            get
            {
                return base.GetMoniker<ISegment>(this.Context);
            }
        }

        IMoniker<ISegment> ISegment.GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<ISegment>(sourceContext);
        }

        IMoniker<ISegment> ISegment.Moniker
        {
            get
            {
                return base.GetMoniker<ISegment>(this.Context);
            }
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(
          IEvalContext sourceContext)
        {
            return base.GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
        {
            get
            {
                return base.GetMoniker<IBoundedGeometric>(this.Context);
            }
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(
          IEvalContext sourceContext)
        {
            return base.GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
        {
            get
            {
                return base.GetMoniker<IBoundedGeometric>(this.Context);
            }
        }

        public bool TryGetBoundedGeometry(
          out IBoundedSpatialWithExtremePointsAndSpan boundedGeometry)
        {
            // Returns false only when the modeler edge is null; a non-null edge must implement the
            // cast interface.
            boundedGeometry = (IBoundedSpatialWithExtremePointsAndSpan)this.ModelerEdge;
            return boundedGeometry != null;
        }

        public bool TryGetExtremePoint(
          Direction dir1,
          Direction dir2,
          Direction dir3,
          out Point3D extremePoint)
        {
            IBoundedSpatialWithExtremePointsAndSpan boundedGeometry;
            // Both overloads fail without a modeler edge and otherwise defer to
            // BoundedSpatialHelper, the second passing the modeler behavior through.
            if (!this.TryGetBoundedGeometry(out boundedGeometry))
                return TryGetHelper.Failed<Point3D>(out extremePoint);
            return BoundedSpatialHelper.TryGetExtremePoint((IHasExtremePoints)boundedGeometry, dir1, dir2, dir3, out extremePoint);
        }

        public bool TryGetExtremePoint(
          Direction dir1,
          Direction dir2,
          Direction dir3,
          ModelerBehavior modelerBehavior,
          out Point3D extremePoint)
        {
            IBoundedSpatialWithExtremePointsAndSpan boundedGeometry;
            if (!this.TryGetBoundedGeometry(out boundedGeometry))
                return TryGetHelper.Failed<Point3D>(out extremePoint);
            return BoundedSpatialHelper.TryGetExtremePoint((IHasExtremePoints)boundedGeometry, dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }

        public Point3D ProjectPoint(Point3D point)
        {
            IBoundedSpatialWithExtremePointsAndSpan boundedGeometry;
            // ContainsPoint falls back to false, but projection has no fallback and throws
            // NotPossibleException without a modeler edge.
            if (!this.TryGetBoundedGeometry(out boundedGeometry))
                throw new NotPossibleException();
            return ((ISpatial)boundedGeometry).ProjectPoint(point);
        }

        public bool ContainsPoint(Point3D point)
        {
            IBoundedSpatialWithExtremePointsAndSpan boundedGeometry;
            if (!this.TryGetBoundedGeometry(out boundedGeometry))
                return false;
            return ((ISpatial)boundedGeometry).ContainsPoint(point);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(
          IEvalContext sourceContext)
        {
            return base.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get
            {
                return base.GetMoniker<IGeometric>(this.Context);
            }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get
            {
                return base.GetMoniker<IGeometric>(this.Context);
            }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance, or the cast throws.
            return (IOccurrence)new NominalEdgeOcc((ITransformInstance)instance, (INominalEdge)this);
        }

        protected override StringFormat StringFormat
        {
            get
            {
                // The base format is built outside the try. Only the lookups below are guarded,
                // and any exception there adds its message in place of the edge text.
                StringFormat stringFormat = base.StringFormat;
                try
                {
                    if (!this.IsDeleted)
                    {
                        INominalBody parent = this.Parent;
                        if (parent != null)
                        {
                            INominalForm form = parent.Form;
                            if (form != null)
                            {
                                // Resolved through the body's current form, whereas the
                                // ModelerEdge property goes through the definition's form
                                // template.
                                IEdge modelerEdge = form.GetModelerEdge(this);
                                if (modelerEdge != null)
                                    stringFormat.AddStatement(modelerEdge.ToString());
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    stringFormat.AddStatement(ex.Message);
                }
                return stringFormat;
            }
        }

        public EdgeLocation GetLocation()
        {
            return this.GetLocation(false);
        }

        public EdgeLocation GetLocation(bool forceUpdate)
        {
            INominalEdgeDef definition = this.Definition;
            ObjectId updateState = definition.UpdateState;
            // The first call builds the location from the definition's reversed flag. Later calls
            // rebuild, also passing the old location, when UpdateState differs from the recorded
            // one or forceUpdate is set. For example, recorded state A with the definition now at
            // B rebuilds and records B, and a second call at B returns the same object.
            if (this.edgeLocation == null)
            {
                this.edgeLocation = EdgeLocation.Create((INominalEdge)this, definition.IsReversed);
                this.edgeLocationUpdateState = updateState;
            }
            else if (updateState != this.edgeLocationUpdateState || forceUpdate)
            {
                this.edgeLocation = EdgeLocation.Create((INominalEdge)this, definition.IsReversed, this.edgeLocation);
                this.edgeLocationUpdateState = updateState;
            }
            return this.edgeLocation;
        }

        public ICollection<INominalFace> Faces
        {
            get
            {
                // Each face of the form's modeler edge is mapped to its design face by the form
                // and copied into an array. The body's form must resolve this edge.
                INominalForm form = this.Parent.Form;
                return form.GetModelerEdge(this).Faces.Select<IFace, INominalFace>(new Func<IFace, INominalFace>(form.GetDesignFace)).ToArray<INominalFace>();
            }
        }

        public ITrimmedCurve ProxyTrimmedCurve
        {
            get
            {
                return (ITrimmedCurve)this.ModelerEdge;
            }
        }

        public IGenericCurveProxy CurveProxy(IDatum datum)
        {
            // Curve proxies come from the shared DCMDataManagerBase instance, keyed by this edge;
            // CurveProxy asks for the active one for a datum.
            return DCMDataManagerBase.Instance.GetActiveCurveProxy(datum, (INominalEdge)this);
        }

        public IList<IGenericCurveProxy> CurveProxies
        {
            get
            {
                return DCMDataManagerBase.Instance.GetAllCurveProxies((INominalEdge)this);
            }
        }

        IMoniker<IHasCurveProxy> IHasCurveProxy.Moniker
        {
            get
            {
                return this.GetMoniker<IHasCurveProxy>(this.Context);
            }
        }

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.GetTargetMoniker(
          IEvalContext sourceContext)
        {
            return this.GetMoniker<IHasCurveProxy>(sourceContext);
        }

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.Moniker
        {
            get
            {
                return this.GetMoniker<IHasCurveProxy>(this.Context);
            }
        }

        public IEdgePoint GetCurvePoint(Point3D point)
        {
            // Scans every cached edge point for the first whose evaluated point is == to the given
            // one, and returns null if none matches.
            return ((IEnumerable<IEdgePoint>)this.edgePoints.GetAllPoints((IDesignEdge)this)).FirstOrDefault
            (  endPoint=>((ICurveEvaluation)endPoint).Point == point  );
        }

        public IEdgePoint GetCurvePoint(ITrimmedCurveEvaluation curveEval)
        {
            return this.edgePoints.GetCurvePoint((IDesignEdge)this, curveEval);
        }

        public IEdgePoint GetCurvePoint(IVertex vertex)
        {
            return this.edgePoints.GetCurvePoint((IDesignEdge)this, vertex);
        }

        public ICollection<IEdgePoint> GetEndPoints()
        {
            return this.edgePoints.GetEndPoints(this);
        }

        /// <summary>
        /// The edge itself: its modeler edge is its body's own.
        /// </summary>
        public IDesignEdge DesignEdge => this;

        public IEdge ModelerEdge
        {
            get
            {
                // The lookup goes through the definition's parent RawFormTemplate using the
                // definition's id.
                INominalEdgeDef definition = this.Definition;
                return definition.Parent.RawFormTemplate.GetModelerEdge(definition.Id);
            }
        }

        ICollection<IDesignFace> IDesignEdge.Faces
        {
            get
            {
                // Faces is evaluated once here and wrapped in a converter typed as IDesignFace.
                return (ICollection<IDesignFace>)new CollectionConverter<INominalFace, IDesignFace>(this.Faces);
            }
        }

        public bool IsReversed
        {
            get
            {
                // True only when a live modeler edge's reversed flag disagrees with the
                // definition's; a missing or deleted modeler edge counts as not reversed.
                IEdge modelerEdge = this.ModelerEdge;
                if (modelerEdge != null && !modelerEdge.IsDeleted && this.Definition.IsReversed != modelerEdge.IsReversed)
                    return true;
                return false;
            }
        }

        public void HandleReversed(EdgeLocation oldEdgeLocation)
        {
            // The flag flips only when the cached location and then a force-rebuilt one both
            // report being reversed from the old location. A null location, or a false or null
            // comparison at either step, leaves it unchanged.
            if (oldEdgeLocation == null)
                return;
            EdgeLocation location1 = this.GetLocation();
            if (location1 == null)
                return;
            bool? nullable = location1.IsReversedFrom(oldEdgeLocation);
            if (nullable == true)
            {
                // The forced rebuild keeps a stale cached location from causing the flip on its
                // own.
                EdgeLocation location2 = this.GetLocation(true);
                if (location2 == null)
                    return;
                nullable = location2.IsReversedFrom(oldEdgeLocation);
                if (nullable != true)
                    return;
                this.Definition.IsReversed = !this.Definition.IsReversed;
            }
        }

        public Box GetBoundingBox(Matrix trans)
        {
            // The modeler edge must exist; it computes the box under the given transform.
            return this.ModelerEdge.GetBoundingBox(trans);
        }

        ITrimmedCurve IDesignEdge.TrimmedCurve
        {
            get
            {
                return (ITrimmedCurve)this.ModelerEdge;
            }
        }

        public bool TryGetTrimmedCurve(out ITrimmedCurve trimmedCurve)
        {
            // False only for a null modeler edge; a non-null one must be an ITrimmedCurve.
            trimmedCurve = (ITrimmedCurve)this.ModelerEdge;
            return trimmedCurve != null;
        }

        ISegmentPoint ISegment.GetCurvePoint(Point3D point)
        {
            // The ISegment point queries reuse the IEdgePoint versions and cast their results.
            return (ISegmentPoint)this.GetCurvePoint(point);
        }

        ISegmentPoint ISegment.GetCurvePoint(ITrimmedCurveEvaluation curveEval)
        {
            return (ISegmentPoint)this.GetCurvePoint(curveEval);
        }

        ICollection<ISegmentPoint> ISegment.GetEndPoints()
        {
            return (ICollection<ISegmentPoint>)new CollectionConverter<IEdgePoint, ISegmentPoint>(this.GetEndPoints());
        }

        public bool TryGetGeometry(out IGeometry geometry)
        {
            // The geometry is the modeler edge's curve, and a null curve gives false.
            geometry = this.ModelerEdge.Curve;
            return geometry != null;
        }

        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return this.ModelerEdge.GetGeometry<TGeometry>();
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return this.ModelerEdge.IsGeometry<TGeometry>();
        }

        public override IList<TChild> GetChildren<TChild>()
        {
            // Edge points are added only when the requested type can hold an IEdgePoint. The array
            // cast then relies on array covariance, and with no points only the base children are
            // returned.
            if (typeof(TChild).IsAssignableFrom(typeof(IEdgePoint)))
            {
                IEdgePoint[] allPoints = this.edgePoints.GetAllPoints((IDesignEdge)this);
                if (((IEnumerable<IEdgePoint>)allPoints).Count<IEdgePoint>() > 0)
                    return (IList<TChild>)CompoundList<TChild>.Create(base.GetChildren<TChild>(), (TChild[])(object)allPoints);
            }
            return base.GetChildren<TChild>();
        }
    }
}
