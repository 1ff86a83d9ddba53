namespace OblaLio.SheetMetal
{
	using System;
	using OblaLio.Xml.Serialization;

	/// <summary>
	/// Determines which unfold strategy will be used when recalculating the unfold.
	/// </summary>
	[Serializable]
	public enum SheetMetalUnfoldMode
	{
		/// <summary>
		/// The unfold will be created from scratch.
		/// </summary>
		Create = 0,
		/// <summary>
		/// The unfold will be recreated from the folded model, while preserving as much of 
		/// the existing unfold structure (e.g. reliefs, cuts, etc) as possible. Some reliefs 
		/// might be removed or repositioned.
		/// </summary>
		FullUpdate = 1,
		/// <summary>
		/// The unfold will be recreated from the folded model, while preserving as much 
		/// of the existing unfold structure (e.g. reliefs, bends, cuts, etc) as possible. Some 
		/// reliefs might be removed or repositioned.
		/// </summary>
		PartialUpdate = 2,
		/// <summary>
		/// Performs a dummy update which reunfolds the folded model without preserving 
		/// any of the unfolded shape. The update is therefore faster. This option is used to initialise the unfold 
		/// when loading old files.
		/// </summary>
		Dummy = 3,
		/// <summary>
		/// API V19's spellings: the flat recomputed (a full update), the bend positions recomputed (a
		/// full update) and the partial bend changes applied (a partial update).
		/// </summary>
		Flat = FullUpdate,
		UpdateBendPositions = FullUpdate,
		UpdatePartialBendChanges = PartialUpdate,
		/// <summary>
		/// API V9's spellings, at the same places: the unfold redone (a full update), the partial
		/// bend changes applied (a partial update), and the unfold of a bend whose steps changed,
		/// redone as it was made (a full update, as V19's Flat there).
		/// </summary>
		Unfold = FullUpdate,
		PartialUnfold = PartialUpdate,
		Remembered = FullUpdate
	}
}
