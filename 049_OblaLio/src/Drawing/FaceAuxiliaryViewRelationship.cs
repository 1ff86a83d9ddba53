/*
 * Auxiliary view relationship referencing a planar design face occurrence through a face moniker.
 * Alignment takes modeler face normals of the occurrence and of its original, and both faces must
 * have geometry that carries a plane. The preview starts at the face midpoint and runs along its
 * normal. The relationship is one-sided, so the base snap rejects points behind the face.
 */
using System;
using System.Collections.Generic;
using SC = OblaLio.Serialization;
using G = OblaLio.Geometry;
using M = OblaLio.Modeler;

namespace OblaLio.Drawing
{
	[Serializable]
	public class FaceAuxiliaryViewRelationship : AuxiliaryViewRelationship, IFaceAuxiliaryViewRelationship
	{
		/// <summary>
		/// Moniker to the referenced face occurrence; when it is null every query fails or yields
		/// nothing.
		/// </summary>
		private IMoniker<IDesignFace> faceOccMoniker;

		public FaceAuxiliaryViewRelationship(bool isReversed, IDesignFaceOcc faceOcc)
			: base(isReversed)
		{
			faceOccMoniker = ((IDesignFace)faceOcc).Moniker;
		}

		public override bool IsOneSided
		{
			get { return true; }
		}

		protected override bool TryGetAlignmentDirections(IEvalContext context, out G::Direction paperSpaceNorm, out G::Direction modelSpaceNorm)
		{
			paperSpaceNorm = G::Direction.Zero;
			modelSpaceNorm = G::Direction.Zero;
			if (faceOccMoniker == null)
				return false;
			IDesignFaceOcc faceOcc = faceOccMoniker.Resolve(context) as IDesignFaceOcc;
			if (faceOcc == null)
				return false;
			G::IGeometry geometry;
			if (!faceOcc.TryGetGeometry(out geometry))
				return false;
			// Geometry without a plane ends alignment here, before any direction is set.
			if (!(geometry is G::IHasPlane))
				return false;
			// The first out direction is the occurrence face normal, set before the original is
			// checked, so a later failure can leave it filled.
			paperSpaceNorm = M::FaceGeometry.Normal(faceOcc.ModelerFace);
			IDesignFace face = faceOcc.Original;
			if (face == null)
				return false;
			G::IGeometry originalGeometry;
			if (!face.TryGetGeometry(out originalGeometry))
				return false;
			if (!(originalGeometry is G::IHasPlane))
				return false;
			// The second out direction is the original face normal, reached only after the same
			// planar check passes on the original.
			modelSpaceNorm = M::FaceGeometry.Normal(face.ModelerFace);

			return true;
		}

		protected IDesignFaceOcc ResolveDesignFace(IEvalContext context)
		{
			if (faceOccMoniker == null || context == null)
				return null;
			return faceOccMoniker.Resolve(context) as IDesignFaceOcc;
		}
		protected override IMoniker<IInstance> InstanceMoniker
		{
			get
			{
				// Only an occurrence moniker carries an instance moniker; any other kind gives
				// null and turns off the base's instance checks.
				IOccurrenceMoniker ocMoniker = faceOccMoniker as IOccurrenceMoniker;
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
			// Only INominalFace references pass; the moniker then receives the reference cast to
			// IDesignFace.
			if (!(reference is INominalFace) || faceOccMoniker == null)
				return false;
			return faceOccMoniker.ResolvesTo(reference as IDesignFace);
		}

		protected override bool TryGetPreviewProjectionGeometry(IDrawingSheet sheet, out G::Point3D startPosition, out G::Direction paperSpaceNorm)
		{
			if (sheet == null)
				return TryGetHelper.Failed(out startPosition, out paperSpaceNorm);

			IDesignFace faceForPreview = this.ResolveDesignFace(sheet.Context);
			if (faceForPreview == null)
				return TryGetHelper.Failed(out startPosition, out paperSpaceNorm);

			// The preview line starts at the face midpoint and follows the face normal; unlike
			// alignment, no planar check is made here.
			startPosition = M::FaceGeometry.MidPoint(faceForPreview.ModelerFace);
			paperSpaceNorm = M::FaceGeometry.Normal(faceForPreview.ModelerFace);
			return true;
		}
		public override bool TryCreateRemappedCopy(IEvaluation parent, RemapEvaluation remapper, out IViewRelationship copy)
		{
			copy = null;
			if (!NominalHelper.IsAlive(parent) || remapper == null || faceOccMoniker == null)
				return false;

			// The copy refers to the remapped face and keeps the reversal.
			IDesignFaceOcc remapped = remapper(faceOccMoniker.Resolve(parent.Context)) as IDesignFaceOcc;
			if (remapped == null)
				return false;

			copy = new FaceAuxiliaryViewRelationship(IsReversed, remapped);
			return true;
		}

		#region ISerializable Members

		protected internal FaceAuxiliaryViewRelationship(SC::IDeserializationProxy proxy) : base(proxy) { }

		protected FaceAuxiliaryViewRelationship()
		{
		}

		/// <summary>
		/// Writes the face moniker and redirects deserialization to the
		/// FaceAuxiliaryViewRelationship_v1 proxy type; it hides the base method of the same name.
		/// </summary>
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("faceOccMoniker", this.faceOccMoniker);

			SC::DeserializationProxy.SetType(info, typeof(Serialization.FaceAuxiliaryViewRelationship_v1));
		}

		internal void SetObjectData(SC::FaceAuxiliaryViewRelationship_v1 data)
		{
			this.faceOccMoniker = data.faceOccMoniker;
		}
		#endregion
	}
}
