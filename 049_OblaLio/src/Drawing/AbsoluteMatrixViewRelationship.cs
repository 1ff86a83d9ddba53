using System;
using System.Collections.Generic;
using G = OblaLio.Geometry;
using SC = OblaLio.Serialization;

namespace OblaLio.Drawing
{
	/// <summary>
	/// Orients a view by a fixed matrix that depends on no other evaluation (a view placed by a
	/// given transform, or one detached from its determinant view with its orientation frozen).
	/// </summary>
	[Serializable]
	public class AbsoluteMatrixViewRelationship : IMatrixViewRelationship, System.Runtime.Serialization.ISerializable
	{
		private G::Matrix trans;

		public AbsoluteMatrixViewRelationship(G::Matrix trans)
		{
			this.trans = trans;
		}

		public G::Matrix Transformation
		{
			get { return trans; }
		}

		#region IViewRelationship Members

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

			// Nothing to remap: the copy keeps the same matrix.
			copy = new AbsoluteMatrixViewRelationship(trans);
			return true;
		}

		public IEnumerable<TEvaluation> UpdateStateDeterminants<TEvaluation>(IEvaluation parent) where TEvaluation : class, IEvaluation
		{
			yield break;
		}

		public bool IsValid(IEvalContext context)
		{
			return trans != null;
		}

		#endregion

		#region IOrientationViewRelationship Members

		public IEnumerable<DirectionPair> GetDirectionPairs(IEvalContext context)
		{
			if (trans == null)
				yield break;

			// The matrix's X and Y axes fix the whole rotation, as SheetMetalUnfoldedViewRelationship
			// pairs the anchor frame's.
			yield return new DirectionPair(G::Direction.DirX, trans.DirX, OrientationChange.Absolute);
			yield return new DirectionPair(G::Direction.DirY, trans.DirY, OrientationChange.Absolute);
		}

		#endregion

		#region ISerializable Members

		protected internal AbsoluteMatrixViewRelationship(SC::IDeserializationProxy proxy) { }

		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("trans", this.trans);

			SC::DeserializationProxy.SetType(info, typeof(Serialization.AbsoluteMatrixViewRelationship_v1));
		}

		internal void SetObjectData(SC::AbsoluteMatrixViewRelationship_v1 data)
		{
			this.trans = data.trans;
		}

		#endregion
	}
}
