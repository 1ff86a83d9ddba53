/*
 * Carries the state of a sheet metal unfold: the folded part and its update states, an anchor
 * face, edge and datum, seven layer monikers, and many mappings that pair folded items with
 * unfolded ones, transforms, bend amounts and flatten type overrides. Each mapping is stored as an
 * array of KeyValuePair. Deserialize reads 28 entries by key into fields. GetRealObject creates
 * and caches the SheetMetalUnfoldInfoDef from this proxy on first call, and SetObjectData hands
 * the proxy to an existing object instead.
 */
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.SheetMetal;
using OblaLio.Xml.Serialization;
using System;
using System.Collections.Generic;

namespace OblaLio.Serialization
{
  internal class SheetMetalUnfoldInfoDef_v1 : DeserializationProxy, OblaLio.Serialization.IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
  {
    [NonSerialized]
    private OblaLio.SheetMetal.SheetMetalUnfoldInfoDef def;
    internal IMoniker<IPart> foldedPart;
    internal ObjectId[] foldedPartUpdateStates;
    internal IMoniker<INominalFace> unfoldAnchorFace;
    internal IMoniker<INominalEdge> unfoldAnchorEdge;
    internal IMoniker<OblaLio.IDatum> anchorDatum;
    /// <summary>
    /// Each of the seven layer monikers is read under a key equal to its field name.
    /// </summary>
    internal IMoniker<OblaLio.ILayer> bendsLayer;
    internal IMoniker<OblaLio.ILayer> bendUpLayer;
    internal IMoniker<OblaLio.ILayer> bendDownLayer;
    internal IMoniker<OblaLio.ILayer> formLayer;
    internal IMoniker<OblaLio.ILayer> dimensionLayer;
    internal IMoniker<OblaLio.ILayer> bendDimensionLayer;
    internal IMoniker<OblaLio.ILayer> markerLayer;
    /// <summary>
    /// The KeyValuePair arrays keep each mapping in stored order. Nothing here checks that keys are
    /// unique, so a duplicate key in the data stays in the array as a second pair.
    /// </summary>
    internal KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[] unfoldTable;
    internal KeyValuePair<IMoniker<INominalBody>, IMoniker<INominalBody>>[] unfoldDependency;
    /// <summary>
    /// The pairs are not indexed, so finding one body's matrix means searching the array or
    /// building a lookup from it.
    /// </summary>
    internal KeyValuePair<IMoniker<INominalBody>, Matrix>[] unfoldTransforms;
    internal KeyValuePair<IMoniker<INominalBody>, Matrix>[] unfoldBendTransforms;
    internal KeyValuePair<IMoniker<INominalBody>, IMoniker<INominalEdge>>[] unfoldBendRefEdges;
    internal IMoniker<IEvaluation>[] createdEvals;
    /// <summary>
    /// The six mappings from here through outlineToGusset each pair one evaluation moniker with
    /// another, in the same form as unfoldTable.
    /// </summary>
    internal KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[] bendAxisToUnfoldedFace;
    internal KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[] noteToUnfoldedFace;
    internal KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[] outlineToForm;
    internal KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[] outlineToCrossBreak;
    internal KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[] outlineToBead;
    internal KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[] outlineToGusset;
    internal KeyValuePair<IMoniker<IEvaluation>, double>[] bendToBendAmount;
    /// <summary>
    /// These three overrides use the same ExtensibleEnum&lt;FlattenFormType&gt; type that
    /// SheetMetalBehaviorDef_v1 holds as a single value, here paired with a form, bead or gusset
    /// moniker.
    /// </summary>
    internal KeyValuePair<IMoniker<OblaLio.SheetMetal.ISheetMetalForm>, ExtensibleEnum<FlattenFormType>>[] formToFlattenTypeOverride;
    internal KeyValuePair<IMoniker<ISheetMetalBead>, ExtensibleEnum<FlattenFormType>>[] beadToFlattenTypeOverride;
    internal KeyValuePair<IMoniker<ISheetMetalGusset>, ExtensibleEnum<FlattenFormType>>[] gussetToFlattenTypeOverride;
    /// <summary>
    /// Deserialize never reads the four Obsolete arrays or foldedBodyUpdateStates, so after it runs
    /// they remain null unless other code assigns them.
    /// </summary>
    [Obsolete]
    internal IMoniker<IEvaluation>[] unfoldTableKeys;
    [Obsolete]
    internal IMoniker<IEvaluation>[] unfoldTableValues;
    [Obsolete]
    internal IMoniker<INominalBody>[] unfoldTransformsKeys;
    [Obsolete]
    internal Matrix[] unfoldTransformsValues;
    [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release9Dev1)]
    internal KeyValuePair<IMoniker<OblaLio.IEvaluation>, ObjectId>[] foldedBodyUpdateStates;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      // Each key string equals its field name and must keep matching the data as written, even if
      // a field is renamed.
      DeserializationProxy.GetValue<IMoniker<IPart>>(info, "foldedPart", out this.foldedPart);
      DeserializationProxy.GetValue<ObjectId[]>(info, "foldedPartUpdateStates", out this.foldedPartUpdateStates);
      DeserializationProxy.GetValue<IMoniker<INominalFace>>(info, "unfoldAnchorFace", out this.unfoldAnchorFace);
      DeserializationProxy.GetValue<IMoniker<INominalEdge>>(info, "unfoldAnchorEdge", out this.unfoldAnchorEdge);
      DeserializationProxy.GetValue<IMoniker<OblaLio.IDatum>>(info, "anchorDatum", out this.anchorDatum);
      DeserializationProxy.GetValue<IMoniker<OblaLio.ILayer>>(info, "bendsLayer", out this.bendsLayer);
      DeserializationProxy.GetValue<IMoniker<OblaLio.ILayer>>(info, "bendUpLayer", out this.bendUpLayer);
      DeserializationProxy.GetValue<IMoniker<OblaLio.ILayer>>(info, "bendDownLayer", out this.bendDownLayer);
      DeserializationProxy.GetValue<IMoniker<OblaLio.ILayer>>(info, "formLayer", out this.formLayer);
      DeserializationProxy.GetValue<IMoniker<OblaLio.ILayer>>(info, "dimensionLayer", out this.dimensionLayer);
      DeserializationProxy.GetValue<IMoniker<OblaLio.ILayer>>(info, "bendDimensionLayer", out this.bendDimensionLayer);
      DeserializationProxy.GetValue<IMoniker<OblaLio.ILayer>>(info, "markerLayer", out this.markerLayer);
      DeserializationProxy.GetValue<KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[]>(info, "unfoldTable", out this.unfoldTable);
      DeserializationProxy.GetValue<KeyValuePair<IMoniker<INominalBody>, IMoniker<INominalBody>>[]>(info, "unfoldDependency", out this.unfoldDependency);
      DeserializationProxy.GetValue<KeyValuePair<IMoniker<INominalBody>, Matrix>[]>(info, "unfoldTransforms", out this.unfoldTransforms);
      DeserializationProxy.GetValue<KeyValuePair<IMoniker<INominalBody>, Matrix>[]>(info, "unfoldBendTransforms", out this.unfoldBendTransforms);
      DeserializationProxy.GetValue<KeyValuePair<IMoniker<INominalBody>, IMoniker<INominalEdge>>[]>(info, "unfoldBendRefEdges", out this.unfoldBendRefEdges);
      DeserializationProxy.GetValue<IMoniker<IEvaluation>[]>(info, "createdEvals", out this.createdEvals);
      DeserializationProxy.GetValue<KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[]>(info, "bendAxisToUnfoldedFace", out this.bendAxisToUnfoldedFace);
      DeserializationProxy.GetValue<KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[]>(info, "noteToUnfoldedFace", out this.noteToUnfoldedFace);
      DeserializationProxy.GetValue<KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[]>(info, "outlineToForm", out this.outlineToForm);
      DeserializationProxy.GetValue<KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[]>(info, "outlineToCrossBreak", out this.outlineToCrossBreak);
      DeserializationProxy.GetValue<KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[]>(info, "outlineToBead", out this.outlineToBead);
      // bendToBendAmount is read before outlineToGusset, the reverse of their declaration order;
      // each read is tied to its field by key, not by position.
      DeserializationProxy.GetValue<KeyValuePair<IMoniker<IEvaluation>, double>[]>(info, "bendToBendAmount", out this.bendToBendAmount);
      DeserializationProxy.GetValue<KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[]>(info, "outlineToGusset", out this.outlineToGusset);
      DeserializationProxy.GetValue<KeyValuePair<IMoniker<OblaLio.SheetMetal.ISheetMetalForm>, ExtensibleEnum<FlattenFormType>>[]>(info, "formToFlattenTypeOverride", out this.formToFlattenTypeOverride);
      DeserializationProxy.GetValue<KeyValuePair<IMoniker<ISheetMetalBead>, ExtensibleEnum<FlattenFormType>>[]>(info, "beadToFlattenTypeOverride", out this.beadToFlattenTypeOverride);
      DeserializationProxy.GetValue<KeyValuePair<IMoniker<ISheetMetalGusset>, ExtensibleEnum<FlattenFormType>>[]>(info, "gussetToFlattenTypeOverride", out this.gussetToFlattenTypeOverride);
    }

    public void SetObjectData(object obj) => ((OblaLio.SheetMetal.SheetMetalUnfoldInfoDef) obj).SetObjectData(this);

    /// <summary>
    /// The first call builds the object from this proxy and stores it in def, and all later calls
    /// return that instance. If the constructor reads the fields, Deserialize should fill them
    /// before the first call.
    /// </summary>
    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new OblaLio.SheetMetal.SheetMetalUnfoldInfoDef((OblaLio.Serialization.IDeserializationProxy) this);
      return (object) this.def;
    }
  }
}
