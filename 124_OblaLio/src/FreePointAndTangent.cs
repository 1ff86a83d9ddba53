/*
 * Extends a free point with a fixed tangent direction, which cloning and CopyAndSetForm both carry
 * over.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System;

namespace OblaLio
{
	[Serializable]
	public class FreePointAndTangent : FreePoint, IHasTangent
	{
		private readonly Direction tangent;

		public FreePointAndTangent(FreePointAndTangent other)
			: base(other)
		{
			tangent = other.tangent;
		}

		public FreePointAndTangent(FreePoint other, Direction tangent)
			: base(other)
		{
			this.tangent = tangent;
		}

		public FreePointAndTangent(Point3D point, Direction tangent)
			: base(point)
		{
			this.tangent = tangent;
		}

		protected FreePointAndTangent()
		{
		}

		public Direction Tangent => tangent;

		public override IDerivedPointGeometry CopyAndSetForm(IEvalContext context, Point3D newPoint)
		{
			return new FreePointAndTangent(newPoint, tangent);
		}

		public bool TryGetTangent(IEvalContext context, bool forcePaperSpace, out Direction tangent)
		{
			tangent = this.tangent;
			// A zero tangent counts as no tangent: the out value is still set, but false is
			// returned.
			return !tangent.IsZero;
		}

		public bool TryGetProjectedTangent(IEvalContext context, bool forcePaperSpace, IPlane? plane, out Direction projectedTangent)
		{
			// Without a plane the raw tangent is reported; with one, RemoveComponent is applied
			// with the plane's DirZ, and a zero result likewise returns false.
			if ((object)plane == null)
			{
				projectedTangent = tangent;
				return !projectedTangent.IsZero;
			}
			projectedTangent = tangent.RemoveComponent(plane.DirZ);
			return !projectedTangent.IsZero;
		}

		public override FreePoint Clone()
		{
			return new FreePointAndTangent(this);
		}
	}
}
