/*
 * Auxiliary view relationship that looks along the axis of a face's geometry instead of along a
 * normal. TryGetAxisDirection reads the axis from geometry that has one, and alignment uses it for
 * both the occurrence and its original. The preview runs through the midpoint of the face's extent
 * along the axis. The relationship is two-sided, so points on both sides of that midpoint snap.
 */
using System;
using System.Collections.Generic;
using SC = OblaLio.Serialization;
using G = OblaLio.Geometry;
using M = OblaLio.Modeler;

namespace OblaLio.Drawing
{
	[Serializable]
	public class FaceAxisAuxiliaryViewRelationship : AuxiliaryViewRelationship, IFaceAxisAuxiliaryViewRelationship
	{
		private IMoniker<INominalFace> faceOccMoniker;

		/// <summary>
		/// Gives the direction of the face geometry's axis; it fails, leaving Zero, for a null
		/// face, missing geometry, geometry without an axis or a null axis line.
		/// </summary>
		internal static bool TryGetAxisDirection(IDesignFace nomFace, out G::Direction norm)
		{
			norm = G::Direction.Zero;
			if (nomFace == null)
				return false;

			G::IGeometry faceGeom;
			if (!nomFace.TryGetGeometry(out faceGeom))
				return false;
			if (!(faceGeom is G::IHasAxis))
				return false;
			G::ILine axis = ((G::IHasAxis)faceGeom).Axis;
			if (axis == null)
				return false;
			norm = axis.Direction;
			return true;
		}
		public FaceAxisAuxiliaryViewRelationship(bool isReversed, INominalFaceOcc faceOcc)
			: base(isReversed)
		{
			faceOccMoniker = ((INominalFace)faceOcc).Moniker;
		}

		public override bool IsOneSided
		{
			get { return false; }
		}

		protected override bool TryGetAlignmentDirections(IEvalContext context, out G::Direction paperSpaceNorm, out G::Direction modelSpaceNorm)
		{
			paperSpaceNorm = G::Direction.Zero;
			modelSpaceNorm = G::Direction.Zero;

			if (faceOccMoniker == null)
				return false;

			// A failed cast gives null, which TryGetAxisDirection rejects, so faceOcc.Original is
			// reached only for a resolved design face occurrence.
			IDesignFaceOcc faceOcc = faceOccMoniker.Resolve(context) as IDesignFaceOcc;
			if (!TryGetAxisDirection(faceOcc, out paperSpaceNorm))
				return false;
			// The original face's axis becomes the second out direction; the first may already be
			// set when this fails.
			if (!TryGetAxisDirection(faceOcc.Original, out modelSpaceNorm))
				return false;
			
			return true;
		}

		protected override IMoniker<IInstance> InstanceMoniker
		{
			get
			{
				// Tests for the generic occurrence moniker interface, not the plain one the other
				// auxiliary relationships use; a moniker of any other kind gives no instance.
				IOccurrenceMoniker<INominalFace> ocMoniker = faceOccMoniker as IOccurrenceMoniker<INominalFace>;
				if (ocMoniker == null)
					return null;
				return ocMoniker.InstanceMoniker;
			}
		}
		protected override IEnumerable<IEvaluation> Resolve(IEvalContext context)
		{
			if (faceOccMoniker == null)
				yield break;

			IEvaluation evaluation = this.faceOccMoniker.Resolve(context);
			if (evaluation != null)
				yield return evaluation;
		}
		protected override bool ResolvesTo(IEvaluation reference)
		{
			// Only nominal faces can match; the moniker decides among them.
			if (!(reference is INominalFace) || faceOccMoniker == null)
				return false;
			return faceOccMoniker.ResolvesTo(reference as INominalFace);
		}

		protected IDesignFaceOcc ResolveDesignFace(IEvalContext context)
		{
			if (faceOccMoniker == null || context == null)
				return null;
			return faceOccMoniker.Resolve(context) as IDesignFaceOcc;
		}

		protected override bool TryGetPreviewProjectionGeometry(IDrawingSheet sheet, out G::Point3D startPosition, out G::Direction paperSpaceNorm)
		{
			if (sheet == null)
				return TryGetHelper.Failed(out startPosition, out paperSpaceNorm);

			IDesignFaceOcc faceForPreview = this.ResolveDesignFace(sheet.Context);
			if (faceForPreview == null)
				return TryGetHelper.Failed(out startPosition, out paperSpaceNorm);

			G::Point3D pointA, pointB;
			// GetExtentsAlongAxis fills two points and the preview direction; on failure
			// startPosition is set to the origin.
			if (!OrientationRelationshipFactory.GetExtentsAlongAxis(faceForPreview, out pointA, out pointB, out paperSpaceNorm))
			{
				startPosition = G::Point3D.Origin;
				return false;
			}
			// Start is the midpoint of the two points: A (0,0,0) and B (10,0,0) give (5,0,0).
			startPosition = pointA + 0.5 * (pointB - pointA);
			return true;
		}
		public override bool TryCreateRemappedCopy(IEvaluation parent, RemapEvaluation remapper, out IViewRelationship copy)
		{
			copy = null;
			if (!NominalHelper.IsAlive(parent) || remapper == null || faceOccMoniker == null)
				return false;

			// The copy refers to the remapped face and keeps the reversal.
			INominalFaceOcc remapped = remapper(faceOccMoniker.Resolve(parent.Context)) as INominalFaceOcc;
			if (remapped == null)
				return false;

			copy = new FaceAxisAuxiliaryViewRelationship(IsReversed, remapped);
			return true;
		}

		#region ISerializable Members

		protected internal FaceAxisAuxiliaryViewRelationship(SC::IDeserializationProxy proxy) : base(proxy) { }

		protected FaceAxisAuxiliaryViewRelationship()
		{
		}

		/// <summary>
		/// Writes the face moniker and redirects deserialization to the
		/// FaceAxisAuxiliaryViewRelationship_v1 proxy type; it hides the base method of the same
		/// name.
		/// </summary>
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("faceOccMoniker", this.faceOccMoniker);

			SC::DeserializationProxy.SetType(info, typeof(Serialization.FaceAxisAuxiliaryViewRelationship_v1));
		}

		internal void SetObjectData(SC::FaceAxisAuxiliaryViewRelationship_v1 data)
		{
			this.faceOccMoniker = data.faceOccMoniker;
		}
		#endregion
	}
}
