/*
 * Wraps a weld point for one transform instance. Position and direction are mapped from master
 * coordinates by TransformFromMaster, and validity comes from the master.
 */
using OblaLio.Geometry;

namespace OblaLio
{
	public class WeldPointOcc : TransformOcc, IWeldPointOcc, IOccurrence<IWeldPoint>, IOccurrence, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IOccurrence>, IWeldPoint, IValidEvaluation, OblaLio.Geometry.ITransformable
	{
		public WeldPointOcc(ITransformInstance instance, IWeldPoint eval)
			: base(instance, eval)
		{
		}

		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			// Passing this as the evaluation lets occurrences nest, each one wrapping the previous
			// occurrence.
			return new WeldPointOcc((ITransformInstance)instance, this);
		}

		public IWeldPoint Original => (IWeldPoint)base.Original;

		public IWeldPoint Master => (IWeldPoint)base.Master;

		public bool IsValid => ((IValidEvaluation)Master).IsValid;

		public Point3D Position => TransformFromMaster * Master.Position;

		public IWeldObject Weld => ((WeldPoint)base.Parent).Weld;

		public Direction GetDirection()
		{
			// The direction comes from the parent, which must be a WeldPoint, rather than from
			// Master, and is then mapped.
			Direction transformedDirection = ((WeldPoint)base.Parent).GetDirection();
			return TransformFromMaster * transformedDirection;
		}

		public void Transform(Matrix transform)
		{
			((OblaLio.Geometry.ITransformable)Master).Transform(TransformFromMaster * transform);
		}
	}
}
