using System;
using OblaLio.Modeler;

namespace OblaLio.Api.V13.Geometry
{
	/// <summary>
	/// Collision between trimmed spaces (ITrimmedSpace.GetCollision).
	/// </summary>
	internal static class TrimmedSpaceHelper
	{
		/// <summary>
		/// Collision is found between shapes that give their bodies placed in space; other
		/// shapes are not supported.
		/// </summary>
		public static Collision GetCollision(ITrimmedSpace spaceA, ITrimmedSpace spaceB)
		{
			var dataA = spaceA as IHasCollisionData;
			var dataB = spaceB as IHasCollisionData;
			if (dataA == null || dataB == null)
				throw CollisionNotSupported;
			return GetCollision(dataA.TransformedData, dataB.TransformedData);
		}

		private static Exception CollisionNotSupported
		{
			get { return new NotSupportedException("GetCollision is not supported for this combination of objects."); }
		}

		private static Collision GetCollision(TransformedData<ISolidBody> spaceA, TransformedData<ISolidBody> spaceB)
		{
			// The same body under the same transform intersects itself without asking the engine.
			if (ReferenceEquals(spaceA.Data, spaceB.Data) && spaceA.Transform.Equals(spaceB.Transform))
				return Collision.Intersect;

			switch (((IBodyWithFacesInternal)spaceA.Data).GetCollisionType(spaceB.Data, spaceA.Transform, spaceB.Transform))
			{
				case CollisionType.None:
					return Collision.None;

				// Bodies whose only contact is coincident edges or faces touch; every overlap
				// intersects.
				case CollisionType.OnlyEdgesAndFacesAreCoincident:
					return Collision.Touch;

				case CollisionType.GeneralCollision:
				case CollisionType.ManyFaces:
				case CollisionType.Cylinder:
					return Collision.Intersect;

				default:
					return Collision.None;
			}
		}
	}
}
