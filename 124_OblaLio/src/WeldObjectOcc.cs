/*
 * Presents a weld object as seen through one transform instance, forwarding most queries to the
 * master weld object and mapping spatial results into this occurrence's frame through
 * TransformFromMaster. The base Original, Master and Definition values are cast to weld-specific
 * types, so the wrapped object must be a weld object. Geometry and bounding boxes are recomputed
 * on every call rather than stored.
 */
namespace OblaLio
{
	public abstract class WeldObjectOcc : LayeredTransformOcc, IWeldObjectOcc, IWeldObject, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IWeldObject>, IHasLayer, IHasVisibility, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasSuppressState, OblaLio.Geometry.IBounded, OblaLio.Geometry.ITransformable, IOccurrence<IWeldObject>, IOccurrence, IHasMoniker<IOccurrence>, IOccurrence<IHasLayer>, IEvaluationOcc, IOccurrence<IEvaluation>
	{
		public WeldObjectOcc(ITransformInstance instance, IWeldObject original)
			: base(instance, original)
		{
		}

		public IWeldObject Original => (IWeldObject)base.Original;

		public IWeldObject Master => (IWeldObject)base.Master;

		IHasLayer IOccurrence<IHasLayer>.Master => this.Master;

		IHasLayer IOccurrence<IHasLayer>.Original => this.Original;

		public IMoniker<IWeldObject> GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IWeldObject>(sourceContext);
		}

		public IMoniker<IWeldObject> Moniker => this.GetMoniker<IWeldObject>(base.Context);

		public IWeldObjectDef Definition => (IWeldObjectDef)base.Definition;

		public OblaLio.Modeler.AWeldData Parameters => ((IWeldObjectDef)base.Definition).Parameters;

		/// <summary>
		/// Sealed, so every subclass builds nested occurrences only through CreateOccurrenceImpl,
		/// which picks the concrete occurrence type.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return this.CreateOccurrenceImpl(instance);
		}

		public void UpdateCreatedInVersionToLatest()
		{
			Master.UpdateCreatedInVersionToLatest();
		}

		public IWeldGeometry Geometry
		{
			get
			{
				// A missing master geometry yields null; otherwise each read builds a new copy
				// transformed by this occurrence.
				IWeldGeometry geometry = Master.Geometry;
				if (geometry == null)
				{
					return null;
				}
				return geometry.CreateTransformedCopy(this);
			}
		}

		public OblaLio.Geometry.Box GetBoundingBox(OblaLio.Geometry.Matrix transf)
		{
			OblaLio.Geometry.Matrix transformFromMaster = TransformFromMaster;
			OblaLio.Geometry.Box boundingBox = ((OblaLio.Geometry.IBounded)Master).GetBoundingBox(transf * transformFromMaster);
			// The master's box is computed with TransformFromMaster first, then mapped by the
			// caller's matrix.
			return boundingBox;
		}

		public void TryResetCaches()
		{
			Master.TryResetCaches();
		}

		/// <summary>
		/// Whether suppression is allowed is decided by the master, which must implement
		/// IHasSuppressState for this cast to succeed.
		/// </summary>
		public bool CanSuppress => ((IHasSuppressState)Master).CanSuppress;

		public void Transform(OblaLio.Geometry.Matrix transform)
		{
		}

		protected abstract IOccurrence CreateOccurrenceImpl(IInstance instance1);
	}
}
