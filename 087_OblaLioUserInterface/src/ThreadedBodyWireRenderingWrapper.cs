/*
 * Wraps a body's wire rendering so that thread masters can cut the edges of threaded bodies into
 * segments, leaving other renderings as they are. Assigning BaseRendering drops the cached result,
 * and ExtendedWireRenderings recomputes it on the next read. If that throws, it falls back to the
 * base renderings, and then to an empty collection. Cutting is skipped for the simplified thread
 * standard, for bodies with no threads, and when the modeler lacks extended wire rendering.
 * Visibility flags are adjusted by the body's thread edge type. WireRenderingRun separately
 * records start offsets and counts into a wire rendering set.
 */
using System;
using System.Collections.Generic;
using OblaLio.Modeler;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Offsets and counts into a WireRenderingSet's vertex, index, curve, polyline and rendering
	/// buffers.
	/// </summary>
	internal struct WireRenderingRun
	{
		internal WireRenderingSet set;
		internal int vertexStart;
		internal int vertexCount;
		internal int indexStart;
		internal int indexCount;
		internal int curveStart;
		internal int curveCount;
		internal int polyStart;
		internal int polyCount;
		internal int dxRenderingStart;
		internal int dxRenderingCount;

		/// <summary>
		/// Copies the counts and start offsets of a set into this run. vertexStart takes the set's
		/// vertexStart, like the other start fields.
		/// </summary>
		internal void SetData(WireRenderingSet set)
		{
			this.set = set;
			this.vertexStart = set.vertexStart;
			this.vertexCount = set.vertexCount;
			this.indexStart = set.indexStart;
			this.indexCount = set.indexCount;
			this.curveStart = set.curveStart;
			this.curveCount = set.curveCount;
			this.polyStart = set.polyStart;
			this.polyCount = set.polyCount;
			this.dxRenderingStart = set.dxRenderingStart;
			this.dxRenderingCount = set.dxRenderingCount;
		}

		//update the status pointers after a render set has been added. It is assumed 
		//the pending set is pushed after this particular set has been added.
		internal void UpdateStart(WireRenderingSet set)
		{
			// Advances each start by the counts of the set just added; for example, vertexStart 10
			// plus a set with 4 vertices gives 14. The count fields stay unchanged.
			this.vertexStart += set.vertexCount;
			this.indexStart += set.indexCount;
			this.polyStart += set.polyCount;
			this.curveStart += set.curveCount;
			this.dxRenderingStart += set.dxRenderingCount;
		}
	}

	/// <summary>
	/// Also implements IWireRendering, so it can stand in for the rendering it wraps; its count and
	/// collections come from ExtendedWireRenderings.
	/// </summary>
	internal class ThreadedBodyWireRenderingWrapper : IWireRenderingWrapper, IWireRendering
	{
		//Wire rendering wrapper is a way to extend arbitrary rendering sets and add metadata to them.
		//In this case, the iso-thread edges will be cut into line segments so the thread helices 
		//become visible.

		MasterNominalBodyWithTransformation bodyAndTrans;
		/// <summary>
		/// Each edge is offered to every master, and every master that cuts it adds its own
		/// segments.
		/// </summary>
		ICollection<INominalThreadMaster> nomThreads;
		/// <summary>
		/// The setter stores a wrapper's own base instead of the wrapper, so wrapping a rendering
		/// that is already wrapped does not nest.
		/// </summary>
		IWireRendering baseRendering;
		ThreadDisplayStandard threadStd;
		/// <summary>
		/// Only its rotation part is used, combined with the body's projection, when edges are cut.
		/// </summary>
		Matrix rootViewTransform;

		/// <summary>
		/// Cache for ExtendedWireRenderings. Null means not yet computed, and it is reset whenever
		/// BaseRendering changes.
		/// </summary>
		ICollection<ExtendedWireRendering> alternateExtendedRendering;

		/// <summary>
		/// The base rendering is set when the wrapper is pushed on the body (BaseRendering).
		/// </summary>
		internal ThreadedBodyWireRenderingWrapper(MasterNominalBodyWithTransformation bodyAndTrans, ICollection<INominalThreadMaster> nomThreads, Matrix rootViewTransform, ThreadDisplayStandard threadStd)
		{
			this.bodyAndTrans = bodyAndTrans;
			this.nomThreads = nomThreads;
			this.rootViewTransform = rootViewTransform;
			this.threadStd = threadStd;
		}

		/// <summary>
		/// Cutting applies only outside the simplified standard, and only when the body is itself a
		/// nominal thread or there is at least one thread master.
		/// </summary>
		bool UseIsoRendering
		{
			get
			{
				if (this.threadStd == ThreadDisplayStandard.Simplified)
					return false;
				return this.bodyAndTrans.MasterNominalBody is INominalThread || nomThreads.Count > 0;
			}
		}

		public IWireRendering BaseRendering
		{
			get
			{
				return this.baseRendering;
			}
			set
			{
				// Assigning the same rendering again keeps the cached result.
				if (this.baseRendering == value)
				{
					return;
				}

				if (value is ThreadedBodyWireRenderingWrapper)
				{
					this.baseRendering = ((ThreadedBodyWireRenderingWrapper)value).BaseRendering;
				}
				else
				{
					this.baseRendering = value;
				}

				// Drops the cached result so the next read recomputes it against the new base.
				this.alternateExtendedRendering = null;
			}
		}

        /// <summary>
        /// Builds a new converter around this wrapper on each read.
        /// </summary>
        public ICollection<KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility>> WireRenderingAndVisibility
        {
            get
            {
                return new RenderingAndVisibilityCollectionConverter(this);
            }
        }

        /// <summary>
        /// Builds a new converter around this wrapper on each read.
        /// </summary>
        public ICollection<KeyValuePair<Point3D[], ITrimmedCurve>> WireRendering
        {
            get
            {
                return new RenderingCollectionConverter(this);
            }
        }

        /// <summary>
        /// Returns an empty collection when there is no base, or when the base has no renderings
        /// and cutting applies. Returns the base renderings unchanged when cutting does not apply
        /// or the modeler does not support it.
        /// </summary>
        ICollection<ExtendedWireRendering> CalculateAlternateExtendedRendering()
        {
            if (baseRendering == null)
                return Collections.EmptyCollection<ExtendedWireRendering>.Default;
            if (!UseIsoRendering)
                return baseRendering.ExtendedWireRenderings;
            if (!DefaultModeler.Modeler.SupportsExtendedWireRendering)
                return baseRendering.ExtendedWireRenderings;

            ICollection<ExtendedWireRendering> renderings = baseRendering.ExtendedWireRenderings;
            if (renderings == null || renderings.Count < 1)
                return Collections.EmptyCollection<ExtendedWireRendering>.Default;

            // The root view contributes only its rotation; both this combined matrix and the plain
            // projection go to each thread master.
            Matrix viewTransform = rootViewTransform.RotationElement * bodyAndTrans.Projection;
            Matrix projection = bodyAndTrans.Projection;

            // Null when the body has no thread edge type; RuntimeMask is then added only to
            // segments a master actually cut. Default never adds it, None hides every wire, and
            // any other type adds it to every rendering that has a RuntimeCutMask bit.
            bool? showIso = null;
            if (this.bodyAndTrans.ThreadEdgeType != null)
            {
                switch (this.bodyAndTrans.ThreadEdgeType.Value)
                {
                    case NominalThreadEdgeType.Default:
                        showIso = false;
                        break;
                    case NominalThreadEdgeType.None:
                        return Collections.EmptyCollection<ExtendedWireRendering>.Default;
                    default:
                        showIso = true;
                        break;
                }
            }

            List<ExtendedWireRendering> result = new List<ExtendedWireRendering>();
            foreach (ExtendedWireRendering obj in renderings)
            {
                ITopology topology = obj.Topology;
                IEdge edge = topology as IEdge;
                Visibility visibility = obj.Visibility;
                // For example, with showIso true, a rendering with any RuntimeCutMask bit gains
                // RuntimeMask whether or not it is cut later.
                if (showIso == true && (visibility & Visibility.RuntimeCutMask) != 0)
                    visibility = visibility | Visibility.RuntimeMask;

                // Renderings whose topology is not an edge, including null topology, are kept
                // apart from the visibility update.
                if (edge == null)
                {
                    ExtendedWireRendering newObj = obj;
                    newObj.Visibility = visibility;
                    result.Add(newObj);
                }
                else
                {
                    bool edgeSplit = false;
                    // If two masters cut the same edge, both sets of segments are added.
                    foreach (INominalThreadMaster master in nomThreads)
                    {
                        ICollection<KeyValuePair<Point3D[], ITrimmedCurve>> results;
                        // The original polyline and segment go in as a pair; on success, results
                        // holds the replacement polyline and segment pairs.
                        if (master.CutIsoArcFromRendering(edge, viewTransform, projection, new KeyValuePair<Point3D[], ITrimmedCurve>(obj.Polyline, obj.Segment), out results))
                        {
                            edgeSplit = true;
                            foreach (var segNPoly in results)
                            {
                                Visibility segVisibility = visibility;
                                if ((visibility & Visibility.RuntimeCutMask) != 0 && showIso == null)
                                    //The edge is cut in a new way, set it's default visibility.
                                    segVisibility = segVisibility | Visibility.RuntimeMask;

                                result.Add(new ExtendedWireRendering()
                                {
                                    Topology = topology,
                                    Polyline = segNPoly.Key,
                                    Segment = segNPoly.Value,
                                    Visibility = segVisibility,
                                });
                            }
                        }
                    }
                    // An edge that no master cut passes through with only the visibility update.
                    if (!edgeSplit)
                    {
                        ExtendedWireRendering newObj = obj;
                        newObj.Visibility = visibility;
                        result.Add(newObj);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Computed once and cached, including any fallback result, until BaseRendering changes.
        /// </summary>
        public ICollection<ExtendedWireRendering> ExtendedWireRenderings
        {
            get
            {
                if (alternateExtendedRendering != null)
                    return alternateExtendedRendering;
                // Exceptions are swallowed: first fall back to the base's own renderings, and if
                // reading those throws too, use an empty collection.
                try
                {
                    alternateExtendedRendering = CalculateAlternateExtendedRendering();
                }
                catch (Exception)
                {
                    try
                    {
                        alternateExtendedRendering = this.baseRendering.ExtendedWireRenderings;
                    }
                    catch (Exception)
                    {
                        alternateExtendedRendering = Collections.EmptyCollection<ExtendedWireRendering>.Default;
                    }
                }

                return alternateExtendedRendering;
            }
        }

        /// <summary>
        /// Zero when there is no base or the base has no wire renderings. Otherwise it is the size
        /// of the recomputed collection, which differs from the base count when edges are split or
        /// hidden.
        /// </summary>
        public int WireRenderingCount
        {
            get
            {
                if (this.baseRendering == null)
                    return 0;
                if (this.baseRendering.WireRenderingCount < 1)
                    return 0;
                return ExtendedWireRenderings.Count;
            }
        }
	}
}
