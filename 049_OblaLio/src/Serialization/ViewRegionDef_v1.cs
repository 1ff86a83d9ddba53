/*
 * Gathers a ViewRegionDef's stored state in Deserialize. That state covers the cross-section
 * monikers, boundary attachment geometry and curve, last evaluated points and matrix, source view
 * moniker, aligned section index, broken view cuts and broken-out cross-section monikers.
 * GetRealObject then builds the region from this proxy on the first call and caches it, while
 * SetObjectData passes the proxy to an existing region.
 */
using OblaLio;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Xml.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
	[Serializable]
	internal class ViewRegionDef_v1 : DeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private ViewRegionDef realObject;

		/// <summary>
		/// The field is marked with an obsolete-field attribute, yet Deserialize still reads its
		/// entry, so a stored value remains available on this proxy.
		/// </summary>
		[XmlObsoleteFieldAttribute(BuildVersion.MajorReleaseVersions.Release7Dev2)]
		internal IMoniker<OblaLio.ICrossSection> crossSectionMoniker;

		internal IMoniker<ICrossSectionInfo> crossSectionInfo;

		internal IDerivedPointGeometry boundaryAttachmentPoint;

		internal IEvaluatedViewRegionAttachmentMatrix evaluatedViewRegionAttachmentPoint;

		internal CompositeCurve boundaryCurve;

		/// <summary>
		/// Nullable, so a region may be read with no last evaluated point. Likewise,
		/// lastEvaluatedPoints allows any single element to be null.
		/// </summary>
		internal Point3D? lastEvaluatedPoint;

		internal Matrix lastEvaluatedMatrix;

		internal IMoniker<IDrawingView> sourceViewMoniker;

		/// <summary>
		/// Nullable, so a missing aligned section index stays distinct from index 0.
		/// </summary>
		internal int? alignedSectionIndex;

		internal IBrokenViewCut[] brokenViewCuts;

		internal Point3D?[] lastEvaluatedPoints;

		internal IMoniker<ICrossSectionInfo>[] brokenOutCrossSectionsMonikers;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			// Entries are read in an order that differs from the field declarations. For example,
			// evaluatedViewRegionAttachmentPoint is read after sourceViewMoniker and
			// boundaryCurve.
			DeserializationProxy.GetValue<IMoniker<OblaLio.ICrossSection>>(info, "crossSectionMoniker", out this.crossSectionMoniker);
			DeserializationProxy.GetValue<IMoniker<ICrossSectionInfo>>(info, "crossSectionInfo", out this.crossSectionInfo);
			DeserializationProxy.GetValue<IDerivedPointGeometry>(info, "boundaryAttachmentPoint", out this.boundaryAttachmentPoint);
			DeserializationProxy.GetValue<CompositeCurve>(info, "boundaryCurve", out this.boundaryCurve);
			DeserializationProxy.GetValue<Point3D?>(info, "lastEvaluatedPoint", out this.lastEvaluatedPoint);
			DeserializationProxy.GetValue<IMoniker<IDrawingView>>(info, "sourceViewMoniker", out this.sourceViewMoniker);
			DeserializationProxy.GetValue<IEvaluatedViewRegionAttachmentMatrix>(info, "evaluatedViewRegionAttachmentPoint", out this.evaluatedViewRegionAttachmentPoint);
			DeserializationProxy.GetValue<Matrix>(info, "lastEvaluatedMatrix", out this.lastEvaluatedMatrix);
			DeserializationProxy.GetValue<int?>(info, "alignedSectionIndex", out this.alignedSectionIndex);
			DeserializationProxy.GetValue<IBrokenViewCut[]>(info, "brokenViewCuts", out this.brokenViewCuts);
			DeserializationProxy.GetValue<Point3D?[]>(info, "lastEvaluatedPoints", out this.lastEvaluatedPoints);
			DeserializationProxy.GetValue<IMoniker<ICrossSectionInfo>[]>(info, "brokenOutCrossSectionsMonikers", out this.brokenOutCrossSectionsMonikers);
		}

		public void SetObjectData(object obj)
		{
			((ViewRegionDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (this.realObject == null)
			{
				this.realObject = new ViewRegionDef(this);
			}
			return this.realObject;
		}
	}
}
