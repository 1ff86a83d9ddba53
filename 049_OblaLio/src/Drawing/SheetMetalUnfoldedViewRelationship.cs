/*
 * Orients a drawing view from sheet-metal unfold information referenced by a moniker. The anchor
 * datum of the resolved unfold info fixes the view: sheet X and Y are paired with the X and Y
 * directions of the inverse of the transform to the anchor plane's frame. Dependency queries,
 * validity and remapping all resolve that same moniker, which is the only state and the only value
 * serialized. The class implements the orientation interface directly rather than through the
 * auxiliary base, so it has no reversal and no snap preview.
 */
using System;
using System.Collections.Generic;
using G = OblaLio.Geometry;
using SC = OblaLio.Serialization;
using SMU = OblaLio.SheetMetal;

namespace OblaLio.Drawing
{
	[Serializable]
	public class SheetMetalUnfoldedViewRelationship : IOrientationViewRelationship, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Every member resolves this moniker directly, so it is expected to be non-null.
		/// </summary>
		private IMoniker<SMU::ISheetMetalUnfoldInfo> determinantUnfoldInfoMoniker;

		public SheetMetalUnfoldedViewRelationship(IMoniker<SMU::ISheetMetalUnfoldInfo> determinantUnfoldInfoMoniker)
		{
			this.determinantUnfoldInfoMoniker = determinantUnfoldInfoMoniker;
		}

		/// <summary>
		/// Lets TryCreateRemappedCopy build a copy from the remapped unfold info's moniker.
		/// </summary>
		private SheetMetalUnfoldedViewRelationship(SMU::ISheetMetalUnfoldInfo determinantUnfoldInfo)
			: this(determinantUnfoldInfo.Moniker) { }

		#region IViewRelationship Members

		public bool DeterminedBy<TEvaluation>(TEvaluation reference) where TEvaluation : class, IEvaluation
		{
			// Only sheet-metal unfold info references can determine this relationship.
			if (reference == null || !(reference is SMU::ISheetMetalUnfoldInfo))
				return false;
			return determinantUnfoldInfoMoniker.ResolvesTo(reference as SMU::ISheetMetalUnfoldInfo);
		}

		public IEnumerable<TEvaluation> Determinants<TEvaluation>(IEvaluation parent) where TEvaluation : class, IEvaluation
		{
			// Yields at most the resolved unfold info, and only when it is of the requested type.
			SMU::ISheetMetalUnfoldInfo determinantUnfoldInfo = determinantUnfoldInfoMoniker.Resolve(parent.Context);
			if (determinantUnfoldInfo is TEvaluation)
				yield return (TEvaluation)determinantUnfoldInfo;
		}

		public SMU::ISheetMetalUnfoldInfo DeterminantUnfoldInfo(IEvalContext context)
		{
            return determinantUnfoldInfoMoniker.Resolve(context);
		}
		public bool TryCreateRemappedCopy(IEvaluation parent, RemapEvaluation remapper, out IViewRelationship copy)
		{
			copy = null;
			if (!NominalHelper.IsAlive(parent) || remapper == null)
				return false;

			SMU::ISheetMetalUnfoldInfo unfoldInfo = this.DeterminantUnfoldInfo(parent.Context);

			// Remapping needs the current unfold info; without it no copy is made.
			if (unfoldInfo == null)
				return false;

			SMU::ISheetMetalUnfoldInfo newUnfoldInfo = remapper(unfoldInfo) as SMU::ISheetMetalUnfoldInfo;
			if (newUnfoldInfo == null)
				return false;

			copy = new SheetMetalUnfoldedViewRelationship(newUnfoldInfo);
			return true;
		}

		public IEnumerable<TEvaluation> UpdateStateDeterminants<TEvaluation>(IEvaluation parent) where TEvaluation : class, IEvaluation
		{
			SMU::ISheetMetalUnfoldInfo determinantUnfoldInfo = determinantUnfoldInfoMoniker.Resolve(parent.Context);
			// No model-space conversion is applied here; the unfold info itself is the only
			// update-state determinant.
			if (determinantUnfoldInfo != null && determinantUnfoldInfo is TEvaluation)
				yield return (TEvaluation)determinantUnfoldInfo;
		}
		#endregion

		#region IOrientationViewRelationship Members

		public IEnumerable<DirectionPair> GetDirectionPairs(IEvalContext context)
		{
			SMU::ISheetMetalUnfoldInfo determinantUnfoldInfo = determinantUnfoldInfoMoniker.Resolve(context);
			if (determinantUnfoldInfo != null)
			{
				IDatum anchorDatum = determinantUnfoldInfo.AnchorDatum;
				if (anchorDatum != null)
				{
					G::IPlane plane = anchorDatum.Plane;
					if (plane != null)
					{
						// Inverse of the transform to the anchor plane's frame; its DirX and DirY
						// are paired with sheet X and Y. If the unfold info, the anchor datum or
						// its plane is missing, nothing is yielded.
						G::Matrix trans = G::Matrix.CreateTransformToFrame(plane.Frame).Inverse;
						yield return new DirectionPair(G::Direction.DirX, trans.DirX, OrientationChange.Absolute);
						yield return new DirectionPair(G::Direction.DirY, trans.DirY, OrientationChange.Absolute);
					}
				}
			}
		}
		/// <summary>
		/// Valid whenever the unfold info resolves, even if GetDirectionPairs would yield nothing
		/// because the anchor datum or its plane is missing.
		/// </summary>
		public bool IsValid(IEvalContext context)
		{
			return determinantUnfoldInfoMoniker.Resolve(context) != null;
		}
	
		#endregion

		#region ISerializable Members

		/// <summary>
		/// Leaves the moniker null until SetObjectData supplies it.
		/// </summary>
		protected internal SheetMetalUnfoldedViewRelationship(SC::IDeserializationProxy proxy) { }

		/// <summary>
		/// Writes the moniker and redirects deserialization to the
		/// SheetMetalUnfoldedViewRelationship_v1 proxy type.
		/// </summary>
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("determinantUnfoldInfoMoniker", this.determinantUnfoldInfoMoniker);

			SC::DeserializationProxy.SetType(info, typeof(Serialization.SheetMetalUnfoldedViewRelationship_v1));
		}

		internal void SetObjectData(SC::SheetMetalUnfoldedViewRelationship_v1 data)
		{
			this.determinantUnfoldInfoMoniker = data.determinantUnfoldInfoMoniker;
		}
		#endregion
	}
}
