/*
 * Auxiliary view relationship whose reference is a datum occurrence, held as a moniker. The
 * occurrence's plane Z gives the first alignment direction and the original datum's plane Z gives
 * the second. The plane origin and normal drive the snap preview, and because the relationship is
 * two-sided, points on either side of the datum snap. The instance moniker comes from the datum
 * moniker when that is an occurrence moniker.
 */
using System;
using System.Collections.Generic;
using SC = OblaLio.Serialization;
using G = OblaLio.Geometry;
using M = OblaLio.Modeler;

namespace OblaLio.Drawing
{
	[Serializable]
	public class DatumAuxiliaryViewRelationship : AuxiliaryViewRelationship, IDatumAuxiliaryViewRelationship
	{
		/// <summary>
		/// Moniker to the referenced datum occurrence; every query resolves through it, and when it
		/// is null they all fail or yield nothing.
		/// </summary>
		private IMoniker<IDatum> datumOccMoniker;

		public DatumAuxiliaryViewRelationship(bool isReversed, IDatumOcc datumOcc)
			: base(isReversed)
		{
			// Only the moniker is kept, not the occurrence object.
			datumOccMoniker = ((IDatum)datumOcc).Moniker;
		}

		public override bool IsOneSided
		{
			get { return false; }
		}

		protected override bool TryGetAlignmentDirections(IEvalContext context, out G::Direction paperSpaceNorm, out G::Direction modelSpaceNorm)
		{
			paperSpaceNorm = G::Direction.Zero;
			modelSpaceNorm = G::Direction.Zero;
			if (datumOccMoniker == null)
				return false;
			IDatumOcc datumOcc = datumOccMoniker.Resolve(context) as IDatumOcc;
			if (datumOcc == null)
				return false;
			// The first out direction is set before the original is checked, so a false return can
			// still leave it filled.
			paperSpaceNorm = datumOcc.Plane.DirZ;
			IDatum datum = datumOcc.Original;
			if (datum == null)
				return false;
			// The second out direction is the normal of the original datum's plane.
			modelSpaceNorm = datum.Plane.DirZ;
			return true;
		}

		IDatumOcc ResolveDatum(IEvalContext context)
		{
			if (context == null || datumOccMoniker == null)
				return null;
			return datumOccMoniker.Resolve(context) as IDatumOcc;
		}
		protected override IMoniker<IInstance> InstanceMoniker
		{
			get
			{
				// Only an occurrence moniker carries an instance moniker; any other moniker gives
				// null, which turns off the instance checks in the base.
				IOccurrenceMoniker ocMoniker = datumOccMoniker as IOccurrenceMoniker;
				if (ocMoniker == null)
					return null;
				return ocMoniker.InstanceMoniker;
			}
		}

		protected override IEnumerable<IEvaluation> Resolve(IEvalContext context)
		{
			if (datumOccMoniker == null)
				yield break;
			IEvaluation evaluation = this.datumOccMoniker.Resolve(context);
			if (evaluation != null)
				yield return evaluation;
		}
		protected override bool ResolvesTo(IEvaluation reference)
		{ 
			// Only datum references can match; any other evaluation gives false.
			IDatum datum = reference as IDatum;
			if (datum == null || datumOccMoniker == null)
				return false;
			return datumOccMoniker.ResolvesTo(datum);
		}
		protected override bool TryGetPreviewProjectionGeometry(IDrawingSheet sheet, out G::Point3D startPosition, out G::Direction paperSpaceNorm)
		{
			if (sheet == null)
				return TryGetHelper.Failed(out startPosition, out paperSpaceNorm);

			IDatum datum = this.ResolveDatum(sheet.Context);
			if (datum == null)
				return TryGetHelper.Failed(out startPosition, out paperSpaceNorm);

			G::IPlane datumPlane = datum.Plane;
			if (datumPlane == null)
				return TryGetHelper.Failed(out startPosition, out paperSpaceNorm);

			// The preview line starts at the datum plane origin and runs along its normal.
			startPosition = datumPlane.Origin;
			paperSpaceNorm = datumPlane.DirZ;
			return true;
		}

		public override bool TryCreateRemappedCopy(IEvaluation parent, RemapEvaluation remapper, out IViewRelationship copy)
		{
			copy = null;
			if (!NominalHelper.IsAlive(parent) || remapper == null || datumOccMoniker == null)
				return false;

			// The copy refers to the remapped datum and keeps the reversal.
			IDatumOcc remapped = remapper(datumOccMoniker.Resolve(parent.Context)) as IDatumOcc;
			if (remapped == null)
				return false;

			copy = new DatumAuxiliaryViewRelationship(IsReversed, remapped);
			return true;
		}

		#region ISerializable Members

		protected internal DatumAuxiliaryViewRelationship(SC::IDeserializationProxy proxy) : base(proxy) { }

		protected DatumAuxiliaryViewRelationship()
		{
		}

		/// <summary>
		/// Writes the datum moniker and redirects deserialization to the
		/// DatumAuxiliaryViewRelationship_v1 proxy type; it hides the base method of the same name.
		/// </summary>
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("datumOccMoniker", this.datumOccMoniker);

			SC::DeserializationProxy.SetType(info, typeof(Serialization.DatumAuxiliaryViewRelationship_v1));
		}

		internal void SetObjectData(SC::DatumAuxiliaryViewRelationship_v1 data)
		{
			this.datumOccMoniker = data.datumOccMoniker;
		}
		#endregion
	}
}
