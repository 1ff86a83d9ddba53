using System;
using System.Collections.Generic;
using G = OblaLio.Geometry;

namespace OblaLio.Drawing
{
	/// <summary>
	/// Orients a projected view by a quarter turn about the sheet's X or Y axis, relative to the
	/// orientation the relationships before it give (its determinant view's).
	/// </summary>
	[Serializable]
	public abstract class RotationalRelationship : IRelativeMatrixViewRelationship
	{
		/// <summary>Sheet Y turns to Z: the top of the model faces the viewer.</summary>
		public static readonly G::Matrix Rotate90AroundXAxisMatrix = G::Matrix.CreateRotation(G::Direction.DirX, G::Direction.DirZ);
		/// <summary>Sheet Y turns to -Z: the bottom of the model faces the viewer.</summary>
		public static readonly G::Matrix Rotate270AroundXAxisMatrix = G::Matrix.CreateRotation(G::Direction.DirX, -G::Direction.DirZ);
		/// <summary>Sheet X turns to -Z: the left of the model faces the viewer.</summary>
		public static readonly G::Matrix Rotate90AroundYAxisMatrix = G::Matrix.CreateRotation(-G::Direction.DirZ, G::Direction.DirY);
		/// <summary>Sheet X turns to Z: the right of the model faces the viewer.</summary>
		public static readonly G::Matrix Rotate270AroundYAxisMatrix = G::Matrix.CreateRotation(G::Direction.DirZ, G::Direction.DirY);

		public abstract G::Matrix Transformation { get; }

		public bool DeterminedBy<TEvaluation>(TEvaluation reference) where TEvaluation : class, IEvaluation
		{
			return false;
		}

		public IEnumerable<TEvaluation> Determinants<TEvaluation>(IEvaluation parent) where TEvaluation : class, IEvaluation
		{
			yield break;
		}

		public bool TryCreateRemappedCopy(IEvaluation parent, RemapEvaluation remapper, out IViewRelationship copy)
		{
			copy = null;
			if (!NominalHelper.IsAlive(parent))
				return false;

			// Nothing to remap: the rotation holds no reference, so the relationship is shared.
			copy = this;
			return true;
		}

		public IEnumerable<TEvaluation> UpdateStateDeterminants<TEvaluation>(IEvaluation parent) where TEvaluation : class, IEvaluation
		{
			yield break;
		}

		public bool IsValid(IEvalContext context)
		{
			return true;
		}

		public IEnumerable<DirectionPair> GetDirectionPairs(IEvalContext context)
		{
			G::Matrix trans = Transformation;
			yield return new DirectionPair(G::Direction.DirX, trans.DirX, OrientationChange.Relative);
			yield return new DirectionPair(G::Direction.DirY, trans.DirY, OrientationChange.Relative);
		}
	}
}
