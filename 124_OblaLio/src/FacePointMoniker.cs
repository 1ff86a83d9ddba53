using System;

namespace OblaLio
{
	/// <summary>
	/// A moniker for a face point on a nominal face.
	/// </summary>
	/// <typeparam name="TEvaluation">Type of the resolved evaluation</typeparam>
	[Serializable]
	class FacePointMoniker<TEvaluation> : ImplicitEvalMonikerBase<INominalFace, ExtensibleEnum<FacePointType>, TEvaluation>
		where TEvaluation : class, IEvaluation
	{
		/// <summary>
		/// Creates a moniker (used by deserialization infrastructure, not intended for external use).
		/// </summary>
		public FacePointMoniker()
		{
		}

		/// <summary>
		/// Creates an evaluated face point moniker.
		/// </summary>
		public FacePointMoniker(FacePoint eval) : base(eval)
		{
		}

		/// <summary>
		/// Creates an unevaluated face point moniker.
		/// </summary>
		public FacePointMoniker(IMoniker<INominalFace> parentMoniker, FacePointType index) : base(parentMoniker, index)
		{
		}

		/// <inheritdoc/>
		public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
		{
			// Whether this can be resolved directly depends only on the parent face moniker.
			return ParentMoniker.IsDirectlyResolvable(doc, def);
		}

		/// <inheritdoc />
		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
		{
			// Keeps the same parent moniker and point type and changes only the typed result.
			return new FacePointMoniker<TOtherEvaluation>(this.ParentMoniker, this.Index);
		}

		/// <inheritdoc />
		protected override IEvaluation GetObjectFromParent(INominalFace parent, ExtensibleEnum<FacePointType> index)
		{
			IFacePoint facePoint = parent.GetFacePoint();

			// Null is returned when the face has no face point or its point type differs from the
			// requested index.
			if (facePoint == null || facePoint.Type != index)
			{
				return null;
			}
			return facePoint;
		}
	}
}
