/*
 * Declares the evaluation and definition interfaces for the record that ties a folded sheet metal
 * part to its unfolded bodies. ISheetMetalUnfoldInfoDef holds its references as monikers, and
 * GetEvaluation returns an ISheetMetalUnfoldInfo for a context, which exposes the same data as
 * objects, for example ILayer in place of IMoniker<ILayer>. Both sides keep a many-to-many map
 * from unfolded to folded entities and bend transforms tied to unfolded bend bodies. They also
 * keep relation tables linking notes, bend axes, partial bends, flatten type overrides, and form,
 * cross break, bead and gusset outlines to their sources.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.SheetMetal
{
	/// <summary>
	/// Most relation tables below share one shape: Add and Remove members edit the table, a Get
	/// member lists its entries, and a TryGet member looks up one key through an out parameter with
	/// a bool result, after the usual .NET TryGet pattern.
	/// </summary>
	public interface ISheetMetalUnfoldInfo : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISheetMetalUnfoldInfo>
	{
		IMoniker<ISheetMetalUnfoldInfo> Moniker { get; }
		IMoniker<ISheetMetalUnfoldInfo> GetTargetMoniker(IEvalContext sourceContext);
		ISheetMetalUnfoldInfoDef Definition { get; }
		IPart Parent { get; set; }
		/// <summary>
		/// The definition's counterparts of RecordPartUpdateStates and NeedsUnfoldUpdate take the
		/// folded INominalBody as an argument, while these two take none.
		/// </summary>
		void RecordPartUpdateStates();
		bool NeedsUnfoldUpdate();
		IPart FoldedPart { get; set; }
		INominalFace UnfoldAnchorFace { get; set; }
		INominalEdge UnfoldAnchorEdge { get; set; }
		IDatum AnchorDatum { get; set; }
		/// <summary>
		/// This and the following layer properties are each held by the definition as an
		/// IMoniker&lt;ILayer&gt;.
		/// </summary>
		ILayer BendsLayer { get; set; }
		ILayer BendUpLayer { get; set; }
		ILayer BendDownLayer { get; set; }
		ILayer FormLayer { get; set; }
		ILayer DimensionLayer { get; set; }
		ILayer BendDimensionLayer { get; set; }
		ILayer MarkerLayer { get; set; }
		INominalBody FoldedBody { get; }
		/// <summary>
		/// One unfolded entity may map to more than one folded entity, because the bulk overload
		/// below takes an IMultiValueDictionary.
		/// </summary>
		void AddMapping(IEvaluation unfolded, IEvaluation folded);
		/// <summary>
		/// Adds a whole multi-value map at once; the definition's overload takes the same live
		/// objects, not monikers.
		/// </summary>
		void AddMapping(IMultiValueDictionary<IEvaluation, IEvaluation> unfoldedToFolded);
		void RemoveMapping(IEvaluation unfolded, IEvaluation folded);
		/// <summary>
		/// Returns a collection rather than a single face, since the unfolded-to-folded map can
		/// hold several folded entries for one key; the edge and reverse lookups below work the
		/// same way.
		/// </summary>
		ICollection<INominalFace> GetFoldedNominalFaces(INominalFace unfoldedNominalFace);
		ICollection<INominalEdge> GetFoldedNominalEdges(INominalEdge unfoldedNominalEdge);
		ISheetMetalMarker GetFoldedSheetMetalMarker(ISheetMetalMarker markerInFlat);
		bool TryGetFoldedBend(INominalFace unfoldedNomFace, out ISheetMetalBase smtBase);
		ICollection<INominalFace> GetUnfoldedNominalFaces(INominalFace foldedNominalFace);
		ICollection<INominalEdge> GetUnfoldedNominalEdges(INominalEdge foldedNominalEdge);
		ISheetMetalMarker GetUnfoldedSheetMetalMarker(ISheetMetalMarker markerInFolded);
		/// <summary>
		/// Takes each bend with a nullable double amount and hands back, through the out
		/// dictionary, one Matrix for each INominalBody, together with a bool result.
		/// </summary>
		bool ComputeBendEffect(Dictionary<ISheetMetalBase, double?> partilaBends, out IDictionary<INominalBody, Matrix> nomBodyToTransfom);
		/// <summary>
		/// The transform is added by reference edge here but removed by unfolded bend body; the
		/// definition's AddBendTransform takes the body, the edge and the matrix together, which is
		/// the body-to-edge link that GetFlatBendRefEdge reads back.
		/// </summary>
		void AddBendTransform(INominalEdge refEdge, Matrix bendTransform);
		void RemoveBendTransform(INominalBody unfoldedBendBody);
		ICollection<ISheetMetalBase> GetTotalBends();
		bool GetFlatBendRefEdge(INominalBody unfoldedBendBody, out INominalEdge refEdge);
		/// <summary>
		/// The definition's form of this call also names the source body whose edge reference is
		/// replaced.
		/// </summary>
		void ReplaceEdgeReference(INominalEdge oldNomEdge, INominalEdge newNomEdge);
		Matrix GetTransform(INominalBody unfoldedNomBody);
		IMultiValueDictionary<ITopology, ITopology> GetUnfoldToFoldTopology();
		/// <summary>
		/// Takes the same unfold mode and list of bodies to update as the definition's Clear.
		/// </summary>
		void Clear(SheetMetalUnfoldMode unfoldMode, IList<INominalBody> bodiesToUpdate);
		ICollection<IEvaluation> GetBendAxisAndNotes();
		/// <summary>
		/// Relates a note to an unfolded face; removal takes only the note, so each note is the key
		/// of its entry.
		/// </summary>
		void AddNoteToUnfoldedFaceRelation(IEvaluation note, INominalFace flatFace);
		void RemoveNoteToUnfoldedFaceRelation(IEvaluation note);
		bool TryGetUnfoldedFaceFromSketchCurve(IEvaluation sketchCurve, out INominalFace unfoldedFace);
		ICollection<IEvaluation> GetNoteCollection();
		bool TryGetUnfoldedFaceFromNote(IEvaluation note, out INominalFace unfoldedFace);
		bool HasUnfoldPaths();
		UnfoldPath GetUnfoldPath(INominalBody nomBody);
		void SetUnfoldPath(INominalBody nomBody, UnfoldPath path);
		IList<INominalBody> GetFlatBodies();
		/// <summary>
		/// Adds many outline relations at once, as a list of outlines for each form, while removal
		/// works on one outline at a time.
		/// </summary>
		void AddOutlineToFormRelations(IDictionary<ISheetMetalForm, IList<IEvaluation>> formToOutlines);
		void RemoveOutlineToFormRelation(IEvaluation outline);
		ICollection<IEvaluation> GetFormOutlineCollection();
		bool TryGetSheetMetalFormFromOutlineSketchCurve(IEvaluation sketchCurve, out ISheetMetalForm sheetMetalForm);
		/// <summary>
		/// Stores one FlattenFormType per form; ClearFormFlattenTypeOverridesTable empties the
		/// whole table, and GetFormsWithFlattenTypeOverride lists the forms that have an override.
		/// </summary>
		void AddFormFlattenTypeOverride(ISheetMetalForm sheetMetalForm, FlattenFormType flattenFormType);
		void RemoveFormFlattenTypeOverride(ISheetMetalForm sheetMetalForm);
		ICollection<ISheetMetalForm> GetFormsWithFlattenTypeOverride();
		void ClearFormFlattenTypeOverridesTable(); 
		bool TryGetFormFlattenTypeOverride(ISheetMetalForm sheetMetalForm, out FlattenFormType flattenFormType);
		/// <summary>
		/// Takes one outline per cross break call, while the bead relation below takes a collection
		/// of outlines for one bead.
		/// </summary>
		void AddOutlineToCrossBreakRelation(IEvaluation outline, ISheetMetalCrossBreak crossBreak);
		void RemoveOutlineToCrossBreakRelation(IEvaluation outline);
		ICollection<IEvaluation> GetCrossBreakOutlineCollection();
		bool TryGetSheetMetalCrossBreakFromOutlineSketchCurve(IEvaluation sketchCurve, out ISheetMetalCrossBreak crossBreak);
		void AddOutlineToBeadRelation(ICollection<IEvaluation> outlines, ISheetMetalBead bead);
		void RemoveOutlineToBeadRelation(IEvaluation outline);
		ICollection<IEvaluation> GetBeadOutlineCollection();
		bool TryGetSheetMetalBeadFromOutlineSketchCurve(IEvaluation sketchCurve, out ISheetMetalBead sheetMetalBead);
		void AddBeadFlattenTypeOverride(ISheetMetalBead sheetMetalBead, FlattenFormType flattenFormType);
		void RemoveBeadFlattenTypeOverride(ISheetMetalBead sheetMetalBead);
		/// <summary>
		/// Stores a bend amount as a double for each bend junction; TryGetPartialBendAmount reads
		/// it back and ClearPartialBendsTable removes every entry.
		/// </summary>
		void AddPartialBendRelation(IEvaluation bendJunction, double bendAmount);
		void RemovePartialBendRelation(IEvaluation bendJunction);
		ICollection<IEvaluation> GetPartialBends();
		void ClearPartialBendsTable();
		bool TryGetPartialBendAmount(IEvaluation bendJunction, out double bendAmount);
		ICollection<ISheetMetalBead> GetBeadsWithFlattenTypeOverride();
		void ClearBeadFlattenTypeOverridesTable();
		bool TryGetBeadFlattenTypeOverride(ISheetMetalBead sheetMetalBead, out FlattenFormType flattenFormType);
		void AddOutlineToGussetRelation(IEvaluation outline, ISheetMetalGusset gusset);
		void RemoveOutlineFromGussetRelation(IEvaluation outline);
		ICollection<IEvaluation> GetGussetOutlineCollection();
		bool TryGetSheetMetalGussetFromOutlineSketchCurve(IEvaluation sketchCurve, out ISheetMetalGusset sheetMetalGusset);
		void AddGussetFlattenTypeOverride(ISheetMetalGusset sheetMetalGusset, FlattenFormType flattenFormType);
		void RemoveGussetFlattenTypeOverride(ISheetMetalGusset sheetMetalGusset);
		ICollection<ISheetMetalGusset> GetGussetsWithFlattenTypeOverride();
		void ClearGussetFlattenTypeOverridesTable();
		bool TryGetGussetFlattenTypeOverride(ISheetMetalGusset sheetMetalGusset, out FlattenFormType flattenFormType);
		/// <summary>
		/// Maps each nominal face to a Triple of an ObjectId, a ChangeState and an ITrimmedCurve.
		/// </summary>
		IDictionary<INominalFace, Triple<ObjectId, ChangeState ,ITrimmedCurve>> CachedBendLines { get; }
		UnfoldCache UnfoldCache { get; }
		void AddBendAxisToUnfoldedFaceRelation(IEvaluation sketchCurve, INominalFace flatFace);
		void RemoveBendAxisToUnfoldedFaceRelation(IEvaluation sketchCurve);
		ICollection<IEvaluation> GetBendAxisCollection();
	}
	/// <summary>
	/// Holds the persistent side of the unfold record: every reference is an IMoniker, and
	/// GetEvaluation produces the ISheetMetalUnfoldInfo view for a context.
	/// </summary>
	public interface ISheetMetalUnfoldInfoDef : IDefinition, System.ICloneable
	{
		ISheetMetalUnfoldInfo GetEvaluation(IEvalContext context);
		void RecordPartUpdateStates(INominalBody foldedBody);
		bool NeedsUnfoldUpdate(INominalBody foldedBody);
		/// <summary>
		/// Solid bodies cached by Key&lt;ISolidBody&gt;; AddBendCache and RemoveBendCache edit the
		/// cache by that key.
		/// </summary>
		IDictionary<Key<ISolidBody>,ISolidBody> BendCache { get; }
		void AddBendCache(Key<ISolidBody> bodyKey, ISolidBody body);
		void RemoveBendCache(Key<ISolidBody> bodyKey);
		IMoniker<IPart> FoldedPart { get; set; }
		IMoniker<INominalFace> UnfoldAnchorFace { get; set; }
		IMoniker<INominalEdge> UnfoldAnchorEdge { get; set; }
		IMoniker<IDatum> AnchorDatum { get; set; }
		IMoniker<ILayer> BendsLayer { get; set; }
		IMoniker<ILayer> BendUpLayer { get; set; }
		IMoniker<ILayer> BendDownLayer { get; set; }
		IMoniker<ILayer> FormLayer { get; set; }
		IMoniker<ILayer> DimensionLayer { get; set; }
		IMoniker<ILayer> BendDimensionLayer { get; set; }
		IMoniker<ILayer> MarkerLayer { get; set; }
		void AddMapping(IMoniker<IEvaluation> unfolded, IMoniker<IEvaluation> folded);
		void AddMapping(IMultiValueDictionary<IEvaluation, IEvaluation> unfoldedToFolded);
		void RemoveMapping(IMoniker<IEvaluation> unfolded, IMoniker<IEvaluation> folded);
		/// <summary>
		/// Returns the folded monikers for one unfolded moniker, as a collection because the map is
		/// multi-valued.
		/// </summary>
		ICollection<IMoniker<IEvaluation>> GetFolded(IMoniker<IEvaluation> unfolded);
		/// <summary>
		/// Returns the whole multi-value dictionary rather than looking up a single entity.
		/// </summary>
		IMultiValueDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>> GetUnfolded();
		void AddBendTransform(IMoniker<INominalBody> unfoldedBendBody, IMoniker<INominalEdge> unfoldedBendRefEdge, Matrix bendTransform);
		void RemoveBendTransform(IMoniker<INominalBody> unfoldedBendBody);
		bool TryGetBendTransform(IMoniker<INominalBody> unfoldedBendBody, out Matrix bendTransform);
		bool GetFlatBendRefEdge(IMoniker<INominalBody> unfoldedBendBody, out IMoniker<INominalEdge> unfoldedBendRefEdge);
		ICollection<IMoniker<INominalEdge>> GetTotalFlatBendRefEdges();
		void ReplaceEdgeReference(IMoniker<INominalBody> sourceBody, IMoniker<INominalEdge> sourceNomEdge, IMoniker<INominalEdge> targetNomEdge);
		Matrix GetTransform(IMoniker<INominalBody> unfoldedNomBody);
		/// <summary>
		/// Takes an IEvalContext, which the evaluation's form of this call does not take.
		/// </summary>
		IMultiValueDictionary<ITopology, ITopology> GetUnfoldToFoldTopology(IEvalContext context);
		void Clear(SheetMetalUnfoldMode unfoldMode, IList<INominalBody> bodiesToUpdate);
		bool HasUnfoldDependencies();
		IMoniker<INominalBody> GetUnfoldDependency(IMoniker<INominalBody> nomBody);
		/// <summary>
		/// Records a previous bend body moniker for a body; GetUnfoldDependency reads it back,
		/// RemoveUnfoldDependency drops it, and HasUnfoldDependencies reports whether any are
		/// stored.
		/// </summary>
		void SetUnfoldDependency(IMoniker<INominalBody> nomBody, IMoniker<INominalBody> previousBendBody);
		void RemoveUnfoldDependency(IMoniker<INominalBody> nomBody);
		IList<IMoniker<INominalBody>> GetFlatBodies();
		ICollection<IMoniker<IEvaluation>> GetCreatedEntities();
		void AddNoteToUnfoldedFaceRelation(IMoniker<IEvaluation> keyEvalMoniker, IMoniker<IEvaluation> evalMoniker);
		void RemoveNoteToUnfoldedFaceRelation(IMoniker<IEvaluation> keyEvalMoniker);
		bool TryGetUnfoldedFaceFromSketchCurve(IMoniker<IEvaluation> keyEvalMoniker, out IMoniker<IEvaluation> unfoldedFaceMoniker);
		ICollection<IMoniker<IEvaluation>> GetNoteCollection();
		bool TryGetUnfoldedFaceFromNote(IMoniker<IEvaluation> keyEvalMoniker, out IMoniker<IEvaluation> unfoldedFaceMoniker);
		ICollection<IMoniker<IEvaluation>> GetFormOutlineCollection();
		bool TryGetSheetMetalFormFromOutlineSketchCurve(IMoniker<IEvaluation> keyEvalMoniker, out IMoniker<IEvaluation> sheetMetalFormMoniker);
		/// <summary>
		/// Unlike most definition members, this takes live forms and outlines, not monikers,
		/// matching the evaluation's signature.
		/// </summary>
		void AddOutlineToFormRelations(IDictionary<ISheetMetalForm, IList<IEvaluation>> formToOutlines);
		void RemoveOutlineToFormRelation(IMoniker<IEvaluation> outlineMoniker);
		void AddFormFlattenTypeOverride(IMoniker<ISheetMetalForm> sheetMetalForm, FlattenFormType flattenFormType);
		void RemoveFormFlattenTypeOverride(IMoniker<ISheetMetalForm> sheetMetalForm);
		ICollection<IMoniker<ISheetMetalForm>> GetFormsWithFlattenTypeOverride();
		void ClearFormFlattenTypeOverridesTable(); 
		bool TryGetFormFlattenTypeOverride(IMoniker<ISheetMetalForm> sheetMetalForm, out FlattenFormType flattenFormType);
		/// <summary>
		/// The cross break is passed as an IMoniker&lt;IEvaluation&gt;, not as a typed moniker; the
		/// form, bead and gusset outline relations do the same. The flatten type override tables
		/// use typed monikers such as IMoniker&lt;ISheetMetalBead&gt;.
		/// </summary>
		void AddOutlineToCrossBreakRelation(IMoniker<IEvaluation> outlineMoniker, IMoniker<IEvaluation> crossBreakMoniker);
		void RemoveOutlineToCrossBreakRelation(IMoniker<IEvaluation> outlineMoniker);
		ICollection<IMoniker<IEvaluation>> GetCrossBreakOutlineCollection();
		bool TryGetSheetMetalCrossBreakFromOutlineSketchCurve(IMoniker<IEvaluation> keyEvalMoniker, out IMoniker<IEvaluation> sheetMetalCrossBreakMoniker);
		/// <summary>
		/// One bead takes a whole collection of outline monikers in one call, while removal takes
		/// one outline moniker.
		/// </summary>
		void AddOutlineToBeadRelation(ICollection<IMoniker<IEvaluation>> outlineMonikers, IMoniker<IEvaluation> beadMoniker);
		void RemoveOutlineToBeadRelation(IMoniker<IEvaluation> outlineMoniker);
		ICollection<IMoniker<IEvaluation>> GetBeadOutlineCollection();
		bool TryGetSheetMetalBeadFromOutlineSketchCurve(IMoniker<IEvaluation> keyEvalMoniker, out IMoniker<IEvaluation> sheetMetalBeadMoniker);
		void AddPartialBendRelation(IMoniker<IEvaluation> bendJunction, double bendAmount);
		void RemovePartialBendRelation(IMoniker<IEvaluation> bendJunction);
		ICollection<IMoniker<IEvaluation>> GetPartialBends();
		void ClearPartialBendsTable();
		bool TryGetPartialBendAmount(IMoniker<IEvaluation> bendJunction, out double bendAmount);
		ICollection<IMoniker<ISheetMetalBead>> GetBeadsWithFlattenTypeOverride();
		void ClearBeadFlattenTypeOverridesTable();
		bool TryGetBeadFlattenTypeOverride(IMoniker<ISheetMetalBead> sheetMetalBead, out FlattenFormType flattenFormType);
		void AddBeadFlattenTypeOverride(IMoniker<ISheetMetalBead> sheetMetalBead, FlattenFormType flattenFormType);
		void RemoveBeadFlattenTypeOverride(IMoniker<ISheetMetalBead> sheetMetalBead);
		ICollection<IMoniker<IEvaluation>> GetGussetOutlineCollection();
		bool TryGetSheetMetalGussetFromOutlineSketchCurve(IMoniker<IEvaluation> keyEvalMoniker, out IMoniker<IEvaluation> sheetMetalGussetMoniker);
		void AddOutlineToGussetRelation(IMoniker<IEvaluation> outlineMoniker, IMoniker<IEvaluation> formMoniker);
		void RemoveOutlineFromGussetRelation(IMoniker<IEvaluation> outlineMoniker);
		void AddGussetFlattenTypeOverride(IMoniker<ISheetMetalGusset> sheetMetalGusset, FlattenFormType flattenFormType);
		void RemoveGussetFlattenTypeOverride(IMoniker<ISheetMetalGusset> sheetMetalGusset);
		ICollection<IMoniker<ISheetMetalGusset>> GetGussetsWithFlattenTypeOverride();
		void ClearGussetFlattenTypeOverridesTable();
		bool TryGetGussetFlattenTypeOverride(IMoniker<ISheetMetalGusset> sheetMetalGusset, out FlattenFormType flattenFormType);
		void AddBendAxisToUnfoldedFaceRelation(IMoniker<IEvaluation> keyEvalMoniker, IMoniker<IEvaluation> evalMoniker);
		void RemoveBendAxisToUnfoldedFaceRelation(IMoniker<IEvaluation> keyEvalMoniker);
		/// <summary>
		/// Lists the keys added by AddBendAxisToUnfoldedFaceRelation, each a moniker to a sketch
		/// curve paired with an unfolded face moniker.
		/// </summary>
		ICollection<IMoniker<IEvaluation>> GetBendAxisCollection();
	}
}
