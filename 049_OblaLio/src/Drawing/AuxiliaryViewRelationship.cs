/*
 * Defines the shared behaviour of auxiliary view relationships, which orient a drawing view from a
 * model element referenced through a view that holds its instance. Subclasses supply the reference
 * through InstanceMoniker, Resolve and ResolvesTo, and the geometry through two TryGet hooks. The
 * base turns these into dependency queries, orientation direction pairs and a snap preview. The
 * only state held here is the reversal flag, which flips the first direction pair and is carried
 * through cloning and serialization. IsValid just asks whether GetDirectionPairs yields anything,
 * so validity and orientation take one path.
 */
using System;
using System.Collections.Generic;
using SC = OblaLio.Serialization;
using G = OblaLio.Geometry;

namespace OblaLio.Drawing
{
	[Serializable]
	public abstract class AuxiliaryViewRelationship : IOrientationViewRelationship, IViewRelationship, IOrientationRelationship, IAuxiliaryViewRelationship, IReversibleViewRelationship, IHasDeterminantView, IDetachableRelationship<IDrawingView, IOrientationViewRelationship>
	{
		protected AuxiliaryViewRelationship(bool isReversed)
		{
			this.isReversed = isReversed;
		}

		/// <summary>
		/// Moniker of the instance holding the referenced element; DeterminedBy, Determinants,
		/// UpdateStateDeterminants and DeterminantView all treat null as having no instance.
		/// </summary>
		protected abstract IMoniker<IInstance> InstanceMoniker { get; }
		protected abstract IEnumerable<IEvaluation> Resolve(IEvalContext context);
		protected abstract bool ResolvesTo(IEvaluation reference);
		/// <summary>
		/// Subclasses fill both directions and return true, or return false; on false
		/// GetDirectionPairs ends without pairs.
		/// </summary>
		protected abstract bool TryGetAlignmentDirections(IEvalContext context, out G::Direction paperSpaceNorm, out G::Direction modelSpaceNorm);

		public abstract bool TryCreateRemappedCopy(IEvaluation parent, RemapEvaluation remapper, out IViewRelationship copy);

		/// <summary>
		/// The reversal flag, the only field of this class; GetReversedCopy flips it and
		/// GetObjectData writes it.
		/// </summary>
		bool isReversed;

		protected abstract bool TryGetPreviewProjectionGeometry(IDrawingSheet sheet, out G::Point3D startPosition, out G::Direction paperSpaceNorm);
		public abstract bool IsOneSided { get; }


		public bool IsReversed
		{
			get { return isReversed; }
			private set { isReversed = value; }
		}

		public IReversibleViewRelationship GetReversedCopy()
		{
			// MemberwiseClone is a shallow copy, so the copy shares the subclass's moniker with
			// this object and differs only in the flipped flag.
			AuxiliaryViewRelationship newRel = (AuxiliaryViewRelationship)this.MemberwiseClone();
			newRel.isReversed = !newRel.isReversed;
			return newRel;
		}

		/// <summary>
		/// True when the subclass's own reference matches, or when the reference is an instance and
		/// the instance moniker resolves to it.
		/// </summary>
		public bool DeterminedBy<TEvaluation>(TEvaluation reference) where TEvaluation : class, IEvaluation
		{
			if (ResolvesTo(reference))
				return true;
			if (reference is IInstance && InstanceMoniker != null && InstanceMoniker.ResolvesTo(reference))
				return true;
			return false;
		}

		public virtual IEnumerable<TEvaluation> Determinants<TEvaluation>(IEvaluation parent) where TEvaluation : class, IEvaluation
		{
			if (parent == null)
				yield break;

			foreach (IEvaluation evaluation in Resolve(parent.Context))
				if (evaluation is TEvaluation)
					yield return (TEvaluation)evaluation;

			// After the referenced elements, the instance itself is yielded when it is of the
			// requested type.
			if (InstanceMoniker != null)
			{
				TEvaluation instance = InstanceMoniker.Resolve(parent.Context) as TEvaluation;
				if (instance != null)
					yield return instance;
			}
		}

		/// <summary>
		/// Like Determinants, but each referenced element is converted to model space and null
		/// conversions are dropped, and for the instance the drawing view's Orientation is yielded
		/// instead of the view.
		/// </summary>
		public virtual IEnumerable<TEvaluation> UpdateStateDeterminants<TEvaluation>(IEvaluation parent) where TEvaluation : class, IEvaluation
		{
			if (parent == null)
				yield break;

			foreach (IEvaluation evaluation in Resolve(parent.Context))
			{
				TEvaluation result = evaluation as TEvaluation;
				if (result != null)
				{
					result = DrawingViewHelper.ConvertToModelSpace(result);
					if (result != null)
						yield return result;
				}
			}

			if (InstanceMoniker != null)
			{
				IDrawingView evaluation = InstanceMoniker.Resolve(parent.Context) as IDrawingView;
				if(evaluation != null)
				{
					TEvaluation orientation = evaluation.Orientation as TEvaluation;
					if (orientation != null)
						yield return orientation;
				}
			}
		}

		public bool IsValid(IEvalContext context)
		{
			// Returns on the first pair, so a relationship is valid exactly when GetDirectionPairs
			// yields at least one pair.
			foreach (DirectionPair pair in GetDirectionPairs(context))
				return true;

			return false;
		}

		/// <summary>
		/// This determines the paper space -> model space mapping for orientation generation.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public IEnumerable<DirectionPair> GetDirectionPairs(IEvalContext context)
		{

			G::Direction paperNormal = default(G::Direction), modelNormal = default(G::Direction);
			if (!TryGetAlignmentDirections(context, out modelNormal, out paperNormal))
				yield break;

			// The rotation axis is perpendicular to both sheet Z and modelNormal: for modelNormal
			// (1,0,0), Z × X gives (0,1,0). When modelNormal is parallel to Z the cross product is
			// zero and no pairs are produced.
			G::Direction paperRotationAxis = G::Vector.Cross(G::Direction.DirZ, modelNormal).Direction;
			if (paperRotationAxis.IsZero)
				yield break;

			IDrawingView determinantView = this.DeterminantView(context);
			if (determinantView == null)
				yield break;

			// The same axis carried into model coordinates by the determinant view's transform;
			// without a resolvable determinant view nothing is yielded.
			G::Direction modelRotationAxis = determinantView.TransformToModel * paperRotationAxis;

			// Reversal negates only the first pair's direction, so a reversed relationship looks
			// along the opposite normal.
			if (this.IsReversed)
				paperNormal = -paperNormal;

			// Two absolute pairs: the normal against sheet Z, then the model-space rotation axis
			// against its sheet-space counterpart.
			yield return new DirectionPair(paperNormal, G::Direction.DirZ, OrientationChange.Absolute);
			yield return new DirectionPair(modelRotationAxis, paperRotationAxis, OrientationChange.Absolute);
		}

		/// <summary>
		/// Null when there is no instance moniker or when it resolves to something that is not a
		/// drawing view.
		/// </summary>
		public IDrawingView DeterminantView(IEvalContext context)
		{
			if (InstanceMoniker == null)
				return null;

			return InstanceMoniker.Resolve(context) as IDrawingView;
		}

		public IMoniker<IDrawingView> DeterminantViewMoniker
		{
			get { return InstanceMoniker as IMoniker<IDrawingView>; }
		}

		/// <summary>
		/// Replaces this relationship with an absolute-matrix relationship that freezes the owning
		/// orientation element's current transform; nothing is added when determinant or list is
		/// null or when no such element is found.
		/// </summary>
		public void DetachFromDeterminant(IDrawingView determinant, IEvaluation parent, List<IOrientationViewRelationship> newRels)
		{
			if (determinant == null)
				return;
			if (newRels == null)
				return;

			IOrientationElement owningElement = parent.GetParentOrSelf<IOrientationElement>();
			if (owningElement != null)
			{
				newRels.Add(new AbsoluteMatrixViewRelationship(owningElement.Transform));
			}
		}

		/// <summary>
		/// Projects the sheet position onto the line from the preview start along the preview
		/// direction. Example: start (0,0,0), direction (1,0,0) and position (3,2,0) give t = 3 and
		/// snap (3,0,0).
		/// </summary>
		public bool TryPreviewSnapPoint(IDrawingSheet sheet, G::Point3D sheetPosition, out G::Point3D startPosition, out G::Point3D snapPosition)
		{
			snapPosition = sheetPosition;

			G::Direction direction;
			if (!TryGetPreviewProjectionGeometry(sheet, out startPosition, out direction))
			{
				startPosition = sheetPosition;
				return false;
			}

			double t = G::Vector.Dot(direction, sheetPosition - startPosition);
			// One-sided relationships reject points behind the start (negative t); snapPosition
			// then stays the input position and startPosition keeps the preview start.
			if (this.IsOneSided && G::Accuracy.LengthIsNegative(t))
				return false;

			snapPosition = startPosition + t * direction;
			return true;
		}



		#region ISerializable Members

		/// <summary>
		/// isReversed stays false here; SetObjectData sets it from the proxy data.
		/// </summary>
		protected internal AuxiliaryViewRelationship(SC::IDeserializationProxy proxy) { }

		protected AuxiliaryViewRelationship()
		{
		}

		/// <summary>
		/// Writes only the reversal flag and redirects deserialization to the
		/// AuxiliaryViewRelationship_v1 proxy type.
		/// </summary>
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("isReversed", this.isReversed);

			SC::DeserializationProxy.SetType(info, typeof(Serialization.AuxiliaryViewRelationship_v1));
		}

		internal void SetObjectData(SC::AuxiliaryViewRelationship_v1 data)
		{
			this.isReversed = data.isReversed;
		}
		#endregion
	}
}
