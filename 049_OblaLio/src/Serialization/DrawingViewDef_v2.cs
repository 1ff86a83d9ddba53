/*
 * Holds the full set of stored drawing-view settings. These cover the rendering mode, source and
 * orientation monikers, visibility, structure-tree naming, annotation and projection-arrow
 * options, lock state, text scale and active configuration. The proxy is filled either by
 * Deserialize from a SerializationInfo or by the conversion constructor from a DrawingViewDef_v1.
 * GetRealObject then builds a DrawingViewDef from it once and caches it, while SetObjectData
 * passes it to an existing DrawingViewDef.
 */
using OblaLio;
using OblaLio.Drawing;
using OblaLio.Xml.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
	[Serializable]
	internal class DrawingViewDef_v2 : DeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private DrawingViewDef realObject;

		internal ExtensibleEnum<RenderingMode> renderingMode;

		internal bool useParentRenderingMode;

		internal IMoniker<IEvaluation> source;

		internal IMoniker<IOrientationElement> orientation;

		internal bool useSourceViewCrossHatchCosmetics;

		/// <summary>
		/// Nullable, so besides true or false it can record no visibility value at all.
		/// </summary>
		internal bool? visible;

		internal bool structureTreeHidePrefix;

		/// <summary>
		/// After conversion from v1 this stays null, as do projectionViewLabel and
		/// activeConfigurationName, because the conversion constructor sets none of them.
		/// </summary>
		internal string structureTreeNameOverride;

		internal int structureTreeSeedNumber;

		internal bool showBendDimensionNotes;

		internal bool showViewSpaceAnnotations;

		internal bool showProjectionArrow;

		internal bool showProjectedViewLabel;

		internal bool locked;

		internal double projectionArrowLength;

		internal double projectionArrowLeftSideOffset;

		internal double projectionArrowRightSideOffset;

		internal double projectionArrowSingleSideOffset;

		internal double projectionArrowAlongOffset;

		internal string projectionViewLabel;

		internal double textScale;

		internal double projectionNoteOffset;

		internal string activeConfigurationName;

		/// <summary>
		/// Leaves every field at its default until Deserialize fills it.
		/// </summary>
		public DrawingViewDef_v2()
		{
		}

		/// <summary>
		/// Converts a v1 proxy. Only the rendering mode and parent flag carry over, the source and
		/// orientation monikers are cleared, and source-view hatch cosmetics are turned off. Every
		/// other field, such as visible, locked or textScale, keeps its default of null, false or
		/// 0.
		/// </summary>
		public DrawingViewDef_v2(DrawingViewDef_v1 old)
		{
			this.renderingMode = old.renderingMode;
			this.useParentRenderingMode = old.useParentRenderingMode;
			this.source = null;
			this.orientation = null;
			this.useSourceViewCrossHatchCosmetics = false;
		}

		/// <summary>
		/// Reads every field except realObject from its like-named entry. The reading order differs
		/// slightly from the declaration order: useSourceViewCrossHatchCosmetics is read before
		/// orientation.
		/// </summary>
		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			DeserializationProxy.GetValue<ExtensibleEnum<RenderingMode>>(info, "renderingMode", out this.renderingMode);
			DeserializationProxy.GetValue(info, "useParentRenderingMode", out this.useParentRenderingMode);
			DeserializationProxy.GetValue<IMoniker<IEvaluation>>(info, "source", out this.source);
			DeserializationProxy.GetValue(info, "useSourceViewCrossHatchCosmetics", out this.useSourceViewCrossHatchCosmetics);
			DeserializationProxy.GetValue<IMoniker<IOrientationElement>>(info, "orientation", out this.orientation);
			DeserializationProxy.GetValue<bool?>(info, "visible", out this.visible);
			DeserializationProxy.GetValue(info, "structureTreeHidePrefix", out this.structureTreeHidePrefix);
			DeserializationProxy.GetValue<string>(info, "structureTreeNameOverride", out this.structureTreeNameOverride);
			DeserializationProxy.GetValue(info, "structureTreeSeedNumber", out this.structureTreeSeedNumber);
			DeserializationProxy.GetValue(info, "showBendDimensionNotes", out this.showBendDimensionNotes);
			DeserializationProxy.GetValue(info, "showViewSpaceAnnotations", out this.showViewSpaceAnnotations);
			DeserializationProxy.GetValue(info, "showProjectionArrow", out this.showProjectionArrow);
			DeserializationProxy.GetValue(info, "showProjectedViewLabel", out this.showProjectedViewLabel);
			DeserializationProxy.GetValue(info, "locked", out this.locked);
			DeserializationProxy.GetValue(info, "projectionArrowLength", out this.projectionArrowLength);
			DeserializationProxy.GetValue(info, "projectionArrowLeftSideOffset", out this.projectionArrowLeftSideOffset);
			DeserializationProxy.GetValue(info, "projectionArrowRightSideOffset", out this.projectionArrowRightSideOffset);
			DeserializationProxy.GetValue(info, "projectionArrowSingleSideOffset", out this.projectionArrowSingleSideOffset);
			DeserializationProxy.GetValue(info, "projectionArrowAlongOffset", out this.projectionArrowAlongOffset);
			DeserializationProxy.GetValue<string>(info, "projectionViewLabel", out this.projectionViewLabel);
			DeserializationProxy.GetValue(info, "textScale", out this.textScale);
			DeserializationProxy.GetValue(info, "projectionNoteOffset", out this.projectionNoteOffset);
			DeserializationProxy.GetValue<string>(info, "activeConfigurationName", out this.activeConfigurationName);
		}

		public void SetObjectData(object obj)
		{
			((DrawingViewDef)obj).SetObjectData(this);
		}

		/// <summary>
		/// The DrawingViewDef is built from this proxy on the first call and cached. A proxy made
		/// by the v1 conversion therefore yields the same view object however many times the v1
		/// GetRealObject forwards here.
		/// </summary>
		public object GetRealObject()
		{
			if (this.realObject == null)
			{
				this.realObject = new DrawingViewDef(this);
			}
			return this.realObject;
		}
	}
}
